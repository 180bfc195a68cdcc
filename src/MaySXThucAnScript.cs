using UnityEngine;

public class MaySXThucAnScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        // The board is filled with food recipes before it is switched to type 1 and shown.
        BoardSXScript.mBoardSXScript.SXThucAn();
        BoardSXScript.mBoardSXScript.type = 1;
        BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
        // Places the board to the right of and below the machine.
        BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f,-1.5f,0f);
    }
}
