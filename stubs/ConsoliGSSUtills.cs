// Stand-in for the ad wrapper plug-in: hands on to the ConsoliAds stand-in where it has the
// matching call, and logs the rest.
using UnityEngine;

public static class ConsoliGSSUtills
{
    public static void showBanner()
    {
        ConsoliAds.Instance.ShowBanner(0);
    }

    public static void hideBanner()
    {
        ConsoliAds.Instance.HideBanner();
    }

    public static void showAd(int sceneIndex)
    {
        ConsoliAds.Instance.ShowInterstitial(sceneIndex);
    }

    public static void showRewardedVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo(0);
    }

    public static void logScreen(string screenName)
    {
        ConsoliAds.Instance.LogScreen(screenName);
    }

    public static void showExitAd()
    {
        Debug.Log("Ad: exit ad");
    }

    public static void sendFeedbackEmail()
    {
        Debug.Log("Feedback email asked for");
    }

    public static void openRateApp()
    {
        Debug.Log("Rate page asked for");
    }
}
