/*
 * On scene start, either hides the rate button or opens the rate dialog, then handles the dialog's
 * three answers. Only NeverClicked saves a choice.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour {

    public GameObject RateUsButton, RateUsDialogue;
    public AudioSource ButtonClick;

	// Use this for initialization
	void Start () {
	    if(PlayerPrefs.GetInt("RateUs",0) == 1)
        {
            RateUsButton.SetActive(false);
        }
        else if ((PlayerPrefs.GetInt("RateUs", 0) == 0) && ((PlayerPrefs.GetInt("Level", 1) % 5) == 0))
        {
            RateUsDialogue.SetActive(true);
        }
	}

    public void RateUsClicked()
    {
        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
        // Rating does not set RateUs, so the dialog can open again on later multiples of 5.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.elritro.transportertruckcargodriver&hl=en");
    }

    public void NotNowClicked()
    {
        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
    }

    public void NeverClicked()
    {
        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
        PlayerPrefs.SetInt("RateUs", 1);
    }
}
