/*
 * Handles taps on the result panel. Restart and next level go to GameMgr, and the store, rating
 * and share requests go to GameManager. Unlike the menu and pause panels, it plays no click sound.
 */
using UnityEngine;
using ChartboostSDK;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Restart:
                // The loading indicator is turned on before the restart begins, so it is visible
                // while ReStartGame runs.
                ViewComponent.load.gameObject.SetActive(true);
                GameMgr.Instance.ReStartGame();

                break;
            case ViewEvent.Next:
                GameMgr.Instance.NextLevel();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.currentMap.Id, MapManager.Instance.currentMap.MaxLevel);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(MapManager.Instance.currentMap.Id);
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.counter.terror.sniper.shoot.ctss");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
        }
    }
}
