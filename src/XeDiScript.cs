using UnityEngine;

/// <summary>
/// Outgoing delivery truck animation; setBg is meant to be called when the outbound animation ends
/// and starts the return truck.
/// </summary>
public class XeDiScript : MonoBehaviour {
	public static XeDiScript mXeDi;
	
	private Animator mAni;
	
	void Awake(){
		mXeDi = this;
	}
	
	// Use this for initialization
	void Start () {
		mAni = transform.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void setIn(){
		mAni.SetInteger("mState",1);
	}
	
	public void setBg(){
		mAni.SetInteger("mState",0);

        XeVeScript.mXeVe.setIn();
	}
}
