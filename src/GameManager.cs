/*
 * Sets up the gameplay scene from the saved level. It picks the starting point and destination by
 * level index, then loads the mini truck on even levels and the cargo truck on odd ones. Each
 * truck has an intro with a driver animation and a skip button, which ends in the matching start
 * method that shows the driving UI and starts the stopwatch. The class also shows the fail
 * dialogues, returns to the menu and adjusts saved cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour 
{
	public BuyingSelling buyingSelling;
	public GameObject CargoTruckObject , MiniTruckObject;
	public GameObject CargoTruck;
	public GameObject MiniTruck;
	public GameObject Map;
	public GameObject TruckControls;
	public GameObject PlayerProfile;
	public GameObject CargoTruckObjective;
	public GameObject MiniTruckObjective;
	public GameObject CargoTruckDriver;
	public GameObject CargoDriverCamera;
	public Animation TruckDoor;
	public GameObject MiniTruckDriver;
	public GameObject MiniTruckDriverCamera;
	public AudioSource EngineIgnition;
	public AudioSource LevelFailedSound;
	public AudioSource HelloCargo , HelloMini;
	public AudioSource TrafficSound;
	public GameObject SkipButton;
	public GameObject ObjectiveCompleteDialogue;
	public GameObject ObjectiveFailDialogue;
	public GameObject ObjectiveFailAccidentDialogue;
	private Transform StartingPosition;
	public Transform[] StartingPositions;
	public GameObject[] Destinations;
	private int CurrentLevel;

	void Start () 
	{
		// This is cleared here and set to 1 in NextObjectiveClicked just before the menu loads.
		PlayerPrefs.SetInt("LevelSelection",0);
		CurrentLevel = PlayerPrefs.GetInt("Level",1);
		print(CurrentLevel);
		// These arrays are indexed by the level number itself, unlike ArrowHandlerScript's N - 1,
		// so level 3 reads StartingPositions[3] and Destinations[3].
		StartingPosition = StartingPositions[CurrentLevel];
		Destinations[CurrentLevel].SetActive(true);
		if(CurrentLevel%2 == 0)
		{
			LoadMiniTruckLevel();
		}
		else
		{
			LoadCargoTruckLevel();
		}	
	}
	public void SkipAnimation()
	{
		// Runs both trucks' start paths whichever truck is loaded, then skips the cargo boarding.
		StartMiniTruck();
		HelloMini.Stop();
		StartCargoTruck();
		HelloCargo.Stop();
		SkipEnteringCargo();
		SkipButton.SetActive(false);
	}

	public void HideUI()
	{
		PlayerProfile.SetActive(false);
		Map.SetActive(false);
		TruckControls.SetActive(false);
	}
	public void ShowUI()
	{
		PlayerProfile.SetActive(true);
		Map.SetActive(true);
		TruckControls.SetActive(true);
	}
	public void LoadMiniTruckLevel()
	{
		MiniTruckObject.SetActive(true);
		MiniTruck.transform.position = StartingPosition.position;
		MiniTruck.transform.rotation = StartingPosition.rotation;
		MiniTruckObjective.SetActive(true);
	}
	public void StartMiniTruckLevel()
	{
		HelloMini.Play();
		SkipButton.SetActive(true);
		MiniTruckObjective.SetActive(false);
		MiniTruckDriverCamera.SetActive(true);
		MiniTruckDriver.GetComponent<Animation>().clip = MiniTruckDriver.GetComponent<Animation>()["Phone"].clip;
		MiniTruckDriver.GetComponent<Animation>().Play();
		// The mini truck intro goes straight from the phone animation to driving after six
		// seconds.
		Invoke("StartMiniTruck",6.0f);
	}
	public void StartMiniTruck()
	{
		TrafficSound.Play();
		SkipButton.SetActive(false);
		MiniTruckDriverCamera.SetActive(false);
		MiniTruckDriver.SetActive(false);
		Map.SetActive(true);
		TruckControls.SetActive(true);
		PlayerProfile.SetActive(true);
		gameObject.GetComponent<stopWatch>().StartStopWatch();
	}
	public void LoadCargoTruckLevel()
	{
		
		CargoTruckObject.SetActive(true);
		CargoTruck.transform.position = StartingPosition.position;
		CargoTruck.transform.rotation = StartingPosition.rotation;
		CargoTruckObjective.SetActive(true);

	}
	public void StartCargoLevel()
	{
		HelloCargo.Play();
		SkipButton.SetActive(true);
		CargoTruckObjective.SetActive(false);
		CargoDriverCamera.SetActive(true);
		CargoTruckDriver.GetComponent<Animation>().clip = CargoTruckDriver.GetComponent<Animation>()["Phone"].clip;
		CargoTruckDriver.GetComponent<Animation>().Play();
		// The cargo intro runs in two timed steps: six seconds of phone call, then EnterCargoTruck
		// charges cash and plays the boarding animation for eight seconds.
		Invoke("EnterCargoTruck",6.0f);
	}
	public void EnterCargoTruck()
	{
		Buying();
		CargoTruckDriver.GetComponent<Animation>().clip = CargoTruckDriver.GetComponent<Animation>()["GettingInCar"].clip;
		CargoTruckDriver.GetComponent<Animation>().Play();
		TruckDoor.Play();
	
		Invoke("StartCargoTruck",8.0f);
	}	
	public void SkipEnteringCargo()
	{
		// With no arguments, this drops every pending Invoke on this component, which keeps
		// StartMiniTruck, EnterCargoTruck and StartCargoTruck from running again after a skip.
		CancelInvoke();
		// Jumps the driver straight to the seated driving pose, skipping the boarding animation.
		CargoTruckDriver.GetComponent<Animation>().clip = CargoTruckDriver.GetComponent<Animation>()["DrivingTruck"].clip;
		CargoTruckDriver.GetComponent<Animation>().Play();
	}
	public void StartCargoTruck()
	{
		TrafficSound.Play();
		SkipButton.SetActive(false);
		CargoDriverCamera.SetActive(false);
		TruckControls.SetActive(true);
		Map.SetActive(true);
		PlayerProfile.SetActive(true);
		gameObject.GetComponent<stopWatch>().StartStopWatch();
	}
	public void LevelFailed()
	{
		// Unlike LevelFailedAccident, this path also logs the screen and requests an ad.
		ObjectiveFailDialogue.SetActive(true);
		ConsoliAds.Instance.LogScreen("Level Fail");
		ConsoliGSSUtills.showAd(2);
		LevelFailedSound.Play();
		gameObject.GetComponent<PauseScript>().GamePaused();
	}
	public void LevelFailedAccident()
	{
		ObjectiveFailAccidentDialogue.SetActive(true);
		LevelFailedSound.Play();
		gameObject.GetComponent<PauseScript>().GamePaused();
	}
	public void NextObjectiveClicked()
	{
		// Time.timeScale carries over to the next scene, so normal time is restored first.
		Time.timeScale = 1.0f;
		ObjectiveCompleteDialogue.SetActive(false);
		PlayerPrefs.SetInt("LevelSelection",1);
		Application.LoadLevel("Menu");
	}	
	public void Buying()
	{
		// With nothing saved, cash starts at 100, so a first purchase stores 70, and Selling then
		// adds 40 for 110.
		PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash",100) - 30);
		buyingSelling.UpdateCash();
		
	}
	public void Selling()
	{
		PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash",100) + 40);		
		buyingSelling.UpdateCash();
	}
	void Update () 
	{
		
	}
}
