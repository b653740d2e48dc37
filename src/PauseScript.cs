/*
 * Pauses and resumes gameplay by changing Time.timeScale, freezing or releasing both trucks'
 * rigidbodies, pausing sound and the stopwatch. It also drives the pause, settings, restart and
 * home buttons, and it always acts on both trucks together.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour 
{
	public GameObject PauseDialogue;
	public GameObject SettingsDialogue;
	public AudioSource PauseMusic;
	public EVP.VehicleStandardInput CargoTruckInput;
	public EVP.VehicleStandardInput MiniTruckInput;
	public CarController TruckController;

	public SoundManager soundManager;
	public EVP.RigidbodyPause CargoTruck;
	public EVP.RigidbodyPause MiniTruck;
	void Start () 
	{
		// Releases both bodies at start so neither truck begins frozen.
		CargoTruck.Resumed();
		MiniTruck.Resumed();
	}

	public void PauseClicked()
	{
		PauseDialogue.SetActive(true);
		PauseMusic.Play();
		GamePaused();
		ConsoliAds.Instance.LogScreen("Pause Button Clicked");
		ConsoliGSSUtills.showAd(3);
	}
	public void StopTheDamnTruck()
	{
		// Sends pointer-up for forward and reverse to both trucks' input and hides the race and
		// brake highlights, so a held button stops driving the truck.
		CargoTruckInput.raceForwardPointer ("up");
		MiniTruckInput.raceForwardPointer ("up");	
		TruckController.RaceReleased();
		CargoTruckInput.raceReversePointer ("up");
		MiniTruckInput.raceReversePointer ("up");		
		TruckController.BrakeReleased();
	}
	public void GamePaused()
	{
		soundManager.GamePaused();
		// Time nearly stops: at this scale, a four-second Invoke would take about 4,000,000 real
		// seconds.
		Time.timeScale = 0.000001f;
		gameObject.GetComponent<stopWatch>().PauseStopWatch();
		CargoTruck.Paused();
		MiniTruck.Paused();
	}
	/// <summary>
	/// Freezes the truck bodies but leaves time, sound and the stopwatch running, so the paint shop's
	/// and the delivery's timed steps go on.
	/// </summary>
	public void GamePausedforPaintShop()
	{
		CargoTruck.Paused();
		MiniTruck.Paused();
		
	}
	public void GameResumed()
	{
		soundManager.GameResumed();
		// Unlike ResumeClicked, this restores sound, time and bodies but leaves the stopwatch and
		// pause music alone.
		Time.timeScale = 1.0f;
		CargoTruck.Resumed();
		MiniTruck.Resumed();
	}
	public	void SettingsClicked()
	{
		SettingsDialogue.SetActive(true);
	}
	public	void backFromSettingsClicked()
	{
		SettingsDialogue.SetActive(false);
	}
	public void ResumeClicked()
	{
		PauseMusic.Stop();
		soundManager.GameResumed();
		gameObject.GetComponent<stopWatch>().ResumeStopWatch();
		Time.timeScale = 1.0f;
		PauseDialogue.SetActive(false);
		CargoTruck.Resumed();
		MiniTruck.Resumed();

	}
	public void RestartLevelClicked()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevel("GamePlay");
		CargoTruck.Resumed();
		MiniTruck.Resumed();
	}
	public void HomeClicked()
	{
		Time.timeScale = 1.0f;
		ConsoliAds.Instance.LogScreen("Home Button Clicked from Pause Menu");
		ConsoliGSSUtills.showAd(1);
		Application.LoadLevel("Menu");
	}
}
