using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Restores and saves placed decorations, one "ID#x:y:z#scaleX" record each, records joined by '@'.
/// </summary>
public class TrangTriScript : MonoBehaviour {
	public GameObject prefMay;
	public static TrangTriScript mList;
	/// <summary>
	/// Static, so the list outlives this component; Awake clears it, so a scene loaded again
	/// starts from the saved decorations only.
	/// </summary>
	public static List<GameObject> ListMay=new List<GameObject>() ;
	// Use this for initialization
	void Awake(){
		mList = this;
		ListMay.Clear();
	}
	void Start () {
		SetData ();
	
	}
	void SetData(){
		var t = PlayerPrefs.GetString ("ListTrangTri");
		if (t != null && t != string.Empty) {
			var all = t.Split ('@');
			foreach (var item in all) {
				if (item != null && item != string.Empty) {
					var d = item.Split ('#');
					// Expects at least three '#' fields and three ':' coordinates; a shorter
					// record throws.
					var p = d [1].Split (':');
					// float.Parse follows the current culture, as does the number-to-text
					// conversion in SaveData.
					var m =Instantiate (ImageItemShopScript.mItem.ObjectsItemTrangTri [int.Parse (d [0])], new Vector3 (float.Parse (p [0]), float.Parse (p [1]), float.Parse (p [2])), Quaternion.identity)as GameObject;
					m.GetComponent<ItemTrangTriScript> ().setData ();
					// Only the x scale is kept; y and z are always set to 1.
					m.transform.localScale = new Vector3 (float.Parse (d [2]), 1, 1);
					m.transform.position = new Vector3 (float.Parse (p [0]), float.Parse (p [1]), float.Parse (p [2]));
					ListMay.Add (m);
				}
			}
		}
	

	}
	public void SaveData(){
		var t = string.Empty;
		foreach (var item in ListMay) {
			t+=item.GetComponent<ItemTrangTriScript>().ID+"#"+item.transform.position.x+":"+item.transform.position.y+":"+item.transform.position.z+"#"+
				item.transform.localScale.x+"@";
		}
		// With no decorations an empty list is written, so a sold last decoration stays sold.
		if(t!=string.Empty&&t!=null)
			PlayerPrefs.SetString ("ListTrangTri", t.Substring (0,t.Length-1));
		else PlayerPrefs.SetString ("ListTrangTri", t);
	}
	// Update is called once per frame
	void Update () {
	}
}
