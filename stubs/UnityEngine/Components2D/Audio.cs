// Stands in for UnityEngine's AudioSource: keeps clip, volume, loop and the play state; makes no sound.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        /// <summary>True from Play (or UnPause) until Stop or Pause.</summary>

        public void Play() { playing = true; }
        public void Pause() { playing = false; }
        public void UnPause() { playing = true; }
    }
}
