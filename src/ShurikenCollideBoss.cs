using UnityEngine;

public class ShurikenCollideBoss : MonoBehaviour {

	public GameObject Boss;
	public GameObject Player;

	// Use this for initialization
	void Start () {
		// Always the parent, replacing any inspector value. Player must be set in the inspector.
		Boss = gameObject.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.tag == "PlayerShuriken")
		{
			Boss.GetComponent<Animator> ().SetTrigger ("Block");
			Boss.transform.LookAt(Player.transform.position);
			Destroy (obj.gameObject);
		}
	}

}
