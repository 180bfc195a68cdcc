/*
 * Restores and saves the animal cotes on the map through the PlayerPrefs key "ListAnimalCote" and
 * keeps the live instances in the static ListMay. Each entry has the form "ID#x:y:z#data", and
 * entries are joined by '@'.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListAnimalCoteScript : MonoBehaviour {
	public static ListAnimalCoteScript mList;
	public GameObject CoteBg;
	public static List<GameObject> ListMay = new List<GameObject>();
	void Awake(){
		mList=this;
		// ListMay is static and outlives this component, so it is emptied on Awake before loading.
		ListMay.Clear();
	}
	// Use this for initialization
	void Start () {
		SetData();
	}
	private void SetData(){
		string k=PlayerPrefs.GetString("ListAnimalCote");
		if(k!=null && k!=string.Empty){
			string[] d=k.Split('@');
			foreach(string b in d){
				if(b!=null && b!=string.Empty){
					string[] s=b.Split('#');
					string[] vt=s[1].Split(':');
		
					// The prefab index is the saved ID plus one; ListSoilScript uses slot 0 of the
					// same array.
					GameObject g=Instantiate(ImageItemShopScript.mItem.ObjectsCote[int.Parse(s[0])+1],new Vector3(float.Parse(vt[0]) ,float.Parse(vt[1]),float.Parse(vt[2])),Quaternion.identity) as GameObject;
					g.GetComponent<AnimalCoteScript>().SetData(s[2]);
					g.transform.position=new Vector3(float.Parse(vt[0]) ,float.Parse(vt[1]),float.Parse(vt[2]));
					ListMay.Add(g);
				}
			}
			// When a save exists, the scene's default cote is destroyed. Otherwise it becomes the
			// only tracked cote.
			Destroy(CoteBg);
		}else{
			ListMay.Add(CoteBg);
		}
	}
	public void SaveData(){
		string s=string.Empty;
		foreach(GameObject b in ListMay){
			s=s+b.GetComponent<AnimalCoteScript>().ID+"#"+b.transform.position.x+":"+b.transform.position.y+":"+b.transform.position.z+"#"+b.GetComponent<AnimalCoteScript>().GetData()+"@";
		}
		print("Save Cote==============="+s);
		// An empty list writes nothing, so the previous save stays in PlayerPrefs.
		if(s!=string.Empty && s!=null){
			PlayerPrefs.SetString("ListAnimalCote",s.Substring(0,s.Length-1));
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
