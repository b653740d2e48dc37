/*
 * Handles parking in the delivery zone. A fill image grows while a collider stays inside, and once
 * it is full the code unlocks the next level, freezes the trucks and finishes the level once. Mini
 * truck levels play a timed cargo drop scene before the completion dialogue, while cargo truck
 * levels show the dialogue at once. Both paths request an ad two seconds after the dialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class Delivered : MonoBehaviour 
{
	public GameManager gameManager;
	public GameObject ObjectiveCompleteDialogue;
	public GameObject   TruckCam;
	public GameObject CargoBoy;
	public GameObject ReceivingBoy;
	private bool isDropping;

	public AudioSource WalkingSound;
	public AudioSource HappySound;
	public AudioSource GreatJobVoiceOver;
	public bool isMiniTruck;
	public Image ParkingImage;
	private bool isParked;
	bool isDone;
	void Start () 
	{
		// Even levels use the mini truck, the same split GameManager uses when loading a level.
		if(PlayerPrefs.GetInt("Level",1)%2 == 0)
		{
			isMiniTruck = true;
		}
		else
		{
			isMiniTruck = false;
		}
		isDropping = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(!ParkingImage.gameObject.activeSelf)
		{
			ParkingImage.gameObject.SetActive(true);
			ParkingImage.fillAmount = 0.0f;
		}
	}
	void OnTriggerStay(Collider other)
	{
		if(ParkingImage.fillAmount < 1.0f)
		{
			// The fill grows per stay callback rather than per second: at 0.01 a call, it is full
			// after 100 calls.
			ParkingImage.fillAmount = ParkingImage.fillAmount + 0.01f;
		}
		else if(!isParked)
		{
			print("DElivered func    " + PlayerPrefs.GetInt("LevelsUnlocked",1) +"  <=  "+ PlayerPrefs.GetInt("Level"));
			// The unlock count only rises when this level is at or beyond it. Finishing level 3
			// with 3 unlocked stores 4, while replaying level 1 changes nothing.
			if(PlayerPrefs.GetInt("LevelsUnlocked",1) <= PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("LevelsUnlocked",(PlayerPrefs.GetInt("Level")+1));
				PlayerPrefs.Save();
				print(PlayerPrefs.GetInt("LevelsUnlocked",1));
			}
			gameManager.gameObject.GetComponent<PauseScript>().GamePausedforPaintShop();
			transform.GetChild(0).gameObject.SetActive(false);
			if(isMiniTruck)
			{	
				// isDone is never reset, so leaving and re-entering the zone cannot run the finish
				// twice. isParked only stops repeats within one stay.
				if(!isDone)
				{
					DropCargo();
					isDone =true;
				}
			}
			else
			{
				if(!isDone)
				{
				Invoke("CallAds",2.0f);
				gameManager.HideUI();
				ObjectiveCompleteDialogue.SetActive(true);
				HappySound.Play();
					isDone = true;
				}
			}
			isParked = true;
		}			
	}
	void CallAds()
	{
		ConsoliAds.Instance.LogScreen("Level Completed");
		ConsoliGSSUtills.showAd(2);
	}
	void OnTriggerExit(Collider other)
	{
		isParked = false;
		ParkingImage.gameObject.SetActive(false);	
	}
	public void DropCargo()
	{
		ParkingImage.gameObject.SetActive(false);	
		gameManager.HideUI();
		TruckCam.SetActive(false);
		CargoBoy.SetActive(true);
		ReceivingBoy.SetActive(true);
		isDropping = true;
		WalkingSound.Play();
		
		CargoBoy.GetComponent<Animation>().clip = CargoBoy.GetComponent<Animation>()["CarryingBox"].clip;
		CargoBoy.GetComponent<Animation>().Play();
		Invoke("GreatJobDialogue", 3.0f);
		Invoke("DropTheBox", 5.0f);
	}
	public void GreatJobDialogue()
	{
		print("here");
		GreatJobVoiceOver.Play();
	}
	public void DropTheBox()
	{
		isDropping = false;
		WalkingSound.Stop();
		CargoBoy.GetComponent<Animation>().clip = CargoBoy.GetComponent<Animation>()["PlacingBox"].clip;
		CargoBoy.GetComponent<Animation>().Play();
		Invoke("Done",1.3f);
	}
	public void Done()
	{
		ObjectiveCompleteDialogue.SetActive(true);
		Invoke("CallAds",2.0f);
		HappySound.Play();
	}
	void Update () 
	{
		if(isDropping)
		{
			// Walks the cargo carrier forward one unit per second from DropCargo until DropTheBox
			// runs five seconds later.
			CargoBoy.transform.Translate(Vector3.forward * Time.deltaTime);
		}
	}
}
