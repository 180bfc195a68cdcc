/*
 * Panel button whose type picks the action on click. Types 0 and 1 open the SubKC panel for the
 * first or second upgrade and close the Kho panel; 2 and 3 close SubKC and call subKho1 or
 * subKho2; any other type does nothing.
 */
using UnityEngine;

public class NangCapScript : MonoBehaviour {
	[HideInInspector]
	public int type;
	GameObject kho;
	// Use this for initialization
	void Start () {
		
	}
	public void setType(int t){
		type = t;
	}
	public void setType(int t,GameObject obj){
		type = t;
		kho = obj;
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		if (type == 0) {
			SubKCScript.mSub.gameObject.SetActive(true);
			SubKCScript.mSub.setIn();
			SubKCScript.mSub.setNangCapKho1();
			KhoScript.mKho.setKhoOut();
		} else if (type == 1) {
			SubKCScript.mSub.gameObject.SetActive(true);
			SubKCScript.mSub.setIn();
			SubKCScript.mSub.setNangCapKho2();
			KhoScript.mKho.setKhoOut();
		} else if (type == 2) {
			SubKCScript.mSub.setOut();
			SubKCScript.mSub.subKho1();
		} else if (type == 3) {
			SubKCScript.mSub.setOut();
			SubKCScript.mSub.subKho2();
		}
	}
}
