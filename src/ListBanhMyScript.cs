/*
 * Rebuilds a group of machine objects from one PlayerPrefs string when the scene starts and writes
 * them back when SaveData is called. Each object turns its own state into a string through
 * MaySXBanhMyScript, and the static list is the shared record that SaveData walks.
 */
using UnityEngine;
using System.Collections.Generic;
public class ListBanhMyScript : MonoBehaviour {

	public GameObject prefMay;
	public static ListBanhMyScript mList;
	public static List<GameObject> ListMay = new List<GameObject>();
	private void Awake(){
		// The static list outlives scene reloads, so it is cleared here to drop entries from an
		// earlier load.
		mList = this;
		ListMay.Clear();
	}
	// Use this for initialization
	void Start () {
		SetData ();
	}
	private void SetData(){
		
		string content = PlayerPrefs.GetString("ListBanhMy");
		if(content != null && content != string.Empty){
			// Entries are joined by '@', so GetData must not return an '@'; empty pieces are
			// skipped.
			string[] value = content.Split('@');
			print("value.Length"+value.Length);
			foreach(string s in value){
				if(s != null && s != string.Empty){
					GameObject g = Instantiate (prefMay,new Vector3(0,0,0),Quaternion.identity) as GameObject;
					g.GetComponent<MaySXBanhMyScript>().SetData(s);
					ListMay.Add(g);
				}
			}
		}
	}
	
	
	public void SaveData(){
		string saveContent = string.Empty;
		foreach(GameObject  g in ListMay){
			saveContent = saveContent + g.GetComponent<MaySXBanhMyScript>().GetData() + "@";
		}
		// With an empty list nothing is written, so the previously stored string stays.
		if(saveContent != string.Empty && saveContent != null){
			PlayerPrefs.SetString("ListBanhMy",saveContent.Substring(0,saveContent.Length - 1));
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
