/*
 * Sets the Animator's thoState to 1 or 0 and mirrors the rabbit horizontally to match. mAni is
 * assigned in Start, so both methods need Start to have run.
 */
using UnityEngine;

public class RabbitScript : MonoBehaviour {
	Animator mAni;
	// Use this for initialization
	void Awake () {
	
	}
	void Start(){
		mAni = GetComponent<Animator>();
	}

	void Update () {
	
	}
	public void RabbitNext(){
		mAni.SetInteger ("thoState", 1);
		transform.localScale = new Vector3 (-1, 1, 1);
	}
	public void RabbitPre(){
		mAni.SetInteger ("thoState", 0);
		transform.localScale =new Vector3(1,1,1);
	}
}
