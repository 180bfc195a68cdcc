using UnityEngine;

public class CloseSubKCScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Closes the shortage pop-up.
	/// </summary>
	void OnClick(){
		SubKCScript.mSub.setOut ();
	}
}
