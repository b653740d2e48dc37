/*
 * Opens fixed web addresses from UI buttons: each public method passes one literal address to
 * Application.OpenURL, which leaves the game and opens it in the device's browser or app, so no
 * state is kept between clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class aboutUsScript : MonoBehaviour 
{

	/// <summary>
	/// Public and parameterless, so a Button's OnClick list can bind to it in the Inspector.
	/// </summary>
	public void facebookButtonClicked()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}

	public void twitterButtonClicked()
	{
		Application.OpenURL("https://twitter.com/examplestudio");
	}

	public void gPlusButtonClicked()
	{
		Application.OpenURL("https://plus.google.com/+ExampleStudioChannel/posts");
	}

	public void youtubeButtonClicked()
	{
		Application.OpenURL("https://www.youtube.com/user/examplestudio");
	}

	public void moreButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
	}
	/// <summary>
	/// From here on, each method opens one app's store page.
	/// </summary>
	public void SupermarketValetCarParking()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.supermarketcarparking");
	}

	public void RcDroneFlyingSimulator()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.rcgames.droneflying");
	}

	public void FlyingTukTuk()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.flyingtuktuk");
	}

	public void ArmyCargoTruckTransport()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.army.cargo.truck.transport");
	}






}
