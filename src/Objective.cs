/*
 * Shows the objective text for the level stored under LevelSelect, picking one fixed sentence for
 * each level from 1 to 10; any other value leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objective : MonoBehaviour {
    public int Level;
    public Text obj;
	// Use this for initialization
	void Start () {
        Level = PlayerPrefs.GetInt("LevelSelect");
        Objectives();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void Objectives()
    {
        // The numbering matches GameManager, which reads the same key, so LevelSelect 4 shows the
        // objective for the level built from Levels[3].
        switch (Level)
        {

            case 1:
                obj.text = "Kill All The Enemies ";
                break;
            case 2:
                obj.text = " Find A path to climb a wall, and Eliminate all the Enemies on the wall";
                break;
            case 3:
                obj.text = " Finish All the Enemies";
                break;
            case 4:
                obj.text = " Beware! She is the Right hand of the Sen-Saye, Eliminate her";
                break;
            case 5:
                obj.text = " Climb the Wall And Secure the area";
                break;
            case 6:
                obj.text = "Eliminate All the Enemies";
                break;
            case 7:
                obj.text = "Another Right Hand of Sen-Saye, Finish Her.";
                break;
            case 8:
                obj.text = "Clear the area and Get to the Sen-Saye House.";
                break;
            case 9:
                obj.text = "Clear All the Guards Protecting Sen-saye.";
                break;
            case 10:
                obj.text = "Eliminate Sen-Saye and reclaim your throne";
                break;
        }
    }
}
