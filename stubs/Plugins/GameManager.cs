/*
 * Stand-in for the publisher's plug-in for ads, store pages, sharing and leaderboards. Every call
 * prints one line. GetFreeCoint stands for a rewarded video that is watched to the end: it pays
 * RewardCoins to the game's registered GameInterface.
 */
using UnityEngine;

public static class GameManager
{
    /// <summary>
    /// Coins that one watched rewarded video pays.
    /// </summary>
    public static int RewardCoins = 100;

    static void Say(string line)
    {
        Debug.Log("[plugin] " + line);
    }

    public static void SetPackage(string package)
    {
        Say("SetPackage " + package);
    }

    public static void GameStart()
    {
        Say("GameStart");
    }

    public static void GamePause()
    {
        Say("GamePause");
    }

    public static void GameOver()
    {
        Say("GameOver");
    }

    public static void LoadGame()
    {
        Say("LoadGame");
    }

    public static void ExitGame()
    {
        Say("ExitGame");
    }

    public static void ExitMenu()
    {
        Say("ExitMenu");
    }

    public static void RateGame()
    {
        Say("RateGame");
    }

    public static void ShareOther()
    {
        Say("ShareOther");
    }

    public static void OpenDownload(string package)
    {
        Say("OpenDownload " + package);
    }

    public static void ShowLeaderboardsRequested(int map, int level)
    {
        Say("ShowLeaderboards map " + map + " level " + level);
    }

    public static void ShowAchievementsRequested(int map)
    {
        Say("ShowAchievements map " + map);
    }

    public static void GetFreeCoint()
    {
        Say("GetFreeCoint: rewarded video watched, " + RewardCoins + " coins");
        if (GameInterface.registered != null)
        {
            GameInterface.registered.AddCoins(RewardCoins);
        }
    }
}
