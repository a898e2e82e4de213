using UnityEngine;

/// <summary>
/// Both values end up equal at start, taken from minHealth.
/// </summary>
public class HealthManager : MonoBehaviour {

    public int maxHealth;
    public int minHealth;
    
	// Use this for initialization
	void Start () {
        maxHealth = minHealth;
    }
	

}
