/*
 * Adds 100 to the saved Coins count each time a rewarded video completes. It subscribes on start
 * and unsubscribes on destroy.
 */
using UnityEngine;

public class RewardScript : MonoBehaviour {

	void Start(){
		ConsoliAds.onRewardedVideoAdCompletedEvent += OnRewardedComplete;
	}

	void OnDestroy(){
		ConsoliAds.onRewardedVideoAdCompletedEvent -= OnRewardedComplete;
	}

	public void OnRewardedComplete(){
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
	}
}
