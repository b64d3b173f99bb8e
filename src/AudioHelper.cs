using UnityEngine;

/// <summary>
/// Plays a clip on an object of its own; a one-shot object removes itself when the clip ends.
/// </summary>
public static class AudioHelper
{
    public static GameObject CreatePlayAudioObject(AudioClip clip, float volume = 1f, bool isLoop = false)
    {
        GameObject audioObject = new GameObject("Audio");
        AudioSource source = audioObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.loop = isLoop;
        source.Play();
        if (!isLoop)
        {
            Object.Destroy(audioObject, clip.length);
        }
        return audioObject;
    }
}
