/*
 * Saves and restores which of this object's children are shown, as one '1' or '0' per child in
 * child order, joined by ':' under "VATCAN". Start collects the children and applies the stored
 * flags, and SaveData reads each child's active state back into the same format.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ListVatCanScript : MonoBehaviour {
	List<GameObject> value = new List<GameObject> ();
	string[] v;
	string saveContent;
	public static ListVatCanScript mList;
	private void Awake(){
		mList = this;
	}
	void Start () {
		saveContent = string.Empty;
		// Children are gathered in transform order, and stored entries are matched to them by
		// index in that order.
		foreach(Transform t in transform){
			value.Add(t.gameObject);
			saveContent += "1:";
		}
		
		string content = PlayerPrefs.GetString ("VATCAN");
		if (content != null && content != string.Empty) {
			v = content.Split(':');
			for(int i = 0; i < v.Length; i++){
				// Any entry other than "0" shows the child; the stored string must not hold more
				// entries than there are children.
				value[i].SetActive(v[i] != "0");
			}
		} else {
			saveContent.Substring(0,saveContent.Length - 1);
		}
	}



	public void SaveData(){
		saveContent = string.Empty;
		foreach(GameObject g in value){
			// Three children with the second hidden save as "1:0:1"; at least one child is needed
			// for the trailing ':' cut to work.
			if(g.activeInHierarchy){
				saveContent += "1:";
			} else {
				saveContent += "0:";
			}
		}
		PlayerPrefs.SetString ("VATCAN",saveContent.Substring(0,saveContent.Length - 1));
	}
	// Update is called once per frame
	void Update () {
		
	}
}
