/*
 * Creates one machine object per '@'-separated entry stored under "ListBanhNgot" when the scene
 * starts, and joins their MaySXBanhNgotScript data back into that key on SaveData. The static list
 * ties loading and saving together and is reached through the static mList.
 */
using UnityEngine;
using System.Collections.Generic;
public class ListBanhNgotScript : MonoBehaviour {
	
	public GameObject prefMay;
	public static ListBanhNgotScript mList;
	public static List<GameObject> ListMay = new List<GameObject>();
	private void Awake(){
		mList = this;
		// Cleared on each Awake because a static list keeps entries across scene loads.
		ListMay.Clear();
	}
	// Use this for initialization
	void Start () {
		SetData ();
	}
	private void SetData(){
		string content = PlayerPrefs.GetString("ListBanhNgot");
		if(content != null && content != string.Empty){
			string[] value = content.Split('@');
			foreach(string s in value){
				if(s != null && s != string.Empty){
					GameObject g = Instantiate (prefMay,new Vector3(0,0,0),Quaternion.identity) as GameObject;
					g.GetComponent<MaySXBanhNgotScript>().SetData(s);
					ListMay.Add(g);
				}
			}
		}
	}
	public void SaveData(){
		string saveContent = string.Empty;
		foreach(GameObject  g in ListMay){
			// Two objects returning "x" and "y" build "x@y@", and the trailing '@' is cut before
			// storing "x@y".
			saveContent = saveContent + g.GetComponent<MaySXBanhNgotScript>().GetData() + "@";
		}
		if(saveContent != string.Empty && saveContent != null){
			PlayerPrefs.SetString("ListBanhNgot",saveContent.Substring(0,saveContent.Length - 1));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
