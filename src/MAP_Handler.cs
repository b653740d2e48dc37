/*
 * Switches between normal driving and a full-screen map view. MapClicked pauses sound and the
 * game, starts the map music and swaps the profile and controls for a back button.
 * BackToGameClicked reverses each of those steps.
 */
using UnityEngine;

public class MAP_Handler : MonoBehaviour {

    public GameObject FullMapCamera;
    public PauseScript pauseScript;
    public GameObject Profile, Controller,BackButton;
    public SoundManager soundManager;
    public AudioSource MapMusic;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MapClicked()
    {
        soundManager.GamePaused();
        MapMusic.Play();
        FullMapCamera.SetActive(true);
        pauseScript.GamePaused();
        BackButton.SetActive(true);
        Profile.SetActive(false);
        Controller.SetActive(false);
    }

    /// <summary>
    /// Reverses MapClicked step by step; calling it without a prior MapClicked still resumes sound
    /// and the pause script.
    /// </summary>
    public void BackToGameClicked()
    {
        soundManager.GameResumed();
        MapMusic.Stop();
        FullMapCamera.SetActive(false);
        pauseScript.ResumeClicked();
        BackButton.SetActive(false);
        Profile.SetActive(true);
        Controller.SetActive(true);
    }
}
