/*
 * Runs the settings panel. Opening it refreshes the sound toggle and copies the music source's
 * volume into the slider. Sound flips the mute flag, updates the toggle and calls PlayBGM. Next
 * saves the music source's current volume as BGMVolume and closes the panel.
 */
using UnityEngine;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    protected override void Awake()
    {
        base.Awake();
        // base.Awake has already set Instance from GetComponent; this sets it again directly.
        SetViewPresenter.Instance = this;
    }

    protected override void Execute(ViewEvent ve, object o)
	{
        switch (ve)
		{
            case ViewEvent.Sound:
                SetManager.Instance.SoundMute = !SetManager.Instance.SoundMute;
                ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Next:
                SetManager.Instance.BGMVolume = SoundManager.Instance.musicAudioSource.volume;
                HidePanel();
                break;
        }
	}

    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewComponent.UpdateSound(SetManager.Instance.SoundMute);
        ViewComponent.musicSlider.value = SoundManager.Instance.musicAudioSource.volume;
    }
}
