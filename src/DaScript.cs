/*
 * Same depth rule and tap handling as the smaller variant, opening the BoardTHScript board through
 * PhaDaTo.
 */
using UnityEngine;

public class DaScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	float z=this.transform.position.y/MainCameraScript.MapHalfHeight;
	this.transform.position+=new Vector3(0,0,z);
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnMouseDown(){
		if(MainCameraScript.isClick&&!MainCameraScript.isMove&&!MainCameraScript.IsFirst){
		// Clearing isBoardTH means the next background tap marks the board as open instead of
		// closing it.
		MainCameraScript.isBoardTH=false;
		BoardTHScript.mBoardTH.gameObject.SetActive(true);
		BoardTHScript.mBoardTH.gameObject.transform.localPosition=transform.position+new Vector3(-0.7f,-0.2f,0);
		BoardTHScript.mBoardTH.PhaDaTo(this.gameObject);
		}
	}
}
