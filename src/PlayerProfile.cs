/*
 * Shows the saved player name, the jobs done and the cash, and lets the player edit the name and
 * save it through an input panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfile : MonoBehaviour {

    public GameObject EnterName;
    public InputField Name;
    public Text PlayerName, JobsDone, Cash;

	// Use this for initialization
	void Start ()
    {
        PlayerName.text = PlayerPrefs.GetString("PlayerName", "Player Name");
        // Jobs done is unlocked levels minus one, because level 1 starts unlocked; with 4 unlocked
        // it shows 3.
        JobsDone.text = (PlayerPrefs.GetInt("LevelsUnlocked", 1) - 1).ToString();
    }
    
    public void JobUpdate()
    {
        JobsDone.text = (PlayerPrefs.GetInt("LevelsUnlocked", 1) - 1).ToString();
        // Cash defaults to 100 when nothing is saved. Start does not fill this field, so it keeps
        // its scene text until JobUpdate runs.
        Cash.text = PlayerPrefs.GetInt("Cash", 100).ToString();
    }

    public void EditNameClicked()
    {
        EnterName.SetActive(true);
    }

    public void okEnterNameClicked()
    {
        EnterName.SetActive(false);
        PlayerName.text = Name.text;
        PlayerPrefs.SetString("PlayerName", PlayerName.text);
    }
}
