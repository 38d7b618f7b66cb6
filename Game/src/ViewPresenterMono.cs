/*
 * Base class for panel presenters. Awake finds the T2 view on the same GameObject and stores this
 * T component in the static Instance. It then calls InitPanel, which subscribes Execute to the
 * view's OnSendMessage. Overrides of InitPanel must call the base method to keep receiving taps.
 */
using UnityEngine;

public class ViewPresenterMono<T, T2> : MonoBehaviour where T2 : ViewMono
{
    public static T Instance;

    public T2 ViewComponent;

    protected virtual void Awake()
    {
        ViewComponent = gameObject.GetComponent<T2>();
        Instance = GetComponent<T>();
        InitPanel();
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {
    }

    protected virtual void InitPanel()
    {
        ViewComponent.OnSendMessage += Execute;
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}
