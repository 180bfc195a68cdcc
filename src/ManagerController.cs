using UnityEngine;

public class ManagerController : MonoBehaviour {
	public GameObject BoardSanXuat;
	// Use this for initialization
	void Start () {
		// setValue runs only while BoardSXScript.mBoardSXScript is still null, so it is skipped
		// once that reference is set.
		if (BoardSXScript.mBoardSXScript == null) {
						BoardSanXuat.GetComponent<BoardSXScript> ().setValue ();
				}	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
