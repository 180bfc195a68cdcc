using UnityEngine;

/// <summary>
/// Plain data holder: a type/index pair plus a match flag.
/// </summary>
public class Item : MonoBehaviour {
	public int Type;
	public int Index;
	public bool IsMatched=false;
    public GameObject ItemChild;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
