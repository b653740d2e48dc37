/*
 * Handlers for the on-screen truck controls that only show or hide highlight objects and play or
 * stop sounds. Race, brake, high beam and horn follow press and release, while the dashboard and
 * indicators toggle on each press.
 */
using UnityEngine;

public class CarController: MonoBehaviour 
{
	public GameObject RaceButton;
	public GameObject BrakeButton;
	public GameObject RightIndicator1;
	public GameObject LeftIndicator1;
	public GameObject RightIndicator2;
	public GameObject LeftIndicator2;
	public AudioSource IndicatorSound;
	public GameObject HighBeam1 ,HighBeam2;
	public GameObject DashboardButtons;
	public AudioSource Horn;
	
	public void RacePressed()
	{
		RaceButton.SetActive(true);
	}
	public void RaceReleased()
	{
		RaceButton.SetActive(false);
	}
	public void BrakePressed()
	{
		BrakeButton.SetActive(true);
	}
	public void BrakeReleased()
	{
		BrakeButton.SetActive(false);
	}
	public void DashboardClicked()
	{
		if(!DashboardButtons.activeSelf)
		{
			DashboardButtons.SetActive(true);
		}
		else
		{
			DashboardButtons.SetActive(false);
		}
	}
	/// <summary>
	/// Each side toggles on its own, so if one side is already on, this turns that side off and the
	/// other side on.
	/// </summary>
	public void DoubleIndicatorPressed()
	{
		RightIndicatorPressed();
		LeftIndicatorPressed();
	}
	public void RightIndicatorPressed()
	{
		// RightIndicator1 alone stands for both right objects. Both sides share IndicatorSound, so
		// turning one side off stops the sound even while the other side is still lit.
		if(!RightIndicator1.activeSelf)
		{
			RightIndicator1.SetActive(true);	
			RightIndicator2.SetActive(true);	
			IndicatorSound.Play();
		}
		else
		{
			RightIndicator1.SetActive(false);
			RightIndicator2.SetActive(false);	
			IndicatorSound.Stop();
		}
	}
	public void LeftIndicatorPressed()
	{
		if(!LeftIndicator1.activeSelf)
		{
			LeftIndicator1.SetActive(true);
			LeftIndicator2.SetActive(true);
			IndicatorSound.Play();
		}
		else
		{
			LeftIndicator1.SetActive(false);
			LeftIndicator2.SetActive(false);
			IndicatorSound.Stop();
		}
	}
	public void highBeamPressed()
	{
		HighBeam1.SetActive(true);
		HighBeam2.SetActive(true);
	}
	public void highBeamReleased()
	{
		HighBeam1.SetActive(false);
		HighBeam2.SetActive(false);
	}
	public void HornPressed()
	{
		Horn.Play();
	}
	public void HornReleased()
	{
		Horn.Stop();
	}
}
