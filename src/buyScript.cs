/*
 * Stores its starting local scale in normalState; its mouse handlers do nothing.
 */
using UnityEngine;
public class buyScript : MonoBehaviour {
	private Vector3 normalState;
	// Use this for initialization
	void Start () {
		normalState = transform.localScale;
	}

	
	void OnMouseDown(){
	}
	
	void OnMouseUp(){
	}
	

	

}
