/*
 * Keeps a single instance across scene loads and watches the Escape key. Two releases of Escape
 * within 0.3 seconds open the exit popup, show an ad and freeze time. ExitNo restores the earlier
 * time scale, and ExitYes quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitApp : MonoBehaviour
{
	private static QuitApp instance;
	private uint exitCount;
	public GameObject ExitPopup;
	[SerializeField]
	int AdIndex = 1;
	float timeScaleBeforeExit = 1.0f;

	void Start()
	{
		// Any later copy destroys its own object, so only the first instance survives scene
		// changes.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this);
		} else {
			Destroy (gameObject);
		}
	}


	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			exitCount++;
			// The reset timer starts on the first press and is not restarted by the second, so
			// both presses must fall within 0.3 seconds of the first.
			if(!IsInvoking("disableDoubleClick")){
				Invoke ("disableDoubleClick", 0.3f);
			}
		}

		if (exitCount == 2) {
			ShowQuitPanel ();
			CancelInvoke ("disableDoubleClick");
			Time.timeScale = 0;
		}


	}

	public void ShowQuitPanel ()
	{
		// A pause or objective panel may hold the time scale at 0; ExitNo returns to it.
		if (!ExitPopup.activeSelf)
			timeScaleBeforeExit = Time.timeScale;
		ExitPopup.SetActive (true);
		exitCount = 0;
		ConsoliAds.Instance.ShowInterstitial (AdIndex);
	}

	public void ChangeToGamePlay ()
	{
		Application.LoadLevel ("GamePlay");
	}

	public void ExitYes ()
	{
		Application.Quit ();
	}

	public void ExitNo ()
	{
		Time.timeScale = timeScaleBeforeExit;
		ExitPopup.SetActive (false);
	}

	void disableDoubleClick ()
	{
		exitCount = 0;
	}


}
