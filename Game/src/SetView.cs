/*
 * Settings panel that slides up from below instead of only toggling visibility. Awake replaces the
 * music slider's change event with one that sets the music AudioSource volume, then attaches
 * SetViewPresenter. ShowPanel and HidePanel animate between the panel's starting local position
 * and a point half a screen lower. HidePanel deactivates the object 0.4 s later, after its 0.3 s
 * slide.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetView : ViewMono {
    public const string txtSound = "txtSound";
    public const string off = "off";
    public const string on = "on";
    public Slider musicSlider;
    Vector3 showPos;
    Vector3 hidePos;

    protected override void Awake()
    {
        base.Awake();
        Slider.SliderEvent e = new Slider.SliderEvent();
        e.AddListener(MusicSliderValueChange);
        // Assigning a new SliderEvent drops any listeners set in the Inspector, leaving only the
        // volume handler.
        musicSlider.onValueChanged = e;
        gameObject.AddComponent<SetViewPresenter>();

    }

    void Start()
    {
        showPos = ViewObject.transform.localPosition;
        hidePos = showPos;
        // The hidden point is half the screen height below rest, for example 540 units on a
        // 1080-pixel-tall screen.
        hidePos.y -= Screen.height / 2;
    }
    protected override bool HandButton(GameObject btn)
    { 
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnSound":
                OnSendMessage(ViewEvent.Sound);
                break;
            case "btnAccept":
                OnSendMessage(ViewEvent.Next);
                break;
        }
        return true;
    }

    public void UpdateSound(bool b)
    {
        
        // True shows "off" and hides imgSound; false shows "on" and shows the image.
        TextDict[txtSound].text = b? off : on;
        ImgDict["imgSound"].gameObject.SetActive(!b);
    }
    public void ShowSetWindow()
    {
        // ShowPanel only animates, so this is the call that reactivates ViewObject after Hide has
        // turned it off.
        ViewObject.SetActive(true);
    }

    void MusicSliderValueChange(float f)
    {
        SoundManager.Instance.musicAudioSource.volume = f;
    }

    public override void ShowPanel()
    {
        UIAnimation.Instance.TransformPosition(ViewObject.GetComponent<RectTransform>(), hidePos, showPos,0.3f);
    }
    public override void HidePanel()
    {
        UIAnimation.Instance.TransformPosition(ViewObject.GetComponent<RectTransform>(), showPos, hidePos, 0.3f);
        // Deactivation waits 0.4 s so the 0.3 s slide finishes first.
        Invoke("Hide", 0.4f);
        
    }
    void Hide()
    {
        ViewObject.gameObject.SetActive(false);
    }
}
