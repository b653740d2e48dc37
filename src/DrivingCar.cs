/*
 * Five seconds after EnteringCar, this hands control to the player: it turns on the car controls
 * and engine sound, plays the ignition and switches from the driver cameras to the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrivingCar : MonoBehaviour 
{
	public GameObject CarControllers;
	public GameObject DriverENTRYCamera;
	public GameObject DriverEXITCamera;
	public GameObject MainCamera;
	public AudioSource CarIgnitionAudio;
	public GameObject CarEngineAudio;

	void Start () 
	{
	}
	public void EnteringCar()	
	{
		Invoke("StartObjective",5.0f);
	}
	public void StartObjective()	
	{
		StartDriving();
		DriverENTRYCamera.SetActive(false);
		DriverEXITCamera.SetActive(false);
		MainCamera.SetActive(true);
	}
	
	public void StartDriving()
	{
		CarControllers.SetActive(true);
		CarIgnitionAudio.Play();
		CarEngineAudio.SetActive(true);
	}

	void Update () 
	{
	
	}
}
