/*
 * Drives the menu scene as a chain of panels: main menu, level selection, truck selection, then a
 * loading screen before the GamePlay scene loads. Each handler plays the click sound and toggles
 * panel objects. LoadLevel saves the chosen level under "Level", which the truck selection and
 * gameplay scripts read back. Banner, exit-ad and screen-logging calls go to an external ad
 * utility.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
    public GameObject MainMenu , Settings , AboutUs , LevelSelection , TruckSelectionTextures , TruckSelection,Loading,MainCam;
    public AudioSource ButtonClickSound, MainMenuSound,LevelSelectionSound;

    void Awake()
    {
    }

    void Start()
    {
        ConsoliGSSUtills.showBanner();
        MainMenuSound.Play();
        // A saved LevelSelection value of 1 skips the main menu and opens level selection at once.
        // Any other value, including the default 0, keeps the main menu.
        if(PlayerPrefs.GetInt("LevelSelection") == 1)
        {
            PlayClicked();
        }
    }
    
    public void PlayClicked()
    {
        ButtonClickSound.Play();
        MainMenu.SetActive(false);
        LevelSelection.SetActive(true);
        MainMenuSound.Stop();
        LevelSelectionSound.Play();
    }
    public void BackToLevelSelection()
    {
        ButtonClickSound.Play();
        MainCam.SetActive(true);
        TruckSelection.SetActive(false);
        TruckSelectionTextures.SetActive(false);
        LevelSelection.SetActive(true);
 
    }
    /// <summary>
    /// The level is stored as given; stopWatch indexes TotalTime with level minus one, so levels
    /// count from 1.
    /// </summary>
    public void LoadLevel(int level)
    {
        ConsoliAds.Instance.LogScreen("Truck Selection Button Clicked");

        ButtonClickSound.Play();
        PlayerPrefs.SetInt("Level",level);

        // The menu camera is off while truck selection is shown, and BackToLevelSelection turns it
        // back on.
        MainCam.SetActive(false);
        LevelSelection.SetActive(false);

        TruckSelection.SetActive(true);
        TruckSelectionTextures.SetActive(true);
        // Called directly because truckSelection's Start runs only once. Without this, re-entering
        // the panel would keep showing the truck chosen for the earlier level.
        TruckSelectionTextures.GetComponent<truckSelection>().StartTruckSelection();
    }

    public void StartGamePlay()
    {
        ConsoliAds.Instance.LogScreen("Start Game");

        ButtonClickSound.Play();
        Loading.SetActive(true);

        TruckSelection.SetActive(false);
        TruckSelectionTextures.SetActive(false);

        // The two-second delay keeps the loading panel on screen before PlayGame hides the banner
        // and loads the GamePlay scene by name.
        Invoke("PlayGame", 2);
    }

    private void PlayGame()
    {
        ConsoliGSSUtills.hideBanner();
        Application.LoadLevel("GamePlay");
    }
    public void BackClicked()
    {
        ConsoliAds.Instance.LogScreen("Back Button Clicked");

        MainMenuSound.Play();
        LevelSelectionSound.Stop();

        ButtonClickSound.Play();
        MainMenu.SetActive(true);

        LevelSelection.SetActive(false);
        Settings.SetActive(false);
        AboutUs.SetActive(false);
    }

    public void SettingsClicked()
    {
        ButtonClickSound.Play();
        Settings.SetActive(true);
    }

    public void AboutUsClicked()
    {
        ButtonClickSound.Play();
        AboutUs.SetActive(true);
    }

    void Update()
    {
        // Unity also reports the Android back button as Escape. Each press logs the screen and
        // shows the exit ad.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ConsoliAds.Instance.LogScreen("Exit Game");
            ConsoliGSSUtills.showExitAd();
        }
    }
}
