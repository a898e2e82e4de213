/*
 * Drives the main menu. It switches between the menu, level-select and shop panels, shows coins
 * and level locks from PlayerPrefs every frame, and loads the chosen level. On start it begins
 * loading the city scene in the background, held back until ActivateScene is called. A Menu value
 * of 1 opens level select directly and is then reset to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class Menu_UIController : MonoBehaviour
{
	public GameObject LevelPanel, MenuPanel, Loading, ShopPanel,crossImage;

	public Text Coins;

	private AsyncOperation async;


	public GameObject[] Locks;
	private int lock_no;

	void Start ()
	{
		StartCoroutine (load ());
		crossImage.SetActive(true);
		if (PlayerPrefs.GetInt ("Menu") == 1) {
			MenuPanel.SetActive (false);
			LevelPanel.SetActive (true);
			PlayerPrefs.SetInt ("Menu", 0);
			ConsoliAds.Instance.LogScreen("LevelSelection");
		} else {
			print ("In else");
			MenuPanel.SetActive (true);
			LevelPanel.SetActive (false);
		}
	
	}

	void Update ()
	{
		// This runs every frame, so coins added elsewhere, as RewardScript does, appear without
		// any callback.
		Coins.text = "" + PlayerPrefs.GetInt ("Coins");
		Lock ();
	}

	public void StartGame ()
	{
		crossImage.SetActive(true);
		LevelPanel.SetActive (true);
		Loading.SetActive (true);
		ConsoliAds.Instance.ShowInterstitial(1);
		ConsoliAds.Instance.LogScreen("LevelSelection");
				// Wait hides the loading overlay again after three seconds.
				StartCoroutine (Wait ());
	}

	public void More ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void RateUs ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.ninjawar");
	}

	public void Shop ()
	{
		ConsoliAds.Instance.HideBanner();
		crossImage.SetActive(false);
		ShopPanel.SetActive (true);
		MenuPanel.SetActive (false);
	}

	public void BackMenu ()
	{
		ConsoliAds.Instance.HideBanner();
		crossImage.SetActive(true);
		ConsoliAds.Instance.ShowInterstitial(0);
		ConsoliAds.Instance.LogScreen("MainMenu");
		ShopPanel.SetActive (false);
		LevelPanel.SetActive (false);
		MenuPanel.SetActive (true);
	}

	public void Done ()
	{
		ShopPanel.SetActive (false);
		LevelPanel.SetActive (true);
		MenuPanel.SetActive (false);
		crossImage.SetActive(true);
	}

	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (3);
		Loading.SetActive (false);
	}

	IEnumerator load ()
	{
		print ("In Starter");
		Debug.LogWarning ("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");
		async = Application.LoadLevelAsync ("Cartoon City2");
		// Holding activation keeps the loaded scene from replacing the menu until ActivateScene
		// sets this back to true.
		async.allowSceneActivation = false;
		yield return async;
	}

	public void ActivateScene ()
	{
		async.allowSceneActivation = true;
	}

	public void LevelSelected (int level)
	{
		ConsoliAds.Instance.HideBanner();
		// Level 1 is always playable. Any other level needs its lock object, at index level - 1,
		// to be inactive.
		if (level == 1 || !Locks [level - 1].activeSelf) {
			// Levels 1 to 8 load scene 1 under their own number. Level 9 and above load scene 2,
			// renumbered from 1, so level 10 is stored as LevelSelect 2.
			if (level < 9) {
				PlayerPrefs.SetInt ("LevelSelect", level);
				Application.LoadLevel (1);
			} else {
				PlayerPrefs.SetInt ("LevelSelect", level - 8);
				Application.LoadLevel (2);
			}
			ConsoliAds.Instance.LogScreen("Level" + level);
			ConsoliAds.Instance.ShowInterstitial(2);
			Loading.SetActive (true);
		}

	}

	public void Lock ()
	{
		print ("LevelsUnlocked = " + PlayerPrefs.GetInt ("LevelsUnlocked"));
		lock_no = PlayerPrefs.GetInt ("LevelsUnlocked");
		// A lock at index i is hidden when i is at most LevelsUnlocked. A value of 2, for example,
		// hides the locks at indices 0 to 2.
		for (int i = 0; i < Locks.Length; i++) {
			if (i <= lock_no) {
				Locks [i].SetActive (false);
			} else {
				Locks [i].SetActive (true);
			}
		}
	}
}
