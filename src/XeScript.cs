/*
 * Opens the order board when tapped unless clicks are off, move mode is on or the guide is
 * running.
 */
using UnityEngine;

public class XeScript : MonoBehaviour {
	public static XeScript mXe;
	
	// Use this for initialization
	void Awake () {
		mXe = this;
	}
	
	void OnMouseDown(){
		if(MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst){
			BoardOrderScript.mBoard.gameObject.SetActive(true);
			BoardOrderScript.mBoard.setBoardIn();
		}
	}
}
