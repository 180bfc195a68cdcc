/*
 * Drives a large cuttable tree: the first click creates a hidden copy of the Cua prefab under it
 * and opens the board with PhaCayTo. setCuaRun shows and animates that copy, and endCua starts the
 * trunk animation and clears MainCameraScript.isAddNew.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class CayToScript:MonoBehaviour{


	public GameObject Cua, Than, Cua1;
	private Animator aniCua, aniThan;


	// Use this for initialization
	void Start()
	{
		//		//Check Pos in Camera HERE===================	
		float zk=this.transform.position.y/(MainCameraScript.MapHalfHeight);
		gameObject.transform.position+=new Vector3(0F,0F,zk);
	}
	
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	public void setCuaRun(){
		Cua1.SetActive (true);
		aniCua.SetBool ("isRun", true);
	}
	
	public void endCua(){
		aniThan = Than.GetComponent<Animator>();
		aniThan.SetBool ("isChat", true);
		MainCameraScript.isAddNew=false;
	}

	//====onclick choose
	void OnMouseDown(){
		if (MainCameraScript.isClick && !MainCameraScript.isMove&&!MainCameraScript.IsFirst) {
			MainCameraScript.isBoardTH=false;
			
			// Unlike the small tree, an existing copy is kept and reused on later clicks, so
			// aniCua stays valid.
			if (Cua1 == null) {
				GameObject cua = Instantiate(Cua, transform.position+new Vector3(0,-0.09F,0f),Quaternion.identity) as GameObject ;
				cua.transform.parent = this.transform;
				cua.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder=Than.GetComponent<Renderer>().sortingOrder;
				Cua1=cua;
				Cua1.transform.parent = this.transform;
				aniCua = Cua1.GetComponentInChildren<Animator> ();
				Cua1.SetActive (false);
				
			} 
			//		==============
			BoardTHScript.mBoardTH.gameObject.SetActive (true);
			// Board offset is -1 on x here, against -0.7 for the small tree.
			BoardTHScript.mBoardTH.transform.localPosition=this.transform.localPosition+new Vector3(-1F,0F,0F);
			BoardTHScript.mBoardTH.PhaCayTo (this.gameObject);
			//		=========
		} 
	}
}
