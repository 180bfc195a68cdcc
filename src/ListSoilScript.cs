/*
 * Loads and saves soil plots through the PlayerPrefs key "ListSoil", which stores DatScript data
 * strings joined by '@'. The live plots are kept in the static ListMay.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListSoilScript : MonoBehaviour {
	public static ListSoilScript mList;
	public GameObject prefMay;
	public List<GameObject> ListSoilBg;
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
		string s=PlayerPrefs.GetString("ListSoil");
		if(s!=null && s!=string.Empty){
			string[] ds=s.Split('@');
			foreach(string d in ds){
				if(d!=null && d!=string.Empty){
					// Each saved plot is created from ObjectsCote[0] at the origin and given its
					// own data string.
					GameObject g=Instantiate(ImageItemShopScript.mItem.ObjectsCote[0],new Vector3(0,0,0),Quaternion.identity) as GameObject;
					g.GetComponent<DatScript>().SetData(d);
					ListMay.Add(g);
				}
			}
			// Once saved plots exist, the plots placed in the scene are destroyed.
			foreach(GameObject d in ListSoilBg){
				Destroy(d);
			}
		}else{
			foreach(GameObject d in ListSoilBg){
				d.GetComponent<DatScript>().SetData(string.Empty);
			}
			// ListMay now refers to the same List object as ListSoilBg, so a change made through
			// either shows in both.
			ListMay=ListSoilBg;
		}
	}
	public void SaveData(){
		string s=string.Empty;
		foreach(GameObject d in ListMay){
			s=s+d.GetComponent<DatScript>().GetData()+"@";
		}
		// An empty list writes nothing, so the previous save stays.
		if(s!=string.Empty && s!=null){
			PlayerPrefs.SetString("ListSoil",s.Substring(0,s.Length-1));
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
