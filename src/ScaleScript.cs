using UnityEngine;

public class ScaleScript : MonoBehaviour {
	private Vector3 normalState;
	// Use this for initialization
	void Start () {
		normalState = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnMouseDown(){
		if (MainCameraScript.isClick) {
			if (!MainCameraScript.isMove) {
				// Subtracting 1 from z gives a z scale of 0 for a 2D sprite.
				transform.localScale = normalState - new Vector3 (0.05f, 0.05f, 1f);
			}
		}
	}
	void OnMouseUp(){
		transform.localScale = normalState;
	}
}
