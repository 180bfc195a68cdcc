using UnityEngine;

/// <summary>
/// Banner that sets its label text and drives the Animator "isRun" flag; the last instance to wake
/// becomes the static reference.
/// </summary>
public class ThongBaoScript : MonoBehaviour {
	public static ThongBaoScript mThongBao;
	private Animator mAni;
	private bool isRun;
	void Awake(){
		mThongBao = this;
	}
	// Use this for initialization
	void Start () {
		mAni = GetComponent<Animator>();
	}
	/// <summary>
	/// Needs Start to have run first, since mAni is assigned there.
	/// </summary>
	public void setRun(string t){
		mAni.SetBool ("isRun", true);
		GetComponent<UILabel> ().text = t;
		isRun=true;
	}
	public void endRun(){
		isRun = false;
		mAni.SetBool ("isRun", false);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
