/*
 * Loads the level stored under LevelSelect in PlayerPrefs. It activates that entry of Levels,
 * takes the level's first two children as the start and end markers, moves the player onto the
 * start and hides the end. The end stays hidden until the enemy counter text reads "0". Levels 1,
 * 4 and 7 also write a fixed enemy count into EnemyCount; the other levels leave that text as it
 * is.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public GameObject[] Levels;
    public int CurrentLevel;
    public GameObject Ninja_Player;
    public GameObject StartPoint;
    public GameObject EndPoint;
    public Text EnemyCount;
    public int TotalEnemies;
    // Use this for initialization

    void Awake()
    {
        // The banner ad is hidden in Awake, before this object's Start runs.
        ConsoliAds.Instance.HideBanner();
    }
    void Start () {
        // Values 1 to 10 select Levels[0] to Levels[9]. Any other value matches no case, so no
        // level is activated and StartPoint and EndPoint keep whatever the inspector assigned.
        CurrentLevel = PlayerPrefs.GetInt("LevelSelect");        
      switch(CurrentLevel)
        {
            // Each case repeats one pattern: level N uses Levels[N - 1], child 0 is the spawn
            // marker and child 1 the exit marker. For example, LevelSelect 4 activates Levels[3],
            // sets the counter to 1 and places Ninja_Player at that level's child 0.
            case 1:
                TotalEnemies = 2;
                EnemyCount.text = string.Empty + TotalEnemies;
                Levels[CurrentLevel-1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 2:                
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 3:
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 4:
                TotalEnemies = 1;
                EnemyCount.text = string.Empty + TotalEnemies;
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 5:
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 6:
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 7:
                TotalEnemies = 1;
                EnemyCount.text = string.Empty + TotalEnemies;
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                // Here the exit is hidden before the player is moved; the two steps are
                // independent, so the order gives the same result as the other cases.
                EndPoint.SetActive(false);
                Ninja_Player.transform.position = StartPoint.transform.position;
                break;
            case 8:
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 9:
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
            case 10:
                Levels[CurrentLevel - 1].SetActive(true);
                StartPoint = Levels[CurrentLevel - 1].transform.GetChild(0).gameObject;
                EndPoint = Levels[CurrentLevel - 1].transform.GetChild(1).gameObject;
                Ninja_Player.transform.position = StartPoint.transform.position;
                EndPoint.SetActive(false);
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Compares the counter's text rather than a number, so the exit appears only when
        // EnemyCount holds exactly "0". After that it is reactivated every frame.
        if(EnemyCount.text == "0") {            
            EndPoint.SetActive(true);
        }
	}
}
