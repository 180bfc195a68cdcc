using UnityEngine;

public class OrderCloseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Closes the order board.
	/// </summary>
	void OnClick(){
		BoardOrderScript.mBoard.setBoardOut ();
	}
}
