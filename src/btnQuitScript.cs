/*
 * On click, saves data unless IsFirst is set, then loads the Moregame scene.
 */
using UnityEngine;

public class btnQuitScript : MonoBehaviour {

	void OnClick () {
		if (!MainCameraScript.IsFirst) {
			MainCameraScript.Instance.SaveData ();
		}
		Application.LoadLevel("Moregame");
		QuitButtonScript.isQuit = true;
	}

}
