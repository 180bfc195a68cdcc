using UnityEngine;

public class CloseRuongScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Closes the chest panel through its shared instance.
    /// </summary>
    void OnClick()
    {
        RuongRBScript.mRuong.setOut();
    }
}
