/*
 * Holds the state of a run and drives its flow: picking and spawning the level, counting the
 * clock, reloading scenes to restart or advance, and showing the win or lose panel. The class is a
 * plain singleton that registers itself in its constructor. It reaches scene objects through
 * GamePlay, GameContext and the view presenters, so LoadMaps needs the spawn points and game view
 * in place first. UpdateTime steps by Time.deltaTime, so it counts true seconds only when called
 * once per frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMgr
{
    public static GameMgr Instance;

    /// <summary>
    /// Says which free offer is pending. GameInterfaceImp reads it to decide how to apply a reward.
    /// </summary>
    public Free freeType;

    public PlayerMarble playerMarble;

    public string garageName = "Garage";

    public bool start = false;

    public GameState GameState { get; set; }

    public float currentSpeed = 0;

    public int score = 0;

    public float distance = 0;

    public int miss = 0;

    public float highSpeedAll = 0;

    float highSpeedOnce = 0;

    public int gear = 0;

    public int coins = 0;

    public GameObject triggerScoreCar;

    public Transform tran;

    public List<Transform> cameraParent;

    public int currentCameraParentIndex = 0;

    Vector3 follow3;

    Vector3 spawnParentTemp;

    public float startPlayTime = 0;

    public bool over = false;

    public float aiSpeed = 8;

    public int aiNum = 15;

    /// <summary>
    /// Seconds left on the clock, starting at 60.
    /// </summary>
    public int time = 60;

    public bool menuBack = true;

    public bool isShowSign = false;

    /// <summary>
    /// Part of the current second still to run. It starts at 1, so the first tick comes one second
    /// in.
    /// </summary>
    float timer = 1;

    public bool addTime = false;

	public GameMgr()
	{
		Instance = this;
	}

	public void LoadMaps()
	{
        // Maps the level onto a spawn point, 1-based and cycling. With 4 points, level 5 gives 5 %
        // 4 = 1, which is point 0. Level 8 gives 0, which becomes 4, the last point. Level 0 also
        // picks the last point.
        int point = MapManager.Instance.currentMap.CurrentLevel % GamePlay.Instance.SpawnPoint.Length;

        if(point == 0)
        {
            point = GamePlay.Instance.SpawnPoint.Length;
        }

        Transform tran = GamePlay.Instance.SpawnPoint[point - 1];

        // Every other spawn point is destroyed, leaving only the chosen level in the scene. The
        // array still holds references to the destroyed objects.
        for (int i = 0; i < GamePlay.Instance.SpawnPoint.Length; i++)
        {
            if (GamePlay.Instance.SpawnPoint[i] != tran)
            {
                UnityEngine.Object.Destroy(GamePlay.Instance.SpawnPoint[i].gameObject);
            }
        }

        LevelInfo info = tran.GetComponent<LevelInfo>();

        var pos = info.SpwanPlayPos.position;

        var rotation = info.SpwanPlayPos.rotation;
         
        GameObject go = GameObject.Instantiate(GameContext.Instance.PlayerPrefab, pos, rotation) as GameObject;
          
        // FindChild needs children named exactly Marble and Camera directly under the prefab root.
        playerMarble = go.transform.FindChild("Marble").GetComponent<PlayerMarble>();
        playerMarble.Spawn();

        CameraManager manager = go.transform.FindChild("Camera").GetComponent<CameraManager>();
        // The camera takes its touch input from the game view and its finish position from the
        // level.
        manager.touch = GameViewPresenter.Instance.ViewComponent.touch;
        manager.finishPos = info.CamPos;

        SoundManager.Instance.PlayBGM("BGMGame");
    }

	public void InitPlayer()
	{

	}

	public void GameUpdate()
	{ 
	}

	public void ReStartGame()
	{     
        // Reloading rebuilds every scene object, while this singleton's fields keep their values.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void NextLevel()
	{ 
        // The level goes up before the load, so LoadMaps in the next Play scene picks the next
        // spawn point.
        MapManager.Instance.currentMap.CurrentLevel++;

        SceneManager.LoadScene("Play" + MapManager.Instance.currentMap.Id);
	}

	public void GameOver(bool isWin)
	{
        // The external GameManager is told first. Both outcomes then swap the game view for the
        // over panel and pass it the win flag.
        GameManager.GameOver();

        if (isWin)
        {
            GameViewPresenter.Instance.HidePanel();
            OverViewPresenter.Instance.ShowPanel();
            OverViewPresenter.Instance.ViewComponent.Show(true);
        }
        else
        {
            GameViewPresenter.Instance.HidePanel();
            OverViewPresenter.Instance.ShowPanel();
            OverViewPresenter.Instance.ViewComponent.Show(false);
        }
	}

	public void UpdateScore()
	{ 
	}

	public void UpdateCurrentSpeed()
	{ 
	}

	public void UpdateTime()
	{
        // Counting down: when timer drops to 0, one second comes off time and the display
        // refreshes.
        if (!addTime)
        {
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                time--;
                timer = 1;

                GameInfoViewPresenter.Instance.UpdateTime(time);

                // TimeOver runs on every tick at or below zero, not only once, because time keeps
                // falling.
                if (time <= 0)
                {
                    TimeOver();
                }
            }
        }
        else
        {
            // Adding runs five times faster, so about one second is added every 0.2 s. Subtracting
            // 1 instead of resetting keeps the overshoot: 1.05 becomes 0.05.
            timer += Time.deltaTime * 5;

            if (timer >= 1)
            {
                time++;
                timer--;

                GameInfoViewPresenter.Instance.UpdateTime(time);
            }
        }
	}

    private void TimeOver()
    {
    }

	public void ContinueGame()
	{ 
	}

    public void PlayerJump()
    {
        // Relies on playerMarble having been set by LoadMaps. If it is still null, this throws.
        playerMarble.Jump();
    }
}
