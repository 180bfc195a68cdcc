using UnityEngine;

/// <summary>
/// A strip that scrolls horizontally by following drag movement.
/// </summary>
public class ListItemScript : MonoBehaviour {
	Vector3 oldPos;
	Vector3 newPos;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown() {
		oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	void OnMouseDrag() {
		newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Only the x movement is applied, so the strip never moves vertically.
		gameObject.transform.localPosition +=new Vector3(newPos.x-oldPos.x,0,0);
		oldPos = newPos;
	}
}
