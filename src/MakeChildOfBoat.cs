/*
 * Parents the Player object to this object's parent while a Player-tagged collider is inside the
 * trigger, and unparents it on exit.
 */
using UnityEngine;

public class MakeChildOfBoat : MonoBehaviour
{
	public GameObject Player;

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider obj)
	{
		if (obj.tag == "Player") {
			Player.transform.parent = this.gameObject.transform.parent;
		}
	}
	void OnTriggerExit (Collider obj)  
	{  
		if (obj.tag == "Player") {
			Player.transform.parent = null;
		}
	}
}
