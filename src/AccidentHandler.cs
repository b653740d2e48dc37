/*
 * When any collider enters this trigger, it stops truck input, shows the accident camera, pauses
 * the parent's spline path and plays the cycle crash animation and sound. Four seconds later it
 * pauses the game and shows the accident failure.
 */
using UnityEngine;

public class AccidentHandler : MonoBehaviour 
{
	public GameObject AccidentCamera;
	public GameManager gameManager;
	public GameObject Cycle;
	public AudioSource CycleAccident;
	void Start () 
	{
	
	}
	

	void Update () 
	{
	
	}
	void OnTriggerEnter (Collider col)
	{
		gameManager.HideUI();
		gameManager.GetComponent<PauseScript>().StopTheDamnTruck();
		AccidentCamera.SetActive(true);
		transform.parent.gameObject.GetComponent<SWS.splineMove>().Pause();
		Cycle.GetComponent<Animation>().clip = Cycle.GetComponent<Animation>()["Accident"].clip;
		Cycle.GetComponent<Animation>().Play();
		CycleAccident.Play();
		Invoke("LevelFailed",4.0f);
	}
	void LevelFailed()
	{
		gameManager.GetComponent<PauseScript>().GamePaused();
		gameManager.LevelFailedAccident();
	}
}
