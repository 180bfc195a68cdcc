using UnityEngine;

public class HoNuoc : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets z from y so objects lower on screen are drawn in front; MapHalfHeight is the scale divisor.
		float z = transform.position.y / MainCameraScript.MapHalfHeight;
		gameObject.transform.position += new Vector3(0f, 0f, z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Opens the board only on a real click: not while dragging and not during the first-run
		// state.
		if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
		{
			MainCameraScript.isBoardTH = false;
			BoardTHScript.mBoardTH.transform.gameObject.SetActive(true);
            // The board is placed at a fixed offset from the pond's local position.
            BoardTHScript.mBoardTH.transform.localPosition = transform.localPosition + new Vector3(-0.7f, -0.2f, 0f);
			BoardTHScript.mBoardTH.PhaHoNuoc (gameObject);
		}
	}
}
