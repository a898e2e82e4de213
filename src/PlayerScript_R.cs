using UnityEngine;

/// <summary>
/// The player's hit points; at 0 the level fails through the UIController found by name at start.
/// </summary>
public class PlayerScript_R : MonoBehaviour
{
    public float HitPoints = 100f;
    public GameObject UiController;

    void Start()
    {
        UiController = GameObject.Find("UIController");
    }

    public void GetHit(float damage)
    {
        HitPoints -= damage;
        if (HitPoints <= 0)
        {
            UiController.GetComponent<UIController>().GameFail();
        }
    }
}
