// Stand-in for the game engine's sound: AudioSource plays nothing but prints "[sound] NAME" (or
// "[music] NAME" for a looping source) unless muted; AudioClip is a named placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool loop;

        public bool mute;

        public float volume = 1f;

        public void Play()
        {
            if ((object)clip != null && !mute)
                Debug.Log((loop ? "[music] " : "[sound] ") + clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if ((object)clip != null && !mute)
                Debug.Log("[sound] " + clip.name);
        }
    }
}
