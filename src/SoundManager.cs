/*
 * Gives global access to one SoundManager found in the scene and plays clips from AssetSoundData,
 * indexed by the SoundMenuId value. Effects create a new audio object for each call. Background
 * music keeps one object in saveSoundBg, which is replaced, paused, resumed or has its volume
 * changed. The GameData flags decide whether anything plays.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public LoadSoundData AssetSoundData;
    private GameObject saveSoundBg;
    static SoundManager _instance;
    public static SoundManager Instance
    {
        get
        {
            // The instance is looked up lazily on first use. It stays null, and the static helpers
            // throw, if no SoundManager is in the scene.
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();
            }

            return _instance;
        }
    }

    public GameObject PlaySoundWithId(SoundMenuId id, bool isLoop = false)
    {
        if (GameData.Instance.IsPlaySoundFx)
        {
            // The enum value is used directly as a list index, so the SoundMenuId order must match
            // ListSoundData.
            return AudioHelper.CreatePlayAudioObject(AssetSoundData.ListSoundData[(int)id], 1, isLoop);
        }

        // The caller gets null when effects are off and must handle it.
        return null;
    }

    public void PlayMusicBackgroundId(SoundMenuId id, bool isLoop = true)
    {
        if (saveSoundBg != null)
        {
            // A request for the clip already playing returns early, so the music does not restart.
            if (saveSoundBg.GetComponent<AudioSource>().clip == AssetSoundData.ListSoundData[(int)id])
            {
                return;
            }
            // The old track is destroyed even when music is off, so switching tracks with music
            // off leaves no background object.
            Destroy(saveSoundBg);
        }
        if (GameData.Instance.IsPlayMusic)
        {
            saveSoundBg = AudioHelper.CreatePlayAudioObject(AssetSoundData.ListSoundData[(int)id], 1, isLoop);
        }
    }

    public static void PlayButtonGenaralOk()
    {
        Instance.PlaySoundWithId(SoundMenuId.general_btn_ok);
    }

    public static void PlayButtonGenaralClose()
    {
        Instance.PlaySoundWithId(SoundMenuId.general_btn_close);
    }

    public void ChangeVolumeMusicBackground(float volume)
    {
        if(saveSoundBg != null)
        {
            saveSoundBg.GetComponent<AudioSource>().volume =volume;
        }
    }

    public void PauseMusicBackground(SoundMenuId id, bool isLoop = true)
    {
       
        // With an existing track, this follows IsPlayMusic, pausing or resuming. With none, it
        // tries to start the given track.
        if(saveSoundBg != null)
        {
            if (GameData.Instance.IsPlayMusic)
            {
                saveSoundBg.GetComponent<AudioSource>().UnPause();
            }
            else
            {
                saveSoundBg.GetComponent<AudioSource>().Pause();
            }
        }
        else
        {
            PlayMusicBackgroundId(id, isLoop);
        }
       
    }
}
