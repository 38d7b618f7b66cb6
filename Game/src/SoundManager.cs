/*
 * Plays the game's music and sound effects by clip name (MusicName's names). It lives on the
 * persistent GameContext object, after GameContext, so SetManager exists when it wakes. Both of
 * its sources join SetManager's list, so the mute flag reaches them.
 */
using UnityEngine;

public class SoundManager : SingleMono<SoundManager>
{
    public AudioSource musicAudioSource;

    AudioSource effectAudioSource;

    protected override void Awake()
    {
        // Like GameContext, a second copy in a reloaded menu scene leaves the first instance in
        // place.
        if (Instance)
            return;
        base.Awake();

        musicAudioSource = gameObject.AddComponent<AudioSource>();
        musicAudioSource.loop = true;
        musicAudioSource.volume = SetManager.Instance.BGMVolume;
        effectAudioSource = gameObject.AddComponent<AudioSource>();

        SetManager.Instance.audioList.Add(musicAudioSource);
        SetManager.Instance.audioList.Add(effectAudioSource);
        musicAudioSource.mute = SetManager.Instance.SoundMute;
        effectAudioSource.mute = SetManager.Instance.SoundMute;

        PlayBGM(MusicName.BGMMenu);
    }

    public void PlayAudio(string name)
    {
        effectAudioSource.PlayOneShot(Resources.Load<AudioClip>(name));
    }

    public void PlayBGM(string name)
    {
        musicAudioSource.clip = Resources.Load<AudioClip>(name);
        musicAudioSource.Play();
    }

    /// <summary>
    /// Plays the current music again, as after the mute flag was flipped.
    /// </summary>
    public void PlayBGM()
    {
        musicAudioSource.Play();
    }
}
