using UnityEngine;

/// <summary>
/// Same banner as ThongBaoScript, used for success messages, without the local running flag.
/// </summary>
public class ThongBaoSuccessScript : MonoBehaviour {
	public static ThongBaoSuccessScript mThongBao;
	private Animator mAni;
	void Awake(){
		mThongBao = this;
	}
	// Use this for initialization
	void Start () {
		mAni = GetComponent<Animator>();
	}
	/// <summary>
	/// Calling this before Start runs fails, because mAni is still unset.
	/// </summary>
	public void setRun(string t){
		mAni.SetBool ("isRun", true);
		GetComponent<UILabel> ().text = t;
	}
	public void endRun(){
		mAni.SetBool ("isRun", false);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
