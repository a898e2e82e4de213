/*
 * Exposes one-line public methods that forward to the ad, analytics, rating, feedback, in-app
 * purchase and Google Play wrappers. It implements the purchase callback interface so that
 * GSSInAppPurchases can report results through PurchaseSuccessful or PurchaseFailed. Both of these
 * only log, and the success handler also sets purchaseSuccess. The rewarded-video handler stays
 * subscribed for the object's lifetime and only logs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class exampleScript : MonoBehaviour, IGSSInAppPurchases{

	bool purchaseSuccess;
	
	void Start (){ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoAdCompleted;}

	void OnDestroy (){ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdCompleted;}
	
	/// <summary>
	/// Passes itself as the callback target, so the purchase result arrives on PurchaseSuccessful
	/// or PurchaseFailed.
	/// </summary>
	public void purchaseIAppItem(){GSSInAppPurchases.PurchaseItem("com.gss.head.shooter.american.city.sniper.coin_pack1",this);}

	public void showBanner(){Debug.Log("Showing Banner.");ConsoliGSSUtills.showBanner();}
	
	public void hideBanner(){Debug.Log("Hiding Banner.");ConsoliGSSUtills.hideBanner();}
	
	public void showExitAd(){ConsoliGSSUtills.showExitAd();ConsoliGSSUtills.logScreen("showExitAd");}
	
	public void showRewardedVideo(){ConsoliGSSUtills.showRewardedVideo();}
	
	/// <summary>
	/// showPauseAd, showGamePlayAd and showMainMenu differ only in the index they pass to showAd:
	/// 3, 2 and 1 respectively.
	/// </summary>
	public void showPauseAd(){ConsoliGSSUtills.showAd(3);}
	
	public void showGamePlayAd(){ConsoliGSSUtills.showAd(2);}
	
	public void showMainMenu(){ConsoliGSSUtills.showAd(1);}
	
	public void logEvent(){ConsoliGSSUtills.logScreen("testScene");}

	public void sendFeedbackEmail(){ConsoliGSSUtills.sendFeedbackEmail();}
	
	public void rateApp(){ConsoliGSSUtills.openRateApp();}

	public void showAcievements(){GooglePlayCenterWrapper.showAcievements();}
	
	public void showLeaderboard(){GooglePlayCenterWrapper.showLeaderboard(string.Empty);}

	public void PurchaseSuccessful(string sku){Debug.Log("Purchase Success with SKU::"+sku);purchaseSuccess = true;}
	
	public void PurchaseFailed(string sku){Debug.Log("Purchase Cancelled with SKU::"+sku);}

	public void onRewardedVideoAdCompleted(){Debug.Log("Rewarded Video Ad Shown...User shall be reawarded Here.");}

	public void signinSuccess(){Debug.Log("Google Game Center SIgned in Success Client.");}

	public void signinFail(){Debug.Log("Google Game Center SIgned in FAIL Client.");}

}
