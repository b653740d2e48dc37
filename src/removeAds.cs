/*
 * Sells ad removal as an in-app purchase. The button starts the purchase with this object as the
 * callback. A successful result for the matching SKU saves RemoveAds as 1, hides the button and
 * tells the ad utility to remove ads. Start hides the button on later launches.
 */
using UnityEngine;

public class removeAds : MonoBehaviour, IGSSInAppPurchases {

    public GameObject removeAdsButton;
    public AudioSource buttonSound;

    void Start () {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            removeAdsButton.SetActive(false);
        }
    }

    public void removeAdsButtonClicked()
    {
        ConsoliAds.Instance.LogScreen("Remove Ads Button Clicked");
        buttonSound.Play();
        GSSInAppPurchases.PurchaseItem("com.elritro.transportertruckcargodriver.removeads", this);
    }
    /// <summary>
    /// A cancelled purchase changes nothing, so the button stays available.
    /// </summary>
    public void PurchaseCanceled(string sku)
    {

    }

    public void PurchaseSuccessful(string sku)
    {
        // Only the SKU requested above is handled; any other SKU reported here is ignored.
        if (sku.Equals("com.elritro.transportertruckcargodriver.removeads"))
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
            removeAdsButton.SetActive(false);
            ConsoliGSSUtills.removeAds();
        }
    }
}
