/*
 * Shows one crop's growth by comparing the current time with its plant time. The sprite advances
 * through five stages, and isHarv is set once TimeCrop seconds have passed.
 */
using UnityEngine;

public class CropScript : MonoBehaviour {
	public int IdCrop;
	public int LevelCrop;
	public double TimeCrop;
	//hidden
	[HideInInspector] public double TimePlant;
	public Sprite []SpritesCrop;
	[HideInInspector] public bool isHarv;
	public double tCL;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!isHarv){
			// tc is the number of seconds since planting. Example: with TimeCrop 400 and tc 250,
			// tc is at least 200 but under 300, so SpritesCrop[2] is shown. Updates stop once
			// isHarv is set.
			double tc=(System.DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds-TimePlant;
			if(tc>= TimeCrop){
				isHarv=true;
				this.transform.GetComponent<SpriteRenderer>().sprite=SpritesCrop[4];
			}
			else if(tc>= 3d*TimeCrop/4){
				this.transform.GetComponent<SpriteRenderer>().sprite=SpritesCrop[3];
			}
				else if(tc>= 2d*TimeCrop/4){
				this.transform.GetComponent<SpriteRenderer>().sprite=SpritesCrop[2];
			}
				else if(tc>= 1d*TimeCrop/4){
				this.transform.GetComponent<SpriteRenderer>().sprite=SpritesCrop[1];
			}else{
				this.transform.GetComponent<SpriteRenderer>().sprite=SpritesCrop[0];
			}
			tCL=TimeCrop-tc;
		}
	}


	public void setTimePlant(double t){
		TimePlant=t;
	}
}
