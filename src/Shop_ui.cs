/*
 * Rotates this object toward targetAngle, with the left and right buttons shifting the y target by
 * 120 degrees.
 */
using UnityEngine;

public class Shop_ui : MonoBehaviour {

	public float temp;
	public Vector3 targetAngle = new Vector3(0, 0, 0);
	Vector3 currentAngle;

	// Use this for initialization
	public void Start () {
		temp = 0;
		currentAngle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Moves a deltaTime fraction of the remaining shortest-path angle each frame, so the turn
		// eases out.
		currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngle.x, Time.deltaTime),
			Mathf.LerpAngle(currentAngle.y, targetAngle.y + temp, Time.deltaTime),
			Mathf.LerpAngle(currentAngle.z, targetAngle.z, Time.deltaTime));

		transform.eulerAngles = currentAngle;
	}

	public void LeftBtnClicked(){
		temp-=360/3;
	}

	public void RightBtnClicked(){
		temp+=360/3;
	}
}
