/*
 * Short message popup: UpdateTipMess writes the text, and each ShowPanel activates the panel and
 * plays UIAnimation's tip animation on it. TipViewPresenter is attached on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : ViewMono
{
    public const string txtMessage = "txtMessage";
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<TipViewPresenter>();
    }
    public void UpdateTipMess(string message)
    {
        TextDict[txtMessage].text = message;
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        UIAnimation.Instance.TipViewAni(ViewObject.GetComponent<RectTransform>());
    }

}
