/*
 * Drives level flow from UI buttons and game events. Pause, complete and fail panels freeze time
 * with timeScale 0, while resume, restart, home and next restore it, and several steps show
 * interstitial ads. Time starts frozen until OK hides the objective and enables prisoner
 * generation. canshow limits complete or fail ads to one per load of this object.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour {

	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject FailPanel;
	public GameObject Objective;
	public GameObject GeneratePrisoners;
	public GameObject loading;
	bool canshow;

	// Use this for initialization
	void Start () {
		canshow = true;
		// Stays frozen while the objective panel is read; OK resumes time.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Paused(){
		ConsoliAds.Instance.ShowInterstitial(3);
		PausePanel.SetActive (true);
		Time.timeScale = 0;
	}

	public void Next(){
		Time.timeScale=1;
		PlayerPrefs.SetInt("Menu", 1);
		loading.SetActive (true);
		ConsoliAds.Instance.ShowInterstitial(1);
		StartCoroutine (Wait());
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds (3f);
		Application.LoadLevel(0);
	}

	public void Restart(){
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;
	}

	public void Home(){
		Application.LoadLevel(0);
		Time.timeScale=1;
	}

	public void Resume(){
		PausePanel.SetActive (false);
		Time.timeScale = 1;
	}

	public void GameComplete(){
		// A win grants 150 coins.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 150);
		// One more level is unlocked only when the selected level is at or past the unlocked
		// count, e.g. unlocked 3 and selected 3 gives 4, while selected 2 changes nothing.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") <= PlayerPrefs.GetInt ("LevelSelect")){
			PlayerPrefs.SetInt("LevelsUnlocked", PlayerPrefs.GetInt("LevelsUnlocked") + 1);
		}
		CompletePanel.SetActive (true);
		Time.timeScale = 0;
		if (canshow)
		{
			ConsoliAds.Instance.ShowInterstitial(4);
			canshow = false;
		}
	}

	public void GameFail(){
		FailPanel.SetActive (true);
		Time.timeScale = 0;
		if (canshow)
		{
			ConsoliAds.Instance.ShowInterstitial(5);
			canshow = false;
		}
	}

	public void OK(){
		GeneratePrisoners.SetActive (true);
		Objective.SetActive (false);
		Time.timeScale = 1;
	}
}
