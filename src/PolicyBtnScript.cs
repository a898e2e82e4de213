/*
 * Opens the privacy policy page in the browser when its button is clicked.
 */
using UnityEngine;

public class PolicyBtnScript : MonoBehaviour {

	public void BtnClicked () {

		Application.OpenURL ("http://www.gamestudio.example/privacy.html");
	}
}
