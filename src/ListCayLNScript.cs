using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Restores and saves perennial trees; each record is split on '@' and starts with a prefab index
/// before '#'.
/// </summary>
public class ListCayLNScript : MonoBehaviour {
	public GameObject prefMay;
	public static ListCayLNScript mList;
	public static List<GameObject> ListMay = new List<GameObject>();
	void Awake(){
		mList=this;
		ListMay.Clear();
	}
	// Use this for initialization
	void Start () {
		SetData();
	}
	private void SetData(){
		string s=PlayerPrefs.GetString("ListCayLN");
		if(s!=null && s!=string.Empty){
			string[] ds=s.Split('@');
			foreach(string d in ds){
				if(d!=null && d!=string.Empty){
					string[] dsc=d.Split('#');
					GameObject g=Instantiate(ImageItemShopScript.mItem.ObjectsItemTree[int.Parse(dsc[0])],new Vector3(0,0,0),Quaternion.identity) as GameObject;
					// The whole record, including the index, is passed on for the tree to parse.
					g.GetComponent<CayLauNamScript>().setData(d);
					ListMay.Add(g);
				}
			}
		}
	}
	public void SaveData(){
		string s=string.Empty;
		foreach(GameObject d in ListMay){
			s=s+d.GetComponent<CayLauNamScript>().GetData()+"@";
		}
		// An empty list is written as "", so a cleared last tree does not come back.
		if(s!=string.Empty && s!=null){
			PlayerPrefs.SetString("ListCayLN",s.Substring(0,s.Length-1));
		}
		else PlayerPrefs.SetString("ListCayLN",s);
	}
	// Update is called once per frame
	void Update () {
	}
}
