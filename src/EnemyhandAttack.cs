/*
 * Damages the player when an enemy's hand or weapon collider touches them while the enemy's
 * animator has Attack1 set, but only if the enemy's NotSneak flag is false.
 */
using UnityEngine;

public class EnemyhandAttack : MonoBehaviour
{
    public GameObject Enemy;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider obj)
    {
        if (!Enemy.GetComponent<EnemyAI>().NotSneak)
        {
            // A bare hand deals 20, a collider tagged weapon deals 50.
            if (obj.tag == "Player" && gameObject.tag != "weapon" && Enemy.GetComponent<Animator>().GetBool("Attack1"))
            {
                print("it collided with " + obj.tag);
                obj.gameObject.GetComponent<PlayerScript_R>().GetHit(20f);
            }
            else if (obj.tag == "Player" && gameObject.tag == "weapon" && Enemy.GetComponent<Animator>().GetBool("Attack1"))
            {
                obj.gameObject.GetComponent<PlayerScript_R>().GetHit(50f);
            }
        }
    }
}
