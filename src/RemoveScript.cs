using UnityEngine;

/// <summary>
/// Forwards a tap to the decoration board's remove action.
/// </summary>
public class RemoveScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		BoardTrangTriScript.mBoard.ClickRemove ();
	}
}
