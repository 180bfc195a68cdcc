/*
 * Drives a small tree that can be cut: on click it creates a new copy of the Riu prefab under
 * itself, hidden, and opens the board with PhaCayNho. setRiuRun then shows that copy and starts
 * its animation, and endRiu starts the trunk's animation and clears MainCameraScript.isAddNew.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class CayNhoScript:MonoBehaviour{


	public GameObject Riu, Than, Cua1;
	/// <summary>
	/// aniCua is assigned only in OnMouseDown, so setRiuRun needs a click first.
	/// </summary>
	private Animator aniCua, aniThan;


	// Use this for initialization
	void Start()
	{
		//		//Check Pos in Camera HERE===================	
		float zk=this.transform.position.y/(MainCameraScript.MapHalfHeight);
		// Adds y / MapHalfHeight to the current z, where the long-lived tree script overwrites z
		// instead.
		gameObject.transform.position+=new Vector3(0F,0F,zk);
	}
	
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	public void setRiuRun(){
		Cua1.SetActive (true);
		aniCua.SetBool ("isRun", true);
	}
	
	public void endRiu(){
		aniThan = Than.GetComponent<Animator>();
		aniThan.SetBool ("isChat", true);

		MainCameraScript.isAddNew=false;
	}

	//====onclick choose
	void OnMouseDown(){
		// Ignored while moving items or while MainCameraScript.IsFirst is set.
		if (MainCameraScript.isClick && !MainCameraScript.isMove&&!MainCameraScript.IsFirst) {
			MainCameraScript.isBoardTH=false;
			
			print ("Chat cay======================");
			if (Cua1 == null) {
				print("Chat cay======================1");
				GameObject riu = Instantiate(Riu, transform.position+new Vector3(0,-0.65F,0f),Quaternion.identity) as GameObject ;
				riu.transform.parent = this.transform;
				// Child 0 takes the trunk's sorting order so it draws on the same layer.
				riu.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder=Than.GetComponent<Renderer>().sortingOrder;
				Cua1=riu;
				Cua1.transform.parent = this.transform;
				aniCua = Cua1.GetComponentInChildren<Animator> ();
				Cua1.SetActive (false);
				
			} else {
				// Any earlier copy is destroyed, so each click leaves exactly one hidden copy.
				Destroy(Cua1);
				print("Chat cay======================2");
				GameObject riu = Instantiate(Riu, transform.position+new Vector3(0,-0.65F,0f),Quaternion.identity) as GameObject ;
				riu.transform.parent = this.transform;
				riu.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder=Than.GetComponent<Renderer>().sortingOrder;
				Cua1=riu;
				Cua1.transform.parent = this.transform;
				aniCua = Cua1.GetComponentInChildren<Animator> ();
				Cua1.SetActive (false);
				
			}
			//		==============
			BoardTHScript.mBoardTH.gameObject.SetActive (true);
			BoardTHScript.mBoardTH.transform.localPosition=this.transform.localPosition+new Vector3(-0.7F,0F,0F);
			BoardTHScript.mBoardTH.PhaCayNho (this.gameObject);
			//		=========
		} 
	}
}
