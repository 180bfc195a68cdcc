/*
 * A purchase button that spends gems and then calls updateWait(pos - 1) on the machine component
 * chosen by the type passed to setObj. It then refreshes the bar and reopens the production board.
 */
using UnityEngine;

public class MoRongScript : MonoBehaviour {
	public static MoRongScript mMoRong;
	private GameObject objGame;
	private int type;
	public int pos=1;
	void Awake(){
		mMoRong = this;
	}
	public void setObj(GameObject obj,int t){
		objGame = obj;
		type = t;
	}
	void OnMouseDown(){
		// The price grows with pos: the default pos 1 costs 6 gems and pos 2 costs 9. setObj must
		// have run first, or objGame is null when the machine is looked up.
		if(MainCameraScript.Instance.RUBI>=3*(pos+1)){
			MainCameraScript.Instance.RUBI-=3*(pos+1);

			switch(type){
			case 0:
				objGame.GetComponent<MayTronTAScript>().updateWait(pos-1);
				break;
			case 1:
				objGame.GetComponent<MaySXBanhMyScript>().updateWait(pos-1);
				break;
			case 2:
				objGame.GetComponent<MaySXBoScript>().updateWait(pos-1);
				break;
			case 3:
				objGame.GetComponent<MaySXDuong>().updateWait(pos-1);
				break;
			case 4:
				objGame.GetComponent<MaySXBanhNgotScript>().updateWait(pos-1);
				break;
			case 5:
				objGame.GetComponent<MaySXBapRangScript>().updateWait(pos-1);
				break;
			case 6:
				objGame.GetComponent<MaySXAoLenScript>().updateWait(pos-1);
				break;
			default:
				break;
			}
			barScript.mBar.updateValue();
			MainCameraScript.isBoardSX=false;
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);

		}else{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
		}
	}
}
