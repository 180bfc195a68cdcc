using UnityEngine;

public class ArrShopScript : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake; it refers to the last instance that woke.
	/// </summary>
	public static ArrShopScript mArr;

	void Awake(){
		mArr = this;
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
