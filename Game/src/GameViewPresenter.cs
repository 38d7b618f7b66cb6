/*
 * Runs the in-game screen. On Start it loads maps through GameMgr and then shows the panel, which
 * sets the play state and restores normal time. Pause swaps to the pause panel with a click sound,
 * and Jump forwards to the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Pause:
                HidePanel();
                PauseViewPresenter.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Jump:
                GameMgr.Instance.PlayerJump();
                break;
        }
    }
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        // timeScale is set to 1 on every show, so gameplay runs at normal speed whatever value it
        // held before.
        Time.timeScale = 1;
    }
    void Start()
    {
        GameMgr.Instance.LoadMaps();
        ShowPanel();
    }
}
