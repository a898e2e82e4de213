/*
 * Shows the jump or climb hint panel when the player enters this trigger, chosen by whether this
 * object is named "1" or "2".
 */
using UnityEngine;
using System.Collections;

public class ShowHint : MonoBehaviour {
	
	public GameObject JumpPanel;
	public GameObject ClimbPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "Player" && (gameObject.name == "1"))
		{
			JumpPanel.SetActive(true);
		}
		else if (obj.tag == "Player" && ( gameObject.name == "2"))
		{
			ClimbPanel.SetActive(true);
		}
		// Any collider's entry starts the two-second timer that hides both panels.
		StartCoroutine(Wait_for_close());
	}

	IEnumerator Wait_for_close(){
		yield return new WaitForSeconds(2f);
		JumpPanel.SetActive (false);
		ClimbPanel.SetActive (false);
	}
}
