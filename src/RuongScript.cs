/*
 * A random reward chest. Start picks a spot and a reward; a tap grants the reward through
 * AnimationThuHoachScript and the player's totals, then the chest destroys itself. Once three
 * chests have been opened, taps show the RuongRB popup instead.
 */
using UnityEngine;

public class RuongScript : MonoBehaviour {
	public Sprite sprite;
	public GameObject[] pos;
	public int num;
	private int type;
	private int id;
	private int sl;
	// Use this for initialization
	void Start () {
		// Range(0, 3) gives 0–2, so two times in three the chest lands on one of pos[0..10], and
		// otherwise it goes to (20, -12). pos needs at least 11 entries.
		int i = Random.Range (0, 3);
		if (i != 0) {
			transform.position = pos [Random.Range (0, 11)].transform.position;
		} else {
			transform.position = new Vector3 (20,-12f, 0);
		}
		// type 0 gives 10–149 coins, 1 gives 10–59 stars, 3 gives 3 gems, and 2 or 4 give one item
		// with id 0–10.
		type = Random.Range (0, 5);
		if (type == 0) {
			sl = Random.Range(10,150);
		} else if (type == 1) {
			sl = Random.Range(10,60);
		} else if (type == 3) {
			sl = 3;
		} else {
			id = Random.Range (0, 11);
			sl =1;
		}
	}
	
	public void onClick(){
		if (type == 0) {
			AnimationThuHoachScript.mAniTH.setCoin(transform.position,sl);
			MainCameraScript.Instance.COIN+=sl;
		} else if (type == 1) {
			AnimationThuHoachScript.mAniTH.setStar(transform.position,sl);
			MainCameraScript.Instance.STAR+=sl;
		} else if (type == 3) {
			AnimationThuHoachScript.mAniTH.setRubi(transform.position,sl);
			MainCameraScript.Instance.RUBI+=sl;
		} else {
			AnimationThuHoachScript.mAniTH.setTH (transform.position,ThuHoachScript.ListThuHoach.VatPhamSprites [id], sl,1);
			KhoScript.mKho.VatPhams [id] += sl;
		}
		barScript.mBar.updateValue ();
		transform.GetComponent<SpriteRenderer>().sprite = sprite;
		MainCameraScript.Instance.NUMRUONG ++;
		Destroy (transform.gameObject,0.5f);
	}
	void OnMouseDown(){
		if (MainCameraScript.isClick) {
			if (!MainCameraScript.isMove) {
				if (!MainCameraScript.IsFirst) {
					if (MainCameraScript.Instance.NUMRUONG < 3) {
						onClick ();
						transform.position = new Vector3 (20,-12,0);
					} else {
						RuongRBScript.mRuong.gameObject.SetActive (true);
						RuongRBScript.mRuong.setIn ();
					}
				} 

			}
		}

	}

}
