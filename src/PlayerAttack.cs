/*
 * Turns contacts of the player's hand or weapon collider into damage on enemies, and shows a spark
 * effect when two weapons clash.
 */
using UnityEngine;
using System.Collections;

public class PlayerAttack : MonoBehaviour {

    GameObject Player;
	// Use this for initialization
	void Start () {
        Player = transform.root.gameObject;
	}
	
	// Update is called once per frame
	void Update () {	
	}

    void OnTriggerEnter(Collider obj)
    {
        print(obj.tag + "  player attacked");
        // Hits only count while the root object's animator has Attack1 set: 0.05 damage
        // bare-handed and 0.1 with a weapon. A Boss only takes damage from a weapon collider.
        if (obj.tag == "Enemy" && gameObject.tag != "weapon" && Player.GetComponent<Animator>().GetBool("Attack1"))
        {
            obj.gameObject.GetComponent<EnemyAI>().GetHitEnemy(0.05f);
        }
        else
        if (obj.tag == "Enemy" && gameObject.tag == "weapon" && Player.GetComponent<Animator>().GetBool("Attack1"))
        {
            obj.gameObject.GetComponent<EnemyAI>().GetHitEnemy(0.1f);
        }
        else
        if (obj.tag == "Boss" && gameObject.tag == "weapon" && Player.GetComponent<Animator>().GetBool("Attack1"))
        {
            obj.gameObject.GetComponent<EnemyAI>().GetHitEnemy(0.1f);
        }
        else
        if(obj.tag == "weapon" && gameObject.tag == "weapon")
        {
            // Child 0 is the spark effect, shown for two seconds by wait_for_Sparks, which
            // StartCoroutine finds by its name.
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            StartCoroutine("wait_for_Sparks");
        }
    }

    IEnumerator wait_for_Sparks()
    {
        yield return new WaitForSeconds(2);
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
}
