/*
 * Runs the home menu. Awake in the base class subscribes Execute to the view's messages, and
 * InitPanel then sets the game state to HOME. Start calls ShowPanel, which shows the view only
 * when GameMgr's menuBack flag is set but always calls GameManager.GameStart. Execute sends each
 * tapped ViewEvent to GameManager, to another presenter or to the sound player.
 */
using UnityEngine;
using ChartboostSDK;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{
	protected override void InitPanel()
	{
		base.InitPanel();
        // This runs once, during Awake, and not on every ShowPanel.
        GameMgr.Instance.GameState = GameState.HOME;
    }

    public override void ShowPanel()
    {
        // When menuBack is false the view is left as it is, but GameStart below still runs.
        if (GameMgr.Instance.menuBack)
        {
            base.ShowPanel();
        }

        GameManager.GameStart();
    }
    protected override void Execute(ViewEvent ve, object o)
    {

        switch (ve)
        {
            case ViewEvent.Exit:
                GameManager.ExitGame();
                // Invoke finds Show by its name as a string, so renaming Show breaks this call at
                // run time rather than at compile time.
                Invoke("Show", 0.2f);
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.MoreGame:
                ShareViewPresenter.Instance.ShowPanelAndMore();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Next:
                SoundManager.Instance.PlayAudio("click");
                MapViewPresenter.Instance.ShowPanel();
                MapViewPresenter.Instance.ShowImgMap();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Rank:
                // Reads MapManager's currentMap, so that map must be set before this button can be
                // used.
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.currentMap.Id, MapManager.Instance.currentMap.MaxLevel);
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Level:
                GameManager.ShowAchievementsRequested(MapManager.Instance.currentMap.Id);
                SoundManager.Instance.PlayAudio("click");
                break;
            // This is the only handled case here that plays no click sound.
            case ViewEvent.Set:
                SetViewPresenter.Instance.ShowPanel();
                break;
            case ViewEvent.FreeCoins:
                GameManager.GetFreeCoint();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.counter.terror.sniper.shoot.ctss");
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Shop:
                break;
        }
    }
    void Show()
    {
        ShareViewPresenter.Instance.ShowPanel();
    }
    void Start()
    {
        ShowPanel();
    }
}
