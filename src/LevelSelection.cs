/*
 * Hides the lock overlays of unlocked levels when the level-selection screen starts. The count
 * comes from the saved LevelsUnlocked value, which defaults to one.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LevelSelection : MonoBehaviour {

    public GameObject[] Locks;

    // Use this for initialization
    void Start () {
	
        CheckLocks();
        Debug.Log("sdfsdf");
	}

    public void CheckLocks()
    {
        Debug.Log("unlocked levels" + PlayerPrefs.GetInt("LevelsUnlocked", 1));
        // The limit is read from PlayerPrefs on every pass. With nothing saved it is 1, so only
        // Locks[0] is hidden.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelsUnlocked", 1); i++)
        {
            Locks[i].SetActive(false);
        }
    }

    void Update()
    {
    }


}
