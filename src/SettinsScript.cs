/*
 * Menu settings panel that shows the saved Music and SFX flags as on/off button pairs and flips
 * them on click, saving 1 for on and 0 for off. Each toggle treats the on-button's visibility as
 * the current state. Start must therefore sync the buttons from PlayerPrefs before any click.
 */
using UnityEngine;

public class SettinsScript : MonoBehaviour {
    public GameObject Music, SFX, MusicOff, SFXOff;
	// Use this for initialization
	void Start ()
    {
        // Both flags default to 1 (on). A saved value other than 0 or 1 leaves both buttons of the
        // pair as they were placed in the scene.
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
            SFXOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            SFX.SetActive(true);
            SFXOff.SetActive(false);
        }
    }
	
	public void MusicClicked()
    {
        // The state comes from which button is shown, not from PlayerPrefs, and the new state is
        // saved at once.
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
    }

    public void SFXClicked()
    {
        if (SFX.activeSelf)
        {
            SFX.SetActive(false);
            SFXOff.SetActive(true);
            PlayerPrefs.SetInt("SFX", 0);
        }
        else if (!SFX.activeSelf)
        {
            SFX.SetActive(true);
            SFXOff.SetActive(false);
            PlayerPrefs.SetInt("SFX", 1);
        }
    }

    /// <summary>
    /// Opens a store page through Application.OpenURL; no PlayerPrefs flag is changed.
    /// </summary>
    public void RateUsClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.supermarketcarparking&hl=en");
    }
}
