using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An enemy's state: OnSight enables it when the player is seen. Player hits take their damage off
/// Health, which starts at 1; at 0 the enemy dies as a sneak kill ends in SneakBtn.
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public bool NotSneak;
    public bool canHit = true;
    public bool WeaponOn;
    public bool ShurikanOn;
    public float Health = 1f;

    public void GetHitEnemy(float damage)
    {
        // Destroy takes effect at the end of the frame, so a second hit in the same frame must
        // not count the enemy down twice.
        if (Health <= 0)
            return;
        Health -= damage;
        if (Health <= 0)
        {
            if (GetComponent<bl_MiniMapItem>())
                GetComponent<bl_MiniMapItem>().DestroyItem(true);
            // Found by name when needed: a spawned enemy stays disabled, so it has no Start.
            Text EnemyCount = GameObject.Find("EnemyCount").GetComponent<Text>();
            EnemyCount.text = string.Empty + (int.Parse(EnemyCount.text) - 1);
            Destroy(gameObject);
        }
    }
}
