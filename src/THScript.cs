using UnityEngine;

/// <summary>
/// Places the object at (-0.5, -0.5, 0), then starts a two second NGUI tween to (200, 200, 0).
/// </summary>
public class THScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.transform.position = new Vector3 (-0.5f, -0.5f, 0);
		TweenPosition.Begin (gameObject, 2f, new Vector3 (200, 200, 0));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
