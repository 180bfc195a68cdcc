/*
 * Toggles move mode once the guide is over and clicks are on. It closes the BoardSX, BoardTH and
 * animal boards, flips isMove and swaps its sprite.
 */
using UnityEngine;

public class btnSapXepScript : MonoBehaviour {
	public Sprite sp1;
	public Sprite sp2;
	public GameObject btnShop; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		if(!MainCameraScript.IsFirst && MainCameraScript.isClick){
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(false);
			MainCameraScript.isBoardSX = false;
			
			BoardTHScript.mBoardTH.transform.gameObject.SetActive(false);
			MainCameraScript.isBoardTH = false;
			
			BoardAnimalScript.mBoard.Trans.gameObject.SetActive(false);
			MainCameraScript.isBoardAni = false;
			
			if(!MainCameraScript.IsFirst){
				MainCameraScript.isMove = !MainCameraScript.isMove;
				// sp2 marks move mode, during which btnShop is hidden; sp1 marks normal mode,
				// during which btnShop is shown.
				if (MainCameraScript.isMove) {
					gameObject.GetComponent<UI2DSprite>().sprite2D = sp2;
					btnShop.SetActive(false);
				} else {
					gameObject.GetComponent<UI2DSprite>().sprite2D = sp1;
					btnShop.SetActive(true);
				}
			}
		}
	}
}
