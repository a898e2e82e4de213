/*
 * Starts the splineMove path on this object and pauses it straight away. The up arrow key then
 * resumes it. While the tween is not playing, a box on the right of the screen shows infoText, and
 * ShowInformation can replace that text.
 */
using UnityEngine;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour
{
    // assign this from the inspector
    public string infoText = "Welcome to this customized input example";

    SWS.splineMove myMove;

    void Start()
    {
        myMove = gameObject.GetComponent<SWS.splineMove>();
        myMove.StartMove();
        // Pausing right after StartMove leaves the tween created but stopped, and both Update and
        // OnGUI depend on that state.
        myMove.Pause(0);
    }

    void Update()
    {
        // The key is read only while the tween exists and is stopped, so presses made during
        // movement are ignored.
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            myMove.Resume();
        }
    }


    void OnGUI()
    {
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;
    
        // draw GUI background
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), "");

        // draw instructions to user
        Rect labelRow1 = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(labelRow1, infoText);
    }

    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
