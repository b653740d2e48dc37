/*
 * Each frame, turns the arrow toward the destination for the saved level, so level N uses
 * Destination[N - 1].
 */
using UnityEngine;

public class ArrowHandlerScript : MonoBehaviour 
{
	public GameObject arrow;
	public GameObject[] Destination;
	private int levelNumber;
	private Transform target;
	void Start () 
	{
		levelNumber = PlayerPrefs.GetInt("Level", 1);
		target = Destination[levelNumber - 1].transform;
	}
	void Update () 
	{
		arrow.transform.LookAt(target, Vector3.up);
	}
}
