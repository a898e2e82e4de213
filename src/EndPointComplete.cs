/*
 * Ends the level when an object tagged Player touches this trigger, by calling GameComplete on the
 * UIController object found by name at start.
 */
using UnityEngine;

public class EndPointComplete : MonoBehaviour {
    public GameObject UiController;
	// Use this for initialization
	void Start () {

        UiController = GameObject.Find("UIController");
	}

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Player")
        {
            print("Level Complete");
          UiController.GetComponent<UIController>().GameComplete();
        }
    }
}
