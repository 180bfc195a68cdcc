using UnityEngine;

public class ArrowScript : MonoBehaviour
{
	public static ArrowScript mArrow;
	/// <summary>
	/// Anchor objects the guide arrow can jump to; setPos indexes this array directly, so t must be
	/// within its length.
	/// </summary>
	public GameObject[] ListPos;
	void Awake(){
		mArrow = this;
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void setPos(int t){
		transform.position = ListPos[t].transform.position;
		// Copies the local rotation, not the world rotation, so it matches only when the parents
		// share an orientation.
		transform.localRotation = ListPos[t].transform.localRotation;
	}
    public void SetPos(Vector3 t)
    {
        transform.position = t;
    }
}
