/*
 * While the player is inside this trigger, the sneak button is shown. On entry, the button is
 * given this object's parent as its target and its first child as the player's placement.
 */
using UnityEngine;

public class SneakAttack : MonoBehaviour {
	public GameObject SneakBtn;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "Player")
		{
			SneakBtn.SetActive (true);
			SneakBtn.GetComponent<SneakBtn> ().Enemy = gameObject.transform.parent.gameObject;
			SneakBtn.GetComponent<SneakBtn> ().PlayerPos = transform.GetChild (0).gameObject;
		}
	}

	void OnTriggerExit(Collider obj)
	{
		if (obj.tag == "Player")
		{
			SneakBtn.SetActive(false);
		}
	}
}
