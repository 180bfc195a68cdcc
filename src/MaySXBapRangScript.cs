/*
 * Runs one production machine that makes one of two products over a fixed time, with a queue of up
 * to three waiting orders. A click first collects finished goods into storage if capacity allows,
 * then opens the shared production board for this machine. AddItem then places an order in the
 * first free step: the running slot, or the first open queue slot. Ordering charges resources
 * right away. Update compares elapsed wall-clock seconds against the running product's duration
 * and calls check() to finish it and pull the queue forward. GetData and SetData save and restore
 * the machine state as one '#'-separated string.
 */
using UnityEngine;

public class MaySXBapRangScript : MonoBehaviour
{
	public GameObject image, item1, item2,Sub,Bottom;
	
	private Animator mAni;
	
	/// <summary>
	/// Production time in seconds for each product id. idRun is used as the index, so ids must be 0
	/// or 1.
	/// </summary>
	private int[] timesx = { 1800, 3600};
	/// <summary>
	/// Finished units waiting to be collected, one count per product id. setThuHoach shows item1 or
	/// item2 when the matching count is above zero.
	/// </summary>
	[HideInInspector]
	public int[] thuhoach = new int[2];
	/// <summary>
	/// Stars given per collected unit, by product id. For example, collecting 2 units of id 1 gives
	/// 2 * 2 = 4 stars.
	/// </summary>
	private int[] star = { 1,2};
	private bool isClick,isFull;
	public int idRun = -1;
	/// <summary>
	/// Three queue slots after the running product. Each holds a product id (0 or more), -1 for an
	/// open slot, or -2 for a locked slot.
	/// </summary>
	[HideInInspector]
	public int[] idWait = {-1,-2,-2};
	[HideInInspector]
	public bool isRun;
	public bool isAdd;
	/// <summary>
	/// Start of the running product, in seconds since MainCameraScript.Jan1st1970.
	/// </summary>
	[HideInInspector]
	public double timeBg;
	/// <summary>
	/// Seconds left on the running product. Update sets it and Click passes it to the timer
	/// display; it is 0 when idle.
	/// </summary>
	[HideInInspector]
	public double tCL;

	public bool getClick(){
		return isClick;
	}
	public void setClick(bool c){
		isClick = c;
	}

	// Use this for initialization
	void Awake ()
	{
		// Items stay hidden until setThuHoach sees a count above zero, and the animator starts
		// from the serialized isRun.
		mAni = image.transform.GetComponent<Animator> ();
		item1.SetActive (false);
		item2.SetActive (false);
		mAni.SetBool ("isRun", isRun);
	}

	/// <summary>
	/// Restores state from the GetData format, for example "0#1:-1:-2#500#2:0#1.5:2:0". Counts and
	/// queue are reset first, so a null or empty string leaves an empty queue and zero counts while
	/// idRun keeps its value. A non-empty string needs all five fields or the parsing throws.
	/// </summary>
	public void SetData (string t)
	{
		thuhoach = new int[2];
		idWait = new int[]{ -1, -2, -2 };
		if (t != null && t != string.Empty) {
			isAdd = false;
			Bottom.GetComponent <ChuongScript>().isAddNew = false;
			string[] arrStrings = t.Split ('#');
			idRun = int.Parse (arrStrings [0]);
			if (idRun >= 0) {
				// Looks up the animator here instead of relying on the one cached in Awake.
				mAni = image.transform.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
			}
			string[] tArr = arrStrings [1].Split (':');
			idWait [0] = int.Parse (tArr [0]);
			idWait [1] = int.Parse (tArr [1]);
			idWait [2] = int.Parse (tArr [2]);
			timeBg = double.Parse (arrStrings[2]);
			tArr = arrStrings [3].Split (':');
			// One count per ':' field; more than two fields would run past the two-element array.
			for (int i = 0; i < tArr.Length; i++) {
				thuhoach [i] = int.Parse (tArr [i]);
			}
			setThuHoach ();
			tArr = arrStrings [4].Split (':');
			transform.position = new Vector3 (float.Parse (tArr [0]), float.Parse (tArr [1]), float.Parse (tArr [2]));
		}

	}

	/// <summary>
	/// Builds "idRun#w0:w1:w2#timeBg#h0:h1#x:y:z". Each Substring drops the trailing ':' added by
	/// the loops before it.
	/// </summary>
	public string GetData ()
	{
		string s = string.Empty;
		s += idRun + "#";
		for (int i = 0; i < idWait.Length; i++) {
			s += idWait [i] + ":";
		}
		s = s.Substring (0, s.Length - 1) + "#" + timeBg + "#";
		for (int i = 0; i < thuhoach.Length; i++) {
			s += thuhoach [i] + ":";
		}
		s = s.Substring (0, s.Length - 1);
		s += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
		return s;
	}

	// Update is called once per frame
	void Update ()
	{
		if (idRun >= 0) {
			// Example: product 0 started at 1000 with duration 1800, so once now reaches 2800 or
			// later, check() finishes it.
			if ((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx [idRun]) {
				check ();
			}

			// check() may have set idRun to -1 with an empty queue, so this second test keeps
			// timesx from being indexed with -1.
			if (idRun >= 0)
				tCL = timesx [idRun] - ((System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
		} else {
			tCL = 0;
			// The timer is hidden only when the board is currently showing this machine.
			if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
				TimerScript.mTime.transform.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// setDefault and setBegin move the machine's three renderers between the "Default" and
	/// "background" sorting layers.
	/// </summary>
	public void setDefault(){
		image.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
		item1.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
		item2.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
	}

	public void setBegin(){
		image.transform.GetComponent<Renderer> ().sortingLayerName = "background";
		item1.transform.GetComponent<Renderer> ().sortingLayerName = "background";
		item2.transform.GetComponent<Renderer> ().sortingLayerName = "background";
	}

	/// <summary>
	/// Completes the running product and pulls the next queued id forward. The slot it frees
	/// becomes -1 (open); a locked slot (-2) stays locked.
	/// </summary>
	public void check ()
	{
		thuhoach [idRun]++;
		setThuHoach ();
		if (idWait [0] >= 0) {
			// The next product's timer starts at the previous deadline (now, if it was finished
			// early), so time past that deadline is carried over.
			timeBg = System.Math.Min (timeBg + timesx [idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			// The queue shifts left one slot. Only a slot that held an id becomes -1, so a -2
			// behind it stays in place.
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
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}
		// The board is refreshed only while it is showing this machine (type 6).
		if (BoardSXScript.mBoardSXScript.type == 6 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 5);
		}
	}

	/// <summary>
	/// Opens queue slot pos by setting it to -1. The board is refreshed whenever it is showing type
	/// 6, without checking which machine it shows.
	/// </summary>
	public void updateWait(int pos){
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 6) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 5);
		}
	}
	/// <summary>
	/// Check3, Check2 and Check1 differ only in which queue slot gets the id. Id 0 costs 2 of
	/// ThuHoachs[1]; id 1 costs 3 of ThuHoachs[2] plus 2 of Bos[1]. The SLK1/SLK2 totals drop by
	/// the same amounts. A Sub object spawned at the machine receives the matching amounts. When
	/// stock is short, only a message is shown and nothing changes.
	/// </summary>
	public void Check3 (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idWait [2] = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (1, 2,0);

				KhoScript.mKho.ThuHoachs [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idWait [2] = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				a.GetComponent<SubScript> ().SubSPBo (1, 2);

				a.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);

				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}
	public void Check2 (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idWait [1] = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (1, 2,0);

				KhoScript.mKho.ThuHoachs [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idWait [1] = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				a.GetComponent<SubScript> ().SubSPBo (1, 2);

				a.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);

				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}
	public void Check1 (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idWait [0] = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (1, 2,0);

				KhoScript.mKho.ThuHoachs [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idWait [0] = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				a.GetComponent<SubScript> ().SubSPBo (1, 2);

				a.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);

				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same charging as the queue versions, but fills the running slot and starts its clock at the
	/// current time.
	/// </summary>
	public void Check (int id)
	{
		switch (id) {
		case 0:
			if (KhoScript.mKho.ThuHoachs [1] >= 2) {
				idRun = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (1, 2,0);

				KhoScript.mKho.ThuHoachs [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 2;


				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs [2] >= 3 && KhoScript.mKho.Bos [1] >= 2) {
				idRun = id;

				GameObject a = Instantiate (Sub, this.transform.position, Quaternion.identity) as GameObject;
				a.GetComponent<SubScript> ().SubThuHoach (2, 3,0);
				a.GetComponent<SubScript> ().SubSPBo (1, 2);

				a.GetComponent<SubScript> ().SubSPGiaSuc (0, 1, 2);

				KhoScript.mKho.ThuHoachs [2] -= 3;
				KhoScript.mKho.Bos [1] -= 2;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2 -= 2;
				timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		}
	}

	private void setThuHoach ()
	{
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
	}

	/// <summary>
	/// Only acts after Click has set isClick. The slots are tried in order: running slot, then
	/// queue slots 0, 1 and 2. The first open slot is filled, and a locked (-2) slot reached first
	/// stops the search with the queue-full message. The board is refreshed in every case,
	/// including refusals.
	/// </summary>
	public void AddItem (int id)
	{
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
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 5);
		}
	}

	/// <summary>
	/// Charges the machine's price at index 5 of PriceMayMoc, refreshes the bar, and registers this
	/// object in ListMayBapRang.ListMay.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [5];
		barScript.mBar.updateValue ();
		ListMayBapRang.ListMay.Add (transform.gameObject);
	}
	void OnMouseDown ()
	{
		// Ignores a mouse-down while MainCameraScript.isMove is set.
		if (!MainCameraScript.isMove) {
			Click ();
		}
	}

	public void Click ()
	{
		// Nothing happens while isAdd is true.
		if (!isAdd) {
			for (int i = 0; i < thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					// Each product's count is collected only if it fits the storage limit of NUMK2
					// * 50. Example: NUMK2 = 2 and SLK2 = 98 refuses a count of 3 (101 > 100) and
					// keeps those units. The other product is still tried.
					if (thuhoach [i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50) {
						AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.BapRangSprites [i], thuhoach [i]*3, 1);
						KhoScript.mKho.BapRangs [i] += thuhoach [i];
						MainCameraScript.Instance.SLK2 += thuhoach [i];
						KhoScript.mKho.CheckK2 ();
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star [i] * thuhoach [i]);
						MainCameraScript.Instance.STAR += star [i] * thuhoach [i];
						barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();
					} else {
						ThongBaoScript.mThongBao.setRun ("Storage is full!"); //goi them thong bao: Kho da day!
					}
				}
			}
			MainCameraScript.isBoardSX = false; //bien mang tinh cua MainCameraSript, mang gia tri false
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive (true); //obj bang SX dc hien thi
			// type 6 and objMayMoc identify this machine to the board; check() and Update test
			// these values before touching the board or timer.
			BoardSXScript.mBoardSXScript.type = 6;
			BoardSXScript.mBoardSXScript.SXBapRang();
			BoardSXScript.mBoardSXScript.objMayMoc = transform.gameObject; //gan obj may moc dang click
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 5);
			FastFinishScript.mFinish.setObj (transform.gameObject, 5);
			BoardSXScript.mBoardSXScript.transform.localPosition = this.transform.localPosition + new Vector3 (5, -1.5f, 0); //bang SX xuat hien phia duoi sat may dang click
			// Enables AddItem for this machine and shows the timer with the remaining seconds.
			isClick = true;
			TimerScript.mTime.transform.gameObject.SetActive (true);
			TimerScript.mTime.setText(transform.position + new Vector3 (-0.35f, -0.4f, 0),tCL);
		}
	}
}
