/*
 * Runs one placed production machine: the player queues recipes, each recipe consumes stock from
 * KhoScript.mKho.ThuHoachs, runs for a fixed number of seconds and then leaves a batch that a
 * click collects. AddItem works only after Click has set isClick, and puts a recipe into idRun or
 * the first open idWait slot through Check, Check1, Check2 or Check3. Update compares the clock
 * with timeBg each frame and calls check when the running recipe is due, which promotes the queue.
 * Click collects finished batches into storage and opens BoardSXScript for this machine, and
 * AddItem, check and updateWait push the queue to that board. GetData and SetData turn the machine
 * state into a '#'-separated string and back.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class MayTronTAScript : MonoBehaviour {
	public GameObject image;
	/// <summary>
	/// item1 to item6 are shown when thuhoach[0] to thuhoach[5] is above zero, one icon per recipe
	/// id. Sub is instantiated at the machine each time a recipe is paid for, and is handed the
	/// amounts taken.
	/// </summary>
	public GameObject item1,item2,item3,item4,item5,item6,Sub;
	/// <summary>
	/// Bottom must carry a ChuongScript; its isAddNew flag blocks Click, and SetData clears it.
	/// </summary>
	public GameObject Bottom;
	private Animator mAni;
	/// <summary>
	/// isRun records that a Check method has started the run animation. This class only reads
	/// isFull, and uses it just to gate that start.
	/// </summary>
	[HideInInspector]
	public bool isFull=false,isRun=false;
	/// <summary>
	/// While isAdd is true Click does nothing; setAdd and SetData clear it.
	/// </summary>
	public bool isAdd=false;
	/// <summary>
	/// timeBg is the start of the running recipe in seconds since MainCameraScript.Jan1st1970. tCL
	/// is the seconds left, kept by Update and passed to the timer by Click.
	/// </summary>
	[HideInInspector]
	public double timeBg=0,tCL=0;
	/// <summary>
	/// Set by Click; AddItem ignores every request until it is true.
	/// </summary>
	[HideInInspector]
	public bool isClick=false;
	/// <summary>
	/// Duration in seconds of each recipe id, indexed by idRun; Update and check compare elapsed
	/// time against it.
	/// </summary>
	private int[] timesx= new int[]{300,600,1200,1800,3600,1800};
	/// <summary>
	/// Finished batches waiting for collection, one count per recipe id 0 to 5.
	/// </summary>
	[HideInInspector]
	public int[] thuhoach= new int[]{0,0,0,0,0,0};
	/// <summary>
	/// Stars granted per collected batch of each recipe id.
	/// </summary>
	private int[] star={2,2,2,3,3,3};
	/// <summary>
	/// Recipe id now running, or -1 when the machine is idle.
	/// </summary>
	[HideInInspector]
	public int  idRun=-1;
	/// <summary>
	/// Queue behind idRun: a value of 0 or more is a queued recipe, -1 an open slot and -2 a locked
	/// slot. AddItem stops at the first -2, so the starting value allows one queued recipe until
	/// updateWait opens more.
	/// </summary>
	[HideInInspector]
	public int[] idWait ={-1,-2,-2};
	public bool getClick(){
		return isClick;
	}
	public void setClick(bool c){
		isClick = c;
	}
	void Awake() {
		// Both arrays are rebuilt, so each instance starts with no batches and one open queue
		// slot, whatever values were serialized.
		thuhoach = new int[6];
		idWait = new int[]{-1,-2,-2};
	}
	// Use this for initialization
	void Start () {
		mAni = image.transform.GetComponent<Animator> ();
	}
	/// <summary>
	/// Restores state written by GetData. The '#' fields, in order, are idRun, the three idWait
	/// values split by ':', timeBg, the thuhoach counts split by ':', and the x:y:z position. A
	/// null or empty string leaves the Awake defaults in place.
	/// </summary>
	public void SetData(String t)
	{
		if (t != null && t != string.Empty)
		{
			isAdd = false;
			// A loaded machine is already placed, so both placement flags are cleared and Click
			// will respond.
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			String[] tt = t.Split ('#');
			idRun = int.Parse (tt [0]);
			if (idRun >= 0) {
				// The Animator is fetched here as well, so this call works even if Start has not
				// run yet.
				mAni = image.transform.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
			}
			String[] ss = tt [1].Split (':');
			idWait [0] = int.Parse (ss [0]);
			idWait [1] = int.Parse (ss [1]);
			idWait [2] = int.Parse (ss [2]);
			timeBg = double.Parse (tt [2]);
			ss=tt[3].Split(':');
			// Counts are copied in order; a string from GetData holds six.
			for (int i = 0; i < ss.Length; i++) {
				thuhoach[i] = int.Parse (ss [i]);
			}
			// Item icons are refreshed to match the loaded counts.
			setThuHoach ();
			ss=tt[4].Split(':');
			transform.position = new Vector3 (float.Parse (ss [0]), float.Parse (ss [1]), float.Parse (ss [2]));
		}
	}
	/// <summary>
	/// Builds the string SetData reads back. Example: idRun=2, idWait={4,-1,-2}, timeBg=1000, no
	/// batches and position (1,2,0) give "2#4:-1:-2#1000#0:0:0:0:0:0#1:2:0".
	/// </summary>
	public string GetData()
	{
		string s = string.Empty;
		s = s + idRun+"#";
		for (int i = 0; i < idWait.Length; i++) {
			s = s + idWait [i] + ":";
		}
		// Substring drops the trailing ':' left by the loop before the next '#' is added; the same
		// is done for the thuhoach list.
		s = s.Substring (0, s.Length - 1) + "#" + timeBg+"#";
		for (int i = 0; i < thuhoach.Length; i++) {
			s = s + thuhoach [i] + ":";
		}
		s = s.Substring (0, s.Length - 1);
		s= s+ "#" + transform.position.x+":"+transform.position.y+":"+transform.position.z;
		return s;
	}
	/// <summary>
	/// Shows itemN exactly when recipe N-1 has at least one uncollected batch; it is called after
	/// every change to thuhoach.
	/// </summary>
	void setThuHoach(){
		if (thuhoach [0] > 0) {
			item1.SetActive (true);
		} else {
			item1.SetActive (false);
		}
		if (thuhoach [1] > 0) {
			item2.SetActive (true);
		} else {
			item2.SetActive (false);
		}
		if (thuhoach [2] > 0) {
			item3.SetActive (true);
		} else {
			item3.SetActive (false);
		}
		if (thuhoach [3] > 0) {
			item4.SetActive (true);
		} else {
			item4.SetActive (false);
		}
		if (thuhoach [4] > 0) {
			item5.SetActive (true);
		} else {
			item5.SetActive (false);
		}
		if (thuhoach [5] > 0) {
			item6.SetActive (true);
		} else {
			item6.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
		// At most one recipe can finish per frame. After a long absence each overdue queued recipe
		// completes on a following frame, because check advances timeBg by the finished duration
		// rather than jumping to now.
		if (idRun >= 0) {
			// Example: idRun=0 (300 s) and timeBg=1000. At now=1250 nothing fires and tCL becomes
			// 50. At now=1310 check runs, and a queued recipe gets timeBg=min(1300,1310)=1300, so
			// 10 seconds of it have already passed.
			if((DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds-timeBg>=timesx [idRun]) {
				check();
			}
			// check may have left the machine idle, so idRun is tested again before it indexes
			// timesx.
			if (idRun >= 0)
				tCL=timesx [idRun]-((DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds-timeBg);
		} else {
			// When the machine is idle the timer is hidden, but only while the board shows this
			// machine, so another machine's timer is left alone.
			tCL=0;
			if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
				TimerScript.mTime.transform.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Opens queue slot pos by setting it to -1, so AddItem can fill it. The board is refreshed
	/// only while it is in production mode (type 1).
	/// </summary>
	public void updateWait(int pos){
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 1) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun ,idWait,0);
		}
	}
	/// <summary>
	/// setDefault and setBegin move the machine image and all six item icons between the "Default"
	/// and "background" sorting layers together.
	/// </summary>
	public void setDefault(){
		image.transform.GetComponent<Renderer>().sortingLayerName="Default";
		item1.transform.GetComponent<Renderer>().sortingLayerName="Default";
		item2.transform.GetComponent<Renderer>().sortingLayerName="Default";
		item3.transform.GetComponent<Renderer>().sortingLayerName="Default";
		item4.transform.GetComponent<Renderer>().sortingLayerName="Default";
		item5.transform.GetComponent<Renderer>().sortingLayerName="Default";
		item6.transform.GetComponent<Renderer>().sortingLayerName="Default";
	}
	public void setBegin(){
		image.transform.GetComponent<Renderer>().sortingLayerName="background";
		item1.transform.GetComponent<Renderer>().sortingLayerName="background";
		item2.transform.GetComponent<Renderer>().sortingLayerName="background";
		item3.transform.GetComponent<Renderer>().sortingLayerName="background";
		item4.transform.GetComponent<Renderer>().sortingLayerName="background";
		item5.transform.GetComponent<Renderer>().sortingLayerName="background";
		item6.transform.GetComponent<Renderer>().sortingLayerName="background";
	}
	/// <summary>
	/// Finishes the running recipe: counts one batch ready to collect, then shifts the wait queue
	/// forward by one. Example: idRun=2, idWait={4,1,-1} becomes idRun=4, idWait={1,-1,-1}, and
	/// recipe 4 is timed from when recipe 2 was due. A -2 slot is left in place, since only values of 0 or
	/// more are moved.
	/// </summary>
	public void check(){
		// Tutorial step: when a batch finishes, the arrow moves just above the machine.
		if (MainCameraScript.IsFirst &&MainCameraScript.HDShop) {
			ArrowScript.mArrow.SetPos (transform.position + new Vector3 (0, 0.74f, 0));
		}
		// One more batch of recipe idRun now waits for Click; each batch later yields three units.
		thuhoach [idRun]++;
		setThuHoach ();
		if (idWait [0] >= 0) {
			// The next job's timer starts when the finished job was due (now, if it was finished
			// early), not at the time it was queued, so queued jobs run back to back.
			timeBg = Math.Min (timeBg + timesx [idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			idRun = idWait [0];
			if (idWait [1] >= 0) {
				idWait [0] = idWait [1];
				if (idWait [2] >= 0) {
					idWait [1] = idWait [2];
					idWait [2] = -1;
				} else {
					idWait [1] = -1;
				}
			} else {
				idWait [0] = -1;
			}
		} else {
			// With nothing queued the machine goes idle and stops the run animation. Update then
			// zeroes tCL on the next frame.
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}
		// The production board is refreshed only while it is showing this machine (type 1).
		if (BoardSXScript.mBoardSXScript.type == 1 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 0);
		}
	}
	/// <summary>
	/// Fills the first free position in the order idRun, idWait[0], idWait[1], idWait[2]. A -2 met
	/// before any -1 ends the search with "The queue is full." Example: idRun=3 and
	/// idWait={5,-1,-2} calls Check2, which fills idWait[1]. When all three slots hold recipes no
	/// branch matches and no message is shown.
	/// </summary>
	public void AddItem(int id){
		if (isClick) {
			if (idRun == -1) {
				Check (id);
			} else if (idWait [0] == -2) {
				ThongBaoScript.mThongBao.setRun ("The queue is full.");
			} else if (idWait [0] == -1) {
				Check1 (id);
			} else if (idWait [1] == -2) {
				ThongBaoScript.mThongBao.setRun ("The queue is full.");
			} else if (idWait [1] == -1) {
				Check2 (id);
			} else if (idWait [2] == -2) {
				ThongBaoScript.mThongBao.setRun ("The queue is full.");
			} else if (idWait [2] == -1) {
				Check3 (id);
			}
			// The board is refreshed after every request, including refused ones.
			BoardSXScript.mBoardSXScript.SXQueue (idRun,idWait,0);
		}
	}
	/// <summary>
	/// Uses the same recipe table as Check, but stores the recipe in idWait[2]. timeBg is not
	/// touched, because check sets it when the recipe reaches idRun.
	/// </summary>
	public void Check3(int id){
		if ( id == 0 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idWait[2]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				// SLK1 drops by the total units taken, here 2 + 1.
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			} else if ( id == 1 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idWait[2]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 2 ){
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idWait[2]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (5, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				KhoScript.mKho.ThuHoachs [5]-=2;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 3 ){
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idWait[2]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				KhoScript.mKho.ThuHoachs [2]-=3;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=4;
				if (!isFull && !isRun) {
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 4 ){
			// Recipe 4 is the only one with three ingredients, so it spawns three Sub calls and
			// lowers SLK1 by 5.
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 1) {
				idWait[2]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 1,2);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [5]-=1;
				MainCameraScript.Instance.SLK1-=5;
				if (!isFull && !isRun) {
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 5 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs [5] >= 3) {
				idWait[2]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 3,2);
				KhoScript.mKho.ThuHoachs [5]-=3;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=4;
				if(!isFull && !isRun){
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		}
	}
	/// <summary>
	/// Same recipe table and costs as Check3, storing the recipe in idWait[1].
	/// </summary>
	public void Check2(int id){
		if ( id == 0 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idWait[1]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 1 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idWait[1]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 2 ){
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idWait[1]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (5, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);				KhoScript.mKho.ThuHoachs [5]-=2;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 3 ){
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idWait[1]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);				KhoScript.mKho.ThuHoachs [2]-=3;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=4;
				if (!isFull && !isRun) {
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 4 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 1) {
				idWait[1]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 1,2);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [5]-=1;
				MainCameraScript.Instance.SLK1-=5;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 5 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs [5] >= 3) {
				idWait[1]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 3,2);
				KhoScript.mKho.ThuHoachs [4]-=1;
				KhoScript.mKho.ThuHoachs [5]-=3;
				MainCameraScript.Instance.SLK1-=4;
				if (!isFull && !isRun) {
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		}
	}
	/// <summary>
	/// Same recipe table and costs as Check3, storing the recipe in idWait[0].
	/// </summary>
	public void Check1(int id){
		if ( id == 0 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idWait[0]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if (id == 1) {
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idWait[0]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 2 ){
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idWait[0]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (5, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				KhoScript.mKho.ThuHoachs [5]-=2;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=3;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 3 ){
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idWait[0]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				KhoScript.mKho.ThuHoachs [2]-=3;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 4 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 1) {
				idWait[0]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 1,2);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [5]-=1;
				MainCameraScript.Instance.SLK1-=5;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 5 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs [5] >= 3) {
				idWait[0]=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 3,2);
				KhoScript.mKho.ThuHoachs [4]-=1;
				KhoScript.mKho.ThuHoachs [5]-=3;
				MainCameraScript.Instance.SLK1-=4;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		}
	}
	/// <summary>
	/// Pays for recipe id and starts it at once. Each id needs fixed amounts of
	/// KhoScript.mKho.ThuHoachs; for example, id 0 takes 2 of index 0 and 1 of index 1. The stock
	/// is deducted, SLK1 is lowered by the total units taken, and Sub shows each deduction. If
	/// stock is short only a message is shown and idRun stays -1. An id outside 0 to 5 does
	/// nothing.
	/// </summary>
	public void Check(int id){
		if ( id == 0 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idRun=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				// The clock starts now only for the running position; queued recipes get their
				// start time from check.
				timeBg=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
				
				if (!isFull && !isRun) {
					// Only recipe 0 moves the tutorial arrow, to point at the next step.
					if (MainCameraScript.IsFirst && MainCameraScript.HDShop) {
						ArrowScript.mArrow.SetPos (transform.position + new Vector3 (-0.75f, -0.33f, 0));
					}
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 1 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [1] >= 1) {
				idRun=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (1, 1,1);
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [1]-=1;
				MainCameraScript.Instance.SLK1-=3;
				timeBg=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			}else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 2 ){
			if (KhoScript.mKho.ThuHoachs [5] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idRun=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (5, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				KhoScript.mKho.ThuHoachs [5]-=2;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=3;
				timeBg=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 3 ){
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.ThuHoachs [4] >= 1) {
				idRun=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				KhoScript.mKho.ThuHoachs [2]-=3;
				KhoScript.mKho.ThuHoachs [4]-=1;
				MainCameraScript.Instance.SLK1-=4;
				timeBg=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 4 ){
			if (KhoScript.mKho.ThuHoachs [0] >= 2 && KhoScript.mKho.ThuHoachs [4] >= 2 && KhoScript.mKho.ThuHoachs [5] >= 1) {
				idRun=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (0, 2,0);
				sub.GetComponent<SubScript> ().SubThuHoach (4, 2,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 1,2);
				KhoScript.mKho.ThuHoachs [0]-=2;
				KhoScript.mKho.ThuHoachs [4]-=2;
				KhoScript.mKho.ThuHoachs [5]-=1;
				MainCameraScript.Instance.SLK1-=5;
				timeBg=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		} else if ( id == 5 ){
			if (KhoScript.mKho.ThuHoachs [4] >= 1 && KhoScript.mKho.ThuHoachs [5] >= 3) {
				idRun=id;
				GameObject sub=Instantiate(Sub,transform.position,Quaternion.identity)as GameObject;
				sub.GetComponent<SubScript> ().SubThuHoach (4, 1,1);
				sub.GetComponent<SubScript> ().SubThuHoach (5, 3,2);
				KhoScript.mKho.ThuHoachs [4]-=1;
				KhoScript.mKho.ThuHoachs [5]-=3;
				MainCameraScript.Instance.SLK1-=4;
				timeBg=(DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun){
					mAni.SetBool ("isRun", true);
					isRun=true;
				}
			} else
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
		}
	}
	/// <summary>
	/// Completes placement of a new machine: charges PriceMayMoc[0] coins, refreshes the bar and
	/// registers the machine in ListMayThucAn.ListMay. It is not checked here whether COIN covers
	/// the price.
	/// </summary>
	public void setAdd()
	{
		isAdd= false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [0];
		barScript.mBar.updateValue ();
		ListMayThucAn.ListMay.Add (transform.gameObject);
	}
	int n;
	/// <summary>
	/// Works in three stages: tutorial arrow handling, collection of finished batches, then opening
	/// the production board on this machine. The last stage also enables AddItem.
	/// </summary>
	public void Click () {
		if (!isAdd && !Bottom.GetComponent<ChuongScript> ().isAddNew) {
			if (MainCameraScript.IsFirst) {
					if (MainCameraScript.HDShop) {
						// && binds tighter than ||, so the first click of the tutorial always
						// takes this branch. Later clicks take it only while the machine is idle
						// and holds no recipe 0 batch.
						if (n == 0 || idRun == -1 && thuhoach [0] == 0) {
							n++;
							ArrowScript.mArrow.SetPos (transform.position + new Vector3 (-1.4f, 1.66f, 0));
						} else if (thuhoach [0] > 0) {
							// Once a recipe 0 batch exists, the shop tutorial ends, the board
							// closes and the next tutorial stage is flagged.
							ArrowScript.mArrow.setPos (6);
							BoardSXScript.mBoardSXScript.gameObject.SetActive (false);
							MainCameraScript.HDShop = false;
							MainCameraScript.HDAni = true;
						}
					} else {
						BoardSXScript.mBoardSXScript.gameObject.SetActive (false);
					}
				
			}
			// Each recipe is checked on its own against storage capacity NUMK2*50. Example:
			// thuhoach[2]=2, SLK2=40 and NUMK2=1 gives 6+40=46 ≤ 50, so 6 units and star[2]*2=4
			// stars are granted. Recipes that do not fit keep their batches for a later click.
			for (int i = 0; i < thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					if (thuhoach [i] * 3 + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50) {
						AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.ThucAnSprites [i], thuhoach [i] * 3, 1);
						KhoScript.mKho.ThucAns [i] += thuhoach [i] * 3;
						MainCameraScript.Instance.SLK2 += thuhoach [i] * 3;
						KhoScript.mKho.CheckK2 ();
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star [i] * thuhoach [i]);
						MainCameraScript.Instance.STAR += star [i] * thuhoach [i];
						barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();	
					} else {
						// The batches are kept and only the message is shown; the board still
						// opens below.
						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}
				}
			}
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			BoardSXScript.mBoardSXScript.SXThucAn ();
			// type and objMayMoc are set before the queue is drawn. Update and check test both to
			// decide whether this machine owns the board and timer.
			BoardSXScript.mBoardSXScript.type = 1;
			BoardSXScript.mBoardSXScript.objMayMoc = transform.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun,idWait,0);
			FastFinishScript.mFinish.setObj (transform.gameObject,0);
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3 (5, -1.5f, -1);
			// Only now does AddItem accept recipes for this machine.
			isClick = true;
			TimerScript.mTime.transform.gameObject.SetActive (true);
			// The timer is placed just below the machine and starts from the tCL computed by the
			// last Update.
			TimerScript.mTime.setText (transform.position + new Vector3 (-0.35f, -0.4f, 0f), tCL);
		}
	}
	/// <summary>
	/// Clicks are ignored while MainCameraScript.isMove is set.
	/// </summary>
	void OnMouseDown(){
		if (!MainCameraScript.isMove) {
			Click ();
		}
	}
}
