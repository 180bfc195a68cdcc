using UnityEngine;
using System;

/// <summary>
/// Countdown label shown at a crop, tree, animal or machine when the player taps it. The last
/// instance to wake becomes the static reference; it hides itself in Start like the other banners.
/// </summary>
public class TimerScript : MonoBehaviour {
	public static TimerScript mTime;
	private double timeEnd;
	void Awake(){
		mTime=this;
	}
	// Use this for initialization
	void Start () {
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Moves the label to pos and counts down from t seconds while it is shown.
	/// </summary>
	public void setText(Vector3 pos,double t){
		transform.position=pos;
		timeEnd=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds+t;
		showTime();
	}
	// Update is called once per frame
	void Update () {
		showTime();
	}
	void showTime(){
		double t=timeEnd-(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
		if(t<0)t=0;
		TimeSpan s=TimeSpan.FromSeconds(Math.Ceiling(t));
		GetComponent<UILabel>().text=string.Format("{0:00}:{1:00}:{2:00}",(int)s.TotalHours,s.Minutes,s.Seconds);
	}
}
