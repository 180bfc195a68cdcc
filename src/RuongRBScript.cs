/*
 * A popup driven by Animator mState, where 1 shows it and 2 hides it. It clears
 * MainCameraScript.isClick while open. Start hides it, while mRuong, set in Awake, stays
 * reachable.
 */
using UnityEngine;

public class RuongRBScript : MonoBehaviour {
	public static RuongRBScript mRuong;
	private Animator mAni;
	void Awake () {
		mRuong = this;
	}
	void Start () {
		mAni = transform.GetComponent<Animator>();
		gameObject.SetActive (false);
	}
	public void setIn(){
		MainCameraScript.isClick = false;
		mAni.SetInteger ("mState", 1);
	}
	public void setOut(){
		mAni.SetInteger ("mState", 2);
		MainCameraScript.isClick = true;
	}
	public void EndOut(){
		gameObject.SetActive (false);
	}
}
