/*
 * A draggable storage building whose position is saved in PlayerPrefs under "Kho1" as "x:y:z" by
 * SaveData. Start sets depth from height, then applies any saved position. Outside move mode, a
 * tap opens the Kho panel on its first storage. In move mode, the press arms ChuongScript, the
 * drag follows the pointer while nudging the camera toward the edge it nears, and the release
 * re-derives depth and calls KhoUp. The static flags on MainCameraScript decide which of these
 * paths runs.
 */
using UnityEngine;

public class OpenKho1Script : MonoBehaviour {
	public static OpenKho1Script mKho;
	private float widthkc;
	private float heightkc;
	private float tl_w;
	private float tl_h;
	private Vector3 oldPos;
	private Vector3 newPos;
	private Vector3 parPos;
	// Use this for initialization
	void Awake(){
		mKho = this;
	}
	public void SaveData(){
		PlayerPrefs.SetString ("Kho1", ""+transform.position.x+":"+transform.position.y+":"+transform.position.z);
	}
	void Start () {
		// Depth follows height: z = y / MapHalfHeight. With MapHalfHeight 10, an object at y 5
		// gets z 0.5 and one at y -5 gets z -0.5.
		float z = transform.position.y / MainCameraScript.MapHalfHeight ;
		transform.position = transform.position + new Vector3 (0, 0, z - transform.position.z);

		// An empty string means nothing was saved yet, so the scene position stays. A saved value
		// replaces all three coordinates, including the z just computed.
		string data = PlayerPrefs.GetString ("Kho1");
		if (data != null && data!=string.Empty) {
			string[] v = data.Split (':');
			transform.position = new Vector3 (float.Parse (v [0]), float.Parse (v [1]), float.Parse (v [2]));
		} 	
	}
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if (!MainCameraScript.IsFirst) {
			if (MainCameraScript.isClick) {
				if (MainCameraScript.isMove) {
					MainCameraScript.MoveItem = true;
					transform.GetComponentInChildren<ChuongScript>().setClick();
				} else {
					MainCameraScript.isClick = false;
					KhoScript.mKho.gameObject.SetActive (true);
					KhoScript.mKho.setKho1 ();
					KhoScript.mKho.setKhoIn ();
				}
			}
		}
		// Recorded on every press, so the first drag delta is measured from the press point and
		// not from an older position.
		oldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

	}
	void OnMouseUp(){
		if (MainCameraScript.isMove) {
			MainCameraScript.isClick = true;
			MainCameraScript.MoveItem = false;
			// Recomputed after the drop because the drag changed y, and depth must match the new
			// height.
			float z = transform.position.y / MainCameraScript.MapHalfHeight ;
			transform.position = transform.position + new Vector3 (0, 0, z - transform.position.z);
				
			transform.GetComponentInChildren<ChuongScript> ().KhoUp ();
		}
	}
	void OnMouseDrag(){
		// The camera pan limits scale with the zoom room left: tl_w = 1.68 * (MapHalfHeight - size). With MapHalfHeight
		// 10 and size 6, x is held within ±6.72 and y within ±4.
		tl_w = 1.68f*(MainCameraScript.MapHalfHeight-Camera.main.orthographicSize);
		tl_h = MainCameraScript.MapHalfHeight-Camera.main.orthographicSize;
		if (MainCameraScript.isMove) {
			newPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector3 move = newPos - oldPos;
			transform.position += move;
			oldPos = newPos;
			
			// orthographicSize is half the view height, and multiplying by aspect gives half the
			// width. With size 6 and aspect 1.5, the view reaches 9 units either side of the
			// camera.
			float height = Camera.main.orthographicSize;
			float width = height * Camera.main.aspect;
			// Only one direction is nudged per drag event, checked in the order left, right,
			// bottom, top. Each nudge is 0.05 and is then clamped to the pan limits.
			if (transform.localPosition.x - widthkc < Camera.main.transform.localPosition.x - width) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x - 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.x < -tl_w) {
					Camera.main.transform.localPosition = new Vector3 (-tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
			} else if (transform.localPosition.x + widthkc > Camera.main.transform.localPosition.x + width) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x + 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.x > tl_w) {
					Camera.main.transform.localPosition = new Vector3 (tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
			} else if (transform.localPosition.y  < Camera.main.transform.localPosition.y - height) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y - 0.05f, Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.y < -tl_h) {
					Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x,-tl_h, Camera.main.transform.localPosition.z);
				}
				
			} else if (transform.localPosition.y +2*heightkc> Camera.main.transform.localPosition.y + height) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y + 0.05f, Camera.main.transform.localPosition.z);
				if (Camera.main.transform.localPosition.y > tl_h) {
					Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x, tl_h, Camera.main.transform.localPosition.z);
				}
			}
		}
	}
}
