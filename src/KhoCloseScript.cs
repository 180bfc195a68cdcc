using UnityEngine;

/// <summary>
/// Close button for the warehouse panel.
/// </summary>
public class KhoCloseScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnClick(){
		KhoScript.mKho.setKhoOut();
	}
}
