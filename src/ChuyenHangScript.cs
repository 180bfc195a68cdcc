using UnityEngine;

public class ChuyenHangScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
   /// <summary>
   /// Hides the order board, then runs its handover step, in that order.
   /// </summary>
   void OnClick(){
        BoardOrderScript.mBoard.setBoardOut();
        BoardOrderScript.mBoard.setChuyen();
   }
}
