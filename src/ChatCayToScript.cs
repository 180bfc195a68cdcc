/*
 * Relays animation state and completion between a cutting tool and the tree above it in the
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class ChatCayToScript : MonoBehaviour {

	private Animator aniCua;
	// Use this for initialization
	void Start () {
		aniCua = this.transform.GetComponentInChildren<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setCuaRun(){
		aniCua.SetBool ("isRun", true);
	}
	
	public void endCua(){
		// Expects CayToScript two parents up.
		transform.parent.parent.GetComponent<CayToScript> ().endCua ();
		
	}
	
	public void setRiuRun(){
		aniCua.SetBool ("isRun", true);
	}
	
	public void endRiu(){
		// Expects CayNhoScript one parent up.
		transform.parent.GetComponent<CayNhoScript> ().endRiu ();
		
	}
	
	public void endThan(){
		// Hides the parent object, not this one.
		transform.parent.gameObject.SetActive (false);
	}
}
