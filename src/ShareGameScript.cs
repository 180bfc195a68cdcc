using UnityEngine;

public class ShareGameScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Share goes through AdsController.
	/// </summary>
	void OnClick(){
		print ("Share game===================");
		AdsController.Instance.ShareLink();
	}
}
