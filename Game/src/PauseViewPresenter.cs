/*
 * Runs the pause panel. ShowPanel calls GamePause, then a coroutine waits 0.2 seconds before it
 * shows the view, sets the state to PAUSE and freezes time. Resume hides the panel, shows the game
 * view and restores timeScale. LoadScene with index 0 leaves to the menu scene. Any other index
 * reloads the current scene after an interstitial ad and a short loading delay. Every event ends
 * with a click sound.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
	protected override void Execute(ViewEvent ve, object o)
	{
		switch (ve)
		{
			case ViewEvent.LoadScene:
				// The sender must pass a boxed int here; any other type throws
				// InvalidCastException.
				int indexScene = (int)o;
			   
                if (indexScene == 0)
                {
                    GameManager.ExitMenu();
                    SceneManager.LoadScene(0);
                }
                else
                {
                    // Time has to run again before Load starts, because WaitForSeconds counts
                    // scaled time and would never finish at timeScale 0.
                    Time.timeScale = 1;
                    Ads.ads.showAdMobInterstitialOnly();
                    StartCoroutine(Load());
                }
				break;
			case ViewEvent.Resume:
				ResumeGame();
				break;
			case ViewEvent.Sound:
				SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
				break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.counter.terror.sniper.shoot.ctss");
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.currentMap.Id, MapManager.Instance.currentMap.MaxLevel);

                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(MapManager.Instance.currentMap.Id);
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                break;
        }
        SoundManager.Instance.PlayAudio("click");
    }

    void ResumeGame()
	{
		HidePanel();
		GameViewPresenter.Instance.ShowPanel();
        Time.timeScale = 1;
    }

    public override void ShowPanel()
    {
        GameManager.GamePause();
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(0.2f);
        ViewComponent.ShowPanel();
        GameMgr.Instance.GameState = GameState.PAUSE;
        // Time is frozen only after the delay, so the wait above can finish.
        Time.timeScale = 0;
    }
    IEnumerator Load()
    {
        yield return new WaitForSeconds(0.2f);
        ViewComponent.load.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
