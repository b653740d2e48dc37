/*
 * Shows the saved cash in the Cash text, using 100 when nothing is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyingSelling : MonoBehaviour 
{
	public Text Cash;
	void Start () 
	{
		UpdateCash();
	}
	public void UpdateCash()
	{
		Cash.text = PlayerPrefs.GetInt("Cash", 100).ToString();
	}

	void Update () 
	{
	
	}
}
