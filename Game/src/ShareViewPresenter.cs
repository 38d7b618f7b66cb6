/*
 * Runs the share panel. It caches its view during InitPanel and opens one of two store pages when
 * Game1 or Game2 is tapped, then plays a click.
 */
using UnityEngine;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    ShareView shareView;
    protected override void InitPanel()
    {
        base.InitPanel();
        shareView = ViewComponent;
    }

    public void ShowPanelAndMore()
    {
        ShowPanel();
        // The panel is shown first and the yes/no part is hidden after, so ShowPanel cannot bring
        // that part back.
        shareView.HideYesNo();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.counter.terror.sniper.shoot.ctss");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.counter.terrorists.swat.attack");
                break;
            default:
                // Any other event throws here, and no click sound is played.
                throw new System.ArgumentOutOfRangeException();
        }

        SoundManager.Instance.PlayAudio("click");
    }
}
