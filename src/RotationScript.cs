using UnityEngine;

/// <summary>
/// Forwards a tap to the decoration board's rotate action.
/// </summary>
public class RotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		BoardTrangTriScript.mBoard.ClickRotation ();
	}
}
