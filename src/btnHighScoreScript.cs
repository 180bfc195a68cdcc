/*
 * Receives OnClick messages and takes no action on them.
 */
using UnityEngine;

public class btnHighScoreScript : MonoBehaviour {
	
	void OnClick(){
	}
}
