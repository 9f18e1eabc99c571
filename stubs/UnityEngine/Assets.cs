// Stand-in for the Unity engine: named assets and the sound device, which says what it plays.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => PlayerLoop.Show("sound " + clip?.name);
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayOneShot(clip);
        public void Stop() => PlayerLoop.Show("sound stop");
    }
}
