// Stand-in for the ad service: prints the screens it is told of and the ads that would show. After
// removeAds() no ad shows.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void LogScreen(string screenName) { Debug.Log("screen: " + screenName); }
}

public static class ConsoliGSSUtills
{
    // Set by removeAds() for the rest of the run; a test puts it back.
    public static bool adsRemoved;
    static bool banner;

    public static void showAd(int placement) { Show("ad " + placement); }

    public static void showExitAd() { Show("exit ad"); }

    public static void showBanner()
    {
        if (!adsRemoved) banner = true;
        Show("banner");
    }

    public static void hideBanner()
    {
        if (banner) Debug.Log("banner hidden");
        banner = false;
    }

    public static void removeAds()
    {
        hideBanner();
        adsRemoved = true;
    }

    static void Show(string ad)
    {
        if (!adsRemoved) Debug.Log(ad + " shows");
    }
}
