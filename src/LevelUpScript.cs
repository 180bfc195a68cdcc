using UnityEngine;

/// <summary>
/// Level-up banner; its animator drives the show and hide.
/// </summary>
public class LevelUpScript : MonoBehaviour {
	public static LevelUpScript mThongBao;
	Animator mAni;
	void Awake(){
		mThongBao=this;
	}
	// Use this for initialization
	void Start () {
		mAni=GetComponent<Animator>();
	}
	public void setRun(string t){
		mAni.SetBool("isRun",true);
		
		GetComponent<UILabel>().text=t;
	}
	/// <summary>
	/// Called when the animation ends, which resets the flag so the banner can run again.
	/// </summary>
	public void endRun(){
		mAni.SetBool("isRun",false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
