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

        bool playing;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            playing = (object)clip != null;
            if (playing && !mute)
                Debug.Log((loop ? "[music] " : "[sound] ") + clip.name);
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if ((object)clip != null && !mute)
                Debug.Log("[sound] " + clip.name);
        }
    }
}
