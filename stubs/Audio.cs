// Stand-in for the Unity engine: audio sources that log "sound: <clip name>" when a sound starts.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        static void Log(AudioClip clip) { if (clip != null) Debug.Log("sound: " + clip.name); }

        public void Play() { isPlaying = true; Log(clip); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { Log(clip); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Log(clip); }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }
}
