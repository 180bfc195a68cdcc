/*
 * Animates a reward icon with a "+N" label from a start point to an end point over one second,
 * then destroys its own object. One of the setPos methods supplies the endpoints, the sprite and
 * the label. Start runs as a coroutine that moves the object one step each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveFollowCurve : MonoBehaviour {
	public GameObject image;
	public GameObject textplus;
	public Sprite[] sprites;
	Vector3 startPosition;
	Vector3 endPosition;

	Vector3 epos1 = new Vector3 (-1.3f, 0.9f, 0.0f);
	Vector3 epos2 = new Vector3 (0.3f, 0.9f, 0.0f);
	Vector3 epos3 = new Vector3 (1.3f, 0.9f, 0.0f);
	Vector3 bending = Vector3.down;
	private float timeToTravel = 1.0f;

	IEnumerator Start()
	{
		float timeStamp = Time.time;
		while (Time.time < timeStamp + timeToTravel )
		{
			Vector3 currentPos = Vector3.Lerp(startPosition, endPosition, (Time.time - timeStamp) / timeToTravel);
			currentPos.x += bending.x * Mathf.Sin(Mathf.Clamp01(-(Time.time - timeStamp) / timeToTravel) * Mathf.PI);
			// Adds a sag on y. With bending set to Vector3.down the offset is -sin(t·π)/2, so at
			// halfway (t = 0.5) the icon sits 0.5 below the straight line, and the offset is 0 at
			// both ends.
			currentPos.y += bending.y * Mathf.Sin(Mathf.Clamp01((Time.time - timeStamp) / timeToTravel) * Mathf.PI)/2;
			transform.position = currentPos;
			yield return null;
		}
		Destroy(transform.gameObject);

	}
	public void setPosStar(Vector3 spos,Vector3 epos,int sl){
		this.startPosition = spos;
		this.endPosition= epos;
		// sprites needs at least three entries: index 0 for setPosStar, 1 for setPosCoin and 2 for
		// setPosRubi.
		image.GetComponent<SpriteRenderer> ().sprite = sprites [0];
		textplus.GetComponent<TextMesh> ().text = "+" + sl.ToString ();

	}
	public void setPosCoin(Vector3 spos,Vector3 epos,int sl){
		this.startPosition = spos;
		this.endPosition= epos;
		image.GetComponent<SpriteRenderer> ().sprite = sprites [1];
		textplus.GetComponent<TextMesh> ().text = "+" + sl.ToString ();
	}
	public void setPosRubi(Vector3 spos,Vector3 epos,int sl){
		this.startPosition = spos;
		this.endPosition = epos;
		image.GetComponent<SpriteRenderer> ().sprite = sprites [2];
		textplus.GetComponent<TextMesh> ().text = "+" + sl.ToString ();
	}
	public void setPosTH(Vector3 spos,Vector3 epos,Sprite img,int sl){
		this.startPosition = spos;
		this.endPosition = epos;
		image.GetComponent<SpriteRenderer> ().sprite = img;
		textplus.GetComponent<TextMesh> ().text = "+" + sl.ToString ();
	}
}
