using UnityEngine;

public class BtnCloseScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Closes the shop through the ShopScript singleton, so a shop must already have set mShop.
	/// </summary>
	void OnMouseDown(){
		ShopScript.mShop.SetOnBoardOut();
	}
}
