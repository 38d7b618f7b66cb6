/*
 * Plays the marble's sound clips by their index on this object's AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip[] audioClips;

    public void PlayAudio(int index)
    {
        GetComponent<AudioSource>().PlayOneShot(audioClips[index]);
    }
}
