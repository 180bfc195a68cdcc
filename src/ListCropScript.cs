using UnityEngine;

/// <summary>
/// Holds crop prefabs through a static reference set in Awake.
/// </summary>
public class ListCropScript : MonoBehaviour {


	public GameObject[] Crops;
	public static ListCropScript ListCrop;
	void Awake(){
		ListCrop=this;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
