/*
 * Runs one placed tree sprite: it can be dragged into place, grows, and is harvested repeatedly
 * until it dies. Update compares UTC seconds since MainCameraScript.Jan1st1970 against TimePlant
 * to pick the growth sprite and the remaining time tCL. OnMouseDown sends a click to one of four
 * paths in priority order: drag, dead-tree board, harvest, timer. GetData and setData save and
 * restore the state as a '#'-separated string, and setData must run before Start so the saved
 * TimePlant survives. OnMouseDrag scrolls the camera toward the dragged tree, and OnMouseUp sets
 * depth from height.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization; 
using System;

public class CayLauNamScript : MonoBehaviour
{

	public GameObject Bottom;
	/// <summary>
	/// Indexed 0–3: growing, half grown, harvestable, dead. Update reads all four.
	/// </summary>
	public Sprite[] listSprite;
	/// <summary>
	/// Harvest count (num) at which the tree switches to its dead state.
	/// </summary>
	public int numTH;
	/// <summary>
	/// Growth duration in seconds; the half-grown sprite appears at time / 2 using integer
	/// division, so time = 7 switches at 3 s.
	/// </summary>
	public int time;
	/// <summary>
	/// Index into ThuHoachScript price and product lists and into KhoScript.mKho.CayLauNams; 1 and
	/// 2 choose PhaCayNho when dead.
	/// </summary>
	public int ID;
	[HideInInspector]
	public bool isAdd= true;
	[HideInInspector]
	public bool isHarv;
	[HideInInspector]
	public bool isDie;
	[HideInInspector]
	public double TimePlant;
	/// <summary>
	/// Seconds left until harvestable, refreshed each frame while growing and shown by the timer on
	/// click.
	/// </summary>
	[HideInInspector]
	public double tCL;
	[HideInInspector]
	public int num;

	/// <summary>
	/// Last pointer world positions; OnMouseDrag moves the tree by their difference each frame.
	/// </summary>
	private Vector3 oldPos,newPos;
	private Vector3 parPos;
	private float widthkc, heightkc;
	private float tl_w;
	private float tl_h;
	
	// Use this for initialization
	void Start ()
	{
		// A tree restored by setData keeps its saved TimePlant; a new tree starts growing now.
		if (TimePlant == 0)
			TimePlant = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds ;
	}

	void Update ()
	{

		// Once dead, nothing here changes the sprite again.
		if (!isDie) {
			if (!isHarv) {
				// Elapsed seconds since planting, e.g. time = 100 and 60 s elapsed gives
				// listSprite[1] (60 ≥ 50) and tCL = 40.
				double CT_Time = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - TimePlant;
				if (CT_Time >= time) {
					// Latches until a harvest in OnMouseDown resets it, so growth stops counting
					// once ripe.
					isHarv = true;
					gameObject.transform.GetComponent<SpriteRenderer> ().sprite = listSprite [2];
				} else if (CT_Time >= time / 2) {
					gameObject.transform.GetComponent<SpriteRenderer> ().sprite = listSprite [1];
				} else {
					gameObject.transform.GetComponent<SpriteRenderer> ().sprite = listSprite [0];
				}
				tCL = time - CT_Time;
			} else {
				gameObject.transform.GetComponent<SpriteRenderer> ().sprite = listSprite [2];
			}
			//Hái trụm
			if (num >= numTH) {
				isDie = true;
				gameObject.transform.GetComponent<SpriteRenderer> ().sprite = listSprite [3];
			}
		}
	}

	/// <summary>
	/// Format is ID#x:y:z#num#TimePlant#flag, with flag 1 when ripe; setData parses the same field
	/// order.
	/// </summary>
	public string GetData(){
		string data = string.Empty;
		data += ID + "#" + this.transform.position.x + ":" + this.transform.position.y + ":" + this.transform.position.z + "#" + num + "#" + TimePlant +"#";
		if (isHarv) {
			data += "1";
		} else {
			data += "0";
		}
		return data;
	}

	public void setData(string item){
		isAdd = false;
		// Marks the parent ChuongScript as restored rather than newly placed.
		Bottom.GetComponent<ChuongScript>().isAddNew = false;
		string[] listData = item.Split(new char[]{'#'});
		string[] pos = listData[1].Split(new char[]{':'});
		this.transform.position = new Vector3(float.Parse(pos[0]),float.Parse(pos[1]),float.Parse(pos[2]));
		this.num = int.Parse (listData [2]);
		this.TimePlant = double.Parse(listData[3]);
		// Only ever sets isHarv; a "0" leaves the existing value.
		if (listData [4] == "1") {
			isHarv = true;
		}
	}
	

	/// <summary>
	/// Confirms a purchase: charges the tree's price by ID, refreshes the bar and registers the
	/// object in ListCayLNScript.ListMay.
	/// </summary>
	public void setAdd()
	{
		isAdd=false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceTree[ID];
		barScript.mBar.updateValue();
		ListCayLNScript.ListMay.Add(this.gameObject);
	}

	//	//Button control
	void OnMouseDown ()
	{
		if (MainCameraScript.isClick) {
			//Add Tree anh Move Tree
			if (isAdd || MainCameraScript.isMove) {
				MainCameraScript.MoveItem = true;
				oldPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
				gameObject.transform.GetComponentInChildren<ChuongScript> ().setClick ();
			}
			//die - TAY DAO
			else if(isDie){
				MainCameraScript.isBoardTH=false;
				BoardTHScript.mBoardTH.gameObject.SetActive(true);
				BoardTHScript.mBoardTH.transform.localPosition=this.transform.localPosition+new Vector3(-0.7F,-0.2F,0F);
				//pha tree to
				if (ID != 1 && ID != 2) {
					BoardTHScript.mBoardTH.PhaCayTo (this.gameObject);
				} 
				//pha tree nho
				else 
				{
					BoardTHScript.mBoardTH.PhaCayNho(this.gameObject);
				}
				//==========
			}
			//Harv
			else if (isHarv) {
				//Harv ==//HAI
				if(3+MainCameraScript.Instance.SLK1<=MainCameraScript.Instance.NUMK1*50){
					AnimationThuHoachScript.mAniTH.setTH(this.transform.position,ThuHoachScript.ListThuHoach.CayLauNams[ID],3,0);
					KhoScript.mKho.CayLauNams[ID]+=3;
					MainCameraScript.Instance.SLK1+=3;
					KhoScript.mKho.CheckK1();
					AnimationThuHoachScript.mAniTH.setStar(this.transform.position,5);
					MainCameraScript.Instance.STAR+=15;
					barScript.mBar.updateValue();
					// Restarting TimePlant starts a new growth cycle from sprite 0.
					TimePlant = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds ;
					isHarv=false;
					num++;
				}else
				{
					ThongBaoScript.mThongBao.setRun("Granary is full!");
				}
			} 
			else {
				//wait
				TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText(this.transform.position,tCL);
			}
		}
	}

	void OnMouseUp(){
		if (isAdd || MainCameraScript.isMove) {
			//			//Check Pos in Camera HERE===================	
			float zk=this.transform.position.y/(MainCameraScript.MapHalfHeight);
			// Sets z to y / MapHalfHeight rather than adding it, e.g. y = 2 with MapHalfHeight = 4
			// gives z = 0.5.
			this.transform.position=this.transform.position+new Vector3(0F,0F,zk-this.transform.position.z);
			gameObject.transform.GetComponentInChildren<ChuongScript> ().CayLauNamUp ();
			
			
			MainCameraScript.MoveItem = false;
			isAdd=false;
		}
	}
	
	void OnMouseDrag(){
		// Camera pan limits shrink as the camera zooms out, e.g. MapHalfHeight 10 and size 5 give
		// tl_h = 5 and tl_w = 8.4.
		tl_w = (MainCameraScript.MapHalfHeight - Camera.main.orthographicSize)*1.68f;
		tl_h = MainCameraScript.MapHalfHeight - Camera.main.orthographicSize;
		if (isAdd || MainCameraScript.isMove) {
			newPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.localPosition+=newPos-oldPos;	
			oldPos=newPos;
			
			float height = Camera.main.orthographicSize;
			float width = height * Camera.main.aspect;
			// Only one branch of this else-if chain runs per frame, so horizontal edge scrolling
			// wins over vertical, and the camera moves 0.05 per frame then clamps to ±tl_w or
			// ±tl_h.
			if(this.transform.localPosition.x-widthkc < Camera.main.transform.localPosition.x - width)
			{
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x-0.05F,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.x < -tl_w)
				{
					Camera.main.transform.localPosition=new Vector3(-tl_w,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				}
			}
			else if (this.transform.localPosition.x+widthkc > Camera.main.transform.localPosition.x + width)
			{
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x+0.05F,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.x > tl_w)
				{
					Camera.main.transform.localPosition=new Vector3(tl_w,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				}
			}
			else if (this.transform.localPosition.y < Camera.main.transform.localPosition.y-height)
			{
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y-0.05F,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.y < -tl_h)
				{
					Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,-tl_h,Camera.main.transform.localPosition.z);
				}
			}
			else if(this.transform.localPosition.y+2*heightkc > Camera.main.transform.localPosition.y+height)
			{
				Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y+0.05F,Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.y >tl_h)
				{
					Camera.main.transform.localPosition=new Vector3(Camera.main.transform.localPosition.x,tl_h,Camera.main.transform.localPosition.z);
				}
			}
		}
	}
}
