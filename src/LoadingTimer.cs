/*
 * Plays loading-screen sounds and, at the end of the loading animation, hides its parent, starts
 * SoundObj's audio and shows ads. The static iterator counts EndAnimation calls. On a later Start,
 * an iterator of 1 hides the loading screen at once.
 */
using UnityEngine;

public class LoadingTimer : MonoBehaviour
{
	public GameObject SoundObj;

	public AudioClip Sound;

	private AudioSource MAudio;

	public static int iterator = 0;

	void Start ()
	{
		if (iterator == 1) {
			ConsoliAds.Instance.ShowBanner(9);
			ConsoliAds.Instance.ShowInterstitial (0);
			print ("2ndMenuCall");
			transform.parent.gameObject.SetActive (false);
		}
	
	}


	public void Sound1 ()
	{
		// Sound1 fetches the AudioSource that Sound2, SlowVolume and Stop use, so it has to run
		// before them.
		MAudio = gameObject.GetComponent <AudioSource> ();
		MAudio.Play ();
	}

	public void Sound2 ()
	{
		MAudio.clip = Sound;
		MAudio.Play ();
	}

	public void SlowVolume ()
	{
		MAudio.volume = 0.3f;
	}

	public void Stop ()
	{
		MAudio.Stop ();
	}

	public void EndAnimation ()
	{

		ConsoliAds.Instance.ShowBanner(9);
		transform.parent.gameObject.SetActive (false);
		SoundObj.SetActive (true);
		SoundObj.GetComponent<AudioSource> ().Play ();
		iterator++;
		ConsoliAds.Instance.ShowInterstitial (0);
		print ("1stMenuCall");
		print ("MenuCall1");
	}
}
