/*
 * Spawns one enemy at every object tagged EnemiesPos when the scene starts, writes the spawn count
 * to the counter text, and arms some of the spawned enemies by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class GeneratePrisoners : MonoBehaviour {
    public GameObject EnemyPrefab;
    public GameObject  [] EnemiesPos;
    public GameObject temp;
   public Text EnemyCntTxt;
    // Use this for initialization
    void Start () {
        EnemiesPos = GameObject.FindGameObjectsWithTag("EnemiesPos");
        if(EnemiesPos.Length != 0)
        {
            EnemyCntTxt.text = string.Empty + EnemiesPos.Length;
        }
        CreatePrisoners();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void CreatePrisoners()
    {
        for (int i=0; i < EnemiesPos.Length; i++)
        {
            temp = Instantiate(EnemyPrefab, EnemiesPos[i].transform.position, Quaternion.identity);
            temp.transform.rotation = temp.transform.localRotation;
            temp.SetActive(true);
            // With six positions, indices 0, 2 and 4 get a weapon and 0 and 3 get shurikens, so
            // the first enemy gets both.
            if (i % 2 == 0)
            {
                temp.GetComponent<EnemyAI>().WeaponOn = true;
            }
            if(i % 3 ==0)
            {
                temp.GetComponent<EnemyAI>().ShurikanOn = true;
            }
        }
        
    }
}
