/*
 * Performs a sneak takedown of the enemy assigned by SneakAttack: moves and turns the player onto
 * the placement point, triggers both hostage animations, flags the enemy and hides its vision,
 * then cleans up after four seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SneakBtn : MonoBehaviour {

	public GameObject Player;
	public GameObject Enemy;
	public GameObject PlayerPos;
	public Text EnemyCount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Attack(){
		Player.transform.position = PlayerPos.transform.position;
		Player.transform.rotation = Enemy.transform.rotation;
		Player.GetComponent<Animator> ().SetTrigger ("takenHostage");
		Enemy.GetComponent<Animator>().SetTrigger("Hostage");
		Enemy.GetComponent<EnemyAI> ().NotSneak = true;
		Enemy.transform.Find("EnemyVision").gameObject.SetActive (false);
		StartCoroutine ("Wait_for_death");
	}

	IEnumerator Wait_for_death(){
		yield return new WaitForSeconds (4f);
		gameObject.SetActive (false);
		if (Enemy.GetComponent<bl_MiniMapItem> ()) {
			Enemy.GetComponent<bl_MiniMapItem>().DestroyItem(true);
			print("Destroyed minimap item civillian");
		}
		// The count text must be a plain integer or int.Parse throws, e.g. "5" becomes "4".
		EnemyCount.text = string.Empty + (int.Parse(EnemyCount.text) - 1);
		Destroy (Enemy);
	}
}
