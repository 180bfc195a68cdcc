/*
 * Toggles a settings panel. Each click, allowed only when no move or shop is active, flips the
 * shown state, drives the Animator's mState flag, and updates the shared isCD and isClick flags.
 */
using UnityEngine;

public class btnCaiDatScript : MonoBehaviour {

	public GameObject CaiDat;
	private Animator mAni;
	private bool isShow;

	public static btnCaiDatScript mCaiDat;
	void Awake(){
		mCaiDat = this;
	}
	void Start () {
		mAni = CaiDat.GetComponent <Animator>();
		CaiDat.SetActive (false);
	}

	public void SetCaiDat(bool isS){
		isShow = isS;
		mAni.SetBool ("mState", isShow);
		MainCameraScript.isCD = isS;
		MainCameraScript.isClick = !isShow;
	}
	void OnClick ()
	{
		if (!MainCameraScript.isMove && !MainCameraScript.isShop) {
			MainCameraScript.isClick = !isShow;
			CaiDat.SetActive (true);
			isShow = !isShow;
			SetCaiDat (isShow);
		}
	}

}
