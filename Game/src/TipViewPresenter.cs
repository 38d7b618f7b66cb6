/// <summary>
/// Replaces the tip text by hiding the panel, updating the message, then showing it again.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    public void UpdateTipMessage(string message)
    {        
        HidePanel(); 
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }
}
