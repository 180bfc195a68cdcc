/*
 * Sets its z to its y divided by MapHalfHeight at start. A tap, when clicks are allowed and the
 * camera is still, opens the BoardTHScript board beside it through PhaDaNho.
 */
using UnityEngine;

public class DaNhoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float z=this.transform.position.y/MainCameraScript.MapHalfHeight;
		this.transform.position+=new Vector3(0,0,z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if (MainCameraScript.isClick&&!MainCameraScript.isMove&&!MainCameraScript.IsFirst) {
			BoardTHScript.mBoardTH.gameObject.SetActive (true);
			BoardTHScript.mBoardTH.gameObject.transform.localPosition = transform.position + new Vector3 (-0.7f, -0.2f, 0f);
			BoardTHScript.mBoardTH.PhaDaNho (this.gameObject);
		}
	}
}
