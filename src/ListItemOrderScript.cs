/*
 * Passes six int arrays to six fixed ItemOrderScript slots in order, resetting isEnough to true
 * first.
 */
using UnityEngine;

public class ListItemOrderScript : MonoBehaviour {
	public static ListItemOrderScript mList;
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject item4;
	public GameObject item5;
	public GameObject item6;
	public bool isEnough=true;
	void Awake(){
		mList=this;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void setValue(int[] v1,int[] v2,int[] v3,int[] v4,int[] v5,int[] v6){
		// isEnough is reset before the slots are filled, so any change made while they are filled
		// is not overwritten.
		isEnough=true;
		item1.GetComponent<ItemOrderScript>().setValue(v1);
		item2.GetComponent<ItemOrderScript>().setValue(v2);
		item3.GetComponent<ItemOrderScript>().setValue(v3);
		item4.GetComponent<ItemOrderScript>().setValue(v4);
		item5.GetComponent<ItemOrderScript>().setValue(v5);
		item6.GetComponent<ItemOrderScript>().setValue(v6);
	}
}
