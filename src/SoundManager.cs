/*
 * Controls in-game audio. It keeps the Music and SFX toggles in step with PlayerPrefs, switches
 * the car and fork-lifter sound objects together with SFX, and runs an optional radio mode that
 * plays one random track from GamePlayTracks. GamePaused and GameResumed let other scripts mute
 * and restore sound around pauses without changing saved settings. The shared isFM flag decides
 * when a track is started.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    /// <summary>
    /// FM_Off is active while isFM is true and hidden while it is false.
    /// </summary>
    public GameObject SFX, Music, SFXOff, MusicOff, FM_Off, CarSounds, ForkLifterSounds;
    public AudioSource ButtonClick;
    public bool isFM;
    public AudioSource[] GamePlayTracks;

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            Music.SetActive(false);
            MusicOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            Music.SetActive(true);
            MusicOff.SetActive(false);
        }

        if (PlayerPrefs.GetInt("SFX", 1) == 0)
        {
            SFX.SetActive(false);
            CarSounds.SetActive(false);
            ForkLifterSounds.SetActive(false);
            SFXOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            SFX.SetActive(true);
            CarSounds.SetActive(true);
            ForkLifterSounds.SetActive(true);
            SFXOff.SetActive(false);
        }

        // With int arguments Random.Range excludes the upper bound, so with 4 tracks one of
        // indices 0 to 3 plays.
        if (isFM)
        {
            GamePlayTracks[Random.Range(0, GamePlayTracks.Length)].Play();
        }

    }
	
	public void MusicClicked()
    {
        ButtonClick.Play();
        if (Music.activeSelf)
        {
            Music.SetActive(false);
            MusicOff.SetActive(true);
            PlayerPrefs.SetInt("Music", 0);
        }
        else if (!Music.activeSelf)
        {
            Music.SetActive(true);
            MusicOff.SetActive(false);
            PlayerPrefs.SetInt("Music", 1);
        }

        // With isFM set, a random track starts on every click, whether music is being turned on or
        // off.
        if (isFM)
        {
            GamePlayTracks[Random.Range(0, GamePlayTracks.Length)].Play();
        }
    }

    public void FM_Music_ON()
    {
        FM_Off.SetActive(true);
        isFM = true;
        GamePlayTracks[Random.Range(0, GamePlayTracks.Length)].Play();
    }

    public void FM_Music_Off()
    {
        FM_Off.SetActive(false);
        isFM = false;

        // Every track is stopped because no field records which one is playing.
        for (int i = 0; i < GamePlayTracks.Length; i++)
        {
            GamePlayTracks[i].Stop();
        }
    }

    public void SFXClicked()
    {
        ButtonClick.Play();
        if (SFX.activeSelf)
        {
            SFX.SetActive(false);
            CarSounds.SetActive(false);
            ForkLifterSounds.SetActive(false);
            PlayerPrefs.SetInt("SFX", 0);
            SFXOff.SetActive(true);
        }
        else if (!SFX.activeSelf)
        {
            SFX.SetActive(true);
            CarSounds.SetActive(true);
            ForkLifterSounds.SetActive(true);
            PlayerPrefs.SetInt("SFX", 1);
            SFXOff.SetActive(false);
        }
    }

    /// <summary>
    /// Turns sounds off without writing PlayerPrefs, so the saved settings are kept. GameResumed
    /// turns the three objects back on only when the saved SFX value is on.
    /// </summary>
    public void GamePaused()
    {
        SFX.SetActive(false);
        CarSounds.SetActive(false);
        ForkLifterSounds.SetActive(false);

        for (int i = 0; i < GamePlayTracks.Length; i++)
        {
            GamePlayTracks[i].Stop();
        }
    }

    public void GameResumed()
    {
        // Effects return only if the saved SFX flag is 1. Music objects are untouched because
        // GamePaused never changed them.
        if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            SFX.SetActive(true);
            CarSounds.SetActive(true);
            ForkLifterSounds.SetActive(true);
        }

        if (isFM)
        {
            // Resuming picks a new random track instead of continuing the one GamePaused stopped.
            GamePlayTracks[Random.Range(0, GamePlayTracks.Length)].Play();
        }
    }
}
