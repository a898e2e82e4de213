using UnityEngine;

/// <summary>
/// Sight trigger on an enemy's child; it turns on the parent's EnemyAI when the player enters it.
/// </summary>
public class OnSight : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj)
    {        
        if(obj.tag == "Player")
        {
           
            // The parent must carry EnemyAI, and once enabled it is never turned off again here.
            gameObject.transform.parent.gameObject.GetComponent<EnemyAI>().enabled = true;
        }
    }
}
