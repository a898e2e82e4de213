// Stand-in for the ConsoliAds ad service plug-in: no ads are shown. Each call logs what was asked;
// a rewarded video plays to its end at once, so its completion event is raised.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static event Action onRewardedVideoAdCompletedEvent;

    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("Ad: interstitial " + sceneIndex);
    }

    public void ShowBanner(int sceneIndex)
    {
        Debug.Log("Ad: banner " + sceneIndex);
    }

    public void HideBanner()
    {
        Debug.Log("Ad: banner hidden");
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        Debug.Log("Ad: rewarded video " + sceneIndex);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void LogScreen(string screenName)
    {
        Debug.Log("Ad: screen " + screenName);
    }
}
