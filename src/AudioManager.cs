/*
 * Plays clips looked up by AudioId in an AudioPackage, subject to the sound settings in GameData.
 * The one-argument PlayAudio checks the sound-effects flag and plays without looping. The
 * two-argument overload skips looping clips when music is off.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private static AudioManager _instance;
	public AudioPackage AudioPackage;

    public static AudioManager Instance
    {
        get
        {
            // Searched for again on every access while no AudioManager is in the scene, and cached
            // once one is found.
            if (_instance == null)
            {
                _instance = FindObjectOfType<AudioManager>();
            }
            return _instance;
        }
    }

	public void PlayAudio(AudioId id)
	{
        if (!GameData.Instance.IsPlaySoundFx)
        {
            return;
        }
        PlayAudio(id, false);
	}

	public void PlayAudio(AudioId id, bool isLoop)
	{
        if (isLoop == true && GameData.Instance.IsPlayMusic == false)
        {
            return;
        }
        // Only the first element with a matching Id is played; if none matches, nothing plays.
        foreach (var element in AudioPackage.AudioElements) {
			if (element.Id == id) {
				AudioHelper.CreatePlayAudioObject(element.AudioClip, 1f, isLoop);
				break;
			}
		}
	}
}
