/*
 * Runs one production machine that turns units of KhoScript.mKho.SPGiaSucs[1] into three product
 * types on a timer, with one job running and up to three queued. A click (OnMouseDown, then Click)
 * collects finished products into storage, awards stars and opens the shared BoardSXScript board
 * for this machine. AddItem acts only after that click has set isClick; it charges the input and
 * fills idRun or the first free idWait slot. Each frame Update compares the seconds since
 * MainCameraScript.Jan1st1970 with timeBg and calls check once the job's timesx duration has
 * passed; check counts the product and promotes the next queued job. GetData and SetData save and
 * restore this state as one '#'-separated string.
 */
using UnityEngine;
using System;

public class MaySXBoScript : MonoBehaviour {

	/// <summary>
	/// image carries the Animator whose "isRun" flag shows the machine working, item1 to item3 are
	/// icons for uncollected products of types 0 to 2, Sub is the prefab spawned when input is
	/// charged, and Bottom must carry a ChuongScript.
	/// </summary>
	public GameObject image, item1, item2, item3, Sub, Bottom;
	Animator mAni;
	/// <summary>
	/// isFull is only read here: while it is true the Check methods never start the run animation.
	/// isRun is set when a Check method starts the animation and cleared when check leaves the
	/// machine idle.
	/// </summary>
	[HideInInspector]
	public bool isFull, isRun;
	public bool isAdd;
	/// <summary>
	/// Finished but uncollected units per product type, indexed by job id. SetData creates it with
	/// three entries, and setThuHoach reads all three.
	/// </summary>
	[HideInInspector]
	public int[] thuhoach;
	/// <summary>
	/// timeBg is the start of the running job in seconds since MainCameraScript.Jan1st1970. tCL is
	/// the number of seconds left, recomputed each frame and 0 while idle.
	/// </summary>
	[HideInInspector]
	public double timeBg, tCL;
	/// <summary>
	/// Set by Click; until then AddItem does nothing.
	/// </summary>
	[HideInInspector]
	public bool isClick;
	/// <summary>
	/// Job durations in seconds for ids 0, 1 and 2: 20, 30 and 60 minutes.
	/// </summary>
	int[] timesx = new int[] { 1200, 1800, 3600 };
	int[] star = new int[] { 1, 2, 3 };
	/// <summary>
	/// Id of the job in progress (0 to 2), or -1 when idle; it indexes timesx and thuhoach.
	/// </summary>
	[HideInInspector]
	public int idRun = -1;
	/// <summary>
	/// Queue slots in order: a value of 0 or more is a queued job id, -1 is an open slot, and -2 is
	/// a slot AddItem refuses with "The queue is full.". The default leaves one usable slot.
	/// </summary>
	[HideInInspector]
	public int[] idWait = new int[] { -1, -2, -2 };

	public bool getClick(){
		return isClick;
	}
	public void setClick(bool c){
		isClick = c;
	}

	/// <summary>
	/// Hides all icons until setThuHoach runs, and resets the queue so only its first slot is open.
	/// </summary>
	void Awake () {
		mAni = image.transform.GetComponent<Animator> ();
		item1.SetActive (false);
		item2.SetActive (false);
		item3.SetActive (false);
		idWait = new int[]{ -1, -2, -2};
	}
	/// <summary>
	/// Reads the format GetData writes, "idRun#w0:w1:w2#timeBg#t0:t1:t2#x:y:z". On null or empty
	/// input only the queue reset and the zeroed counts apply, so the icons and position are left
	/// untouched. Loaded machines get isAdd false so that Click responds without setAdd being
	/// called.
	/// </summary>
	public void SetData(string t){

		idWait = new int[]{ -1, -2, -2};
		thuhoach = new int[3];
		if (t != null && t != string.Empty) {



			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;

			string[] arrayS = t.Split('#');
			idRun = int.Parse (arrayS [0]); 

			if (idRun >=0) {
				mAni = image.transform.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
			}

			string[] arrayWait = arrayS[1].Split (':');
			idWait [0] = int.Parse (arrayWait [0]);
			idWait [1] = int.Parse (arrayWait [1]);
			idWait [2] = int.Parse (arrayWait [2]);

			timeBg = double.Parse (arrayS [2]);

			arrayWait = arrayS[3].Split (':');


			// Takes as many counts as the section holds; more than three would index past thuhoach
			// and throw.
			for (int i = 0; i < arrayWait.Length; i++) {
				thuhoach [i] = int.Parse (arrayWait [i]);
			}
			setThuHoach ();

			arrayWait = arrayS[4].Split (':');
			// Numbers are parsed with the current culture, the same format GetData produces
			// through string concatenation.
			transform.position = new Vector3 (float.Parse (arrayWait [0]), float.Parse (arrayWait [1]), float.Parse (arrayWait [2]));
		}
	}
	/// <summary>
	/// Example: idRun 1, idWait {2,-1,-2}, timeBg 1000, thuhoach {0,3,0} and position (1,2,0) give
	/// "1#2:-1:-2#1000#0:3:0#1:2:0".
	/// </summary>
	public string GetData(){
		string s = string.Empty;
		s += (idRun + "#");
		for (int i = 0; i < idWait.Length; i++) {
			s += (idWait [i] + ":");
		}

		// Drops the ':' left after the last queue slot before the next '#'.
		s = s.Substring (0, s.Length-1) + "#";
		s += (timeBg + "#");

		for (int i = 0; i < thuhoach.Length; i++) {
			s += (thuhoach [i] + ":");
		}
		s = s.Substring (0, s.Length-1);
		s += ("#" + transform.position.x + ":" + transform.position.y + ":"+ transform.position.z);
		return s;
	}
	
	// Update is called once per frame
	void Update () {
		// Example: idRun 0, timeBg 1000 and now 2300 give 1300 elapsed seconds, which is at least
		// 1200, so check runs. If it promotes job 1, timeBg becomes min(2200, 2300) = 2200 and tCL
		// = 1800 - 100 = 1700. Only one job completes per frame, so a long absence is caught up
		// over the following frames.
		if (idRun >= 0) {
			if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx [idRun]) {
				check ();
			}
			// Tested again because check may have set idRun to -1, and timesx[-1] would throw.
			if (idRun >= 0)
				tCL = timesx [idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
		} else {
			tCL = 0;
			if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
				TimerScript.mTime.transform.gameObject.SetActive (false);
		}

	}
	/// <summary>
	/// Moves the image and the three icons to the "Default" sorting layer; setBegin puts them back
	/// on "background".
	/// </summary>
	public void setDefault(){
		image.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
	}
	public void setBegin(){
		image.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
	}
	/// <summary>
	/// Credits one unit of the finished type and shifts the queue forward one slot. A slot takes
	/// the value behind it only if that value is 0 or more; otherwise it becomes -1, so -2 slots
	/// stay in place. Example: {1,0,-1} gives idRun 1 and {0,-1,-1}, and {2,-2,-2} gives idRun 2
	/// and {-1,-2,-2}.
	/// </summary>
	public void check(){
		thuhoach[idRun]++;
		setThuHoach ();
		if (idWait [0] >= 0) {
			// The promoted job is timed from when the previous job was due (now, if it was finished
			// early).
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
			// With nothing waiting the machine goes idle, and Update then hides the shared timer
			// while the board is open for it.
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}
		// The production board is refreshed only while it is showing this machine.
		if (BoardSXScript.mBoardSXScript.type == 3 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 2);
		}
	}
	/// <summary>
	/// Empties slot pos (0 to 2) without moving later slots. The board refresh depends only on its
	/// type, not on which machine it shows.
	/// </summary>
	public void updateWait(int pos){
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 3) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 2);
		}
	}
	/// <summary>
	/// Shows each product icon while its count is above zero.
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
	}
	/// <summary>
	/// An idle machine starts the job at once. Otherwise the slots are walked in order: a -1 slot
	/// takes the job, a -2 slot ends the walk with the full-queue message, and a filled slot passes
	/// on to the next.
	/// </summary>
	public void AddItem(int id){
		if (isClick) {
			if (idRun == -1) {
				Check (id);
			} else {
				if (idWait [0] == -2) {
					ThongBaoScript.mThongBao.setRun ("The queue is full.");
				} else {
					if (idWait [0] == -1) {
						Check1 (id);
					} else {
						if (idWait [1] == -2) {
							ThongBaoScript.mThongBao.setRun ("The queue is full.");
						} else {
							if (idWait [1] == -1) {
								Check2 (id);
							} else {
								if (idWait [2] == -2) {
									ThongBaoScript.mThongBao.setRun ("The queue is full.");
								} else {
									// When the third slot already holds a job, nothing is added
									// and no message appears.
									if (idWait [2] == -1) {
										Check3 (id);
									}
								}
							}
						}
					}
				}

			}
			// Refreshes the board whether or not a job was added.
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 2);
		}
	}
	/// <summary>
	/// Queues job id into the third slot. Ids 0, 1 and 2 cost 1, 2 and 3 units of SPGiaSucs[1], and
	/// SLK2 drops by the same amount. Any other id changes nothing and shows no message.
	/// </summary>
	public void Check3(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.SPGiaSucs [1] >= 1) {
				idWait [2] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 1, 0);
				KhoScript.mKho.SPGiaSucs [1]-=1;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [1] >= 2) {
				idWait [2] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 2, 0);
				KhoScript.mKho.SPGiaSucs [1]-=2;
				MainCameraScript.Instance.SLK2 -= 2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [1] >= 3) {
				idWait [2] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 3, 0);
				KhoScript.mKho.SPGiaSucs [1]-=3;
				MainCameraScript.Instance.SLK2-=3;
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
	/// Same costs and checks as Check3, writing the second slot.
	/// </summary>
	public void Check2(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.SPGiaSucs [1] >= 1) {
				idWait [1] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 1, 0);
				KhoScript.mKho.SPGiaSucs [1]-=1;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [1] >= 2) {
				idWait [1] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 2, 0);
				KhoScript.mKho.SPGiaSucs [1]-=2;
				MainCameraScript.Instance.SLK2-=2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [1] >= 3) {
				idWait [1] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 3, 0);
				KhoScript.mKho.SPGiaSucs [1]-=3;
				MainCameraScript.Instance.SLK2-=3;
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
	/// Same costs and checks as Check3, writing the first slot.
	/// </summary>
	public void Check1(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.SPGiaSucs [1] >= 1) {
				idWait [0] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 1, 0);
				KhoScript.mKho.SPGiaSucs [1]-=1;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [1] >= 2) {
				idWait [0] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 2, 0);
				KhoScript.mKho.SPGiaSucs [1]-=2;
				MainCameraScript.Instance.SLK2-=2;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [1] >= 3) {
				idWait [0] = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 3, 0);
				KhoScript.mKho.SPGiaSucs [1]-=3;
				MainCameraScript.Instance.SLK2-=3;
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
	/// Same costs as Check3, but it starts the job right away: it sets idRun and sets timeBg to
	/// now, so Update times the job from this moment.
	/// </summary>
	public void Check(int id){
		switch (id) {
		case 0:
			if (KhoScript.mKho.SPGiaSucs [1] >= 1) {
				idRun = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 1, 0);
				KhoScript.mKho.SPGiaSucs [1]-=1;
				MainCameraScript.Instance.SLK2--;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [1] >= 2) {
				idRun = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 2, 0);
				KhoScript.mKho.SPGiaSucs [1]-=2;
				MainCameraScript.Instance.SLK2 -= 2;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun) {
					mAni.SetBool ("isRun", true);
					isRun = true;
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [1] >= 3) {
				idRun = id;
				GameObject mS = (GameObject)Instantiate (Sub, transform.position, Quaternion.identity);
				mS.GetComponent<SubScript> ().SubSPGiaSuc (1, 3, 0);
				KhoScript.mKho.SPGiaSucs [1]-=3;
				MainCameraScript.Instance.SLK2-=3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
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
	/// Pays PriceMayMoc[2] coins, refreshes the bar and registers the machine in ListMayBo.ListMay.
	/// Clearing isAdd lets Click respond.
	/// </summary>
	public void setAdd(){
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [2];
		barScript.mBar.updateValue ();
		ListMayBo.ListMay.Add (gameObject);
	}
	/// <summary>
	/// Each type is collected whole or not at all. Counts that do not fit in storage stay on the
	/// machine behind a "Storage is full!" message, and the board opens either way.
	/// </summary>
	public void Click(){
		if (!isAdd) {
			for (int i = 0; i < thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					// Capacity is NUMK2 * 50. Example: with NUMK2 2, SLK2 95 and 4 waiting units,
					// 99 <= 100, so all 4 are collected for 12 stars if the type is 2.
					if (thuhoach [i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50) {

						AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.BoSprites[i], thuhoach[i] * 3, 1);

						KhoScript.mKho.Bos [i] += thuhoach [i];

						MainCameraScript.Instance.SLK2 += thuhoach [i];

						KhoScript.mKho.CheckK2 ();
						// Stars are earned per unit collected, by product type (1, 2 or 3).
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star[i] * thuhoach[i]);
						MainCameraScript.Instance.STAR += star [i] * thuhoach [i];
						barScript.mBar.updateValue ();

						thuhoach [i] = 0;
						setThuHoach ();
					} else {

						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}

				}
			}
			// check and Update compare type and objMayMoc with this machine to decide whether to
			// refresh the queue view or hide the timer.
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = 3;
			BoardSXScript.mBoardSXScript.SXBo ();
			BoardSXScript.mBoardSXScript.objMayMoc = transform.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 2);
			FastFinishScript.mFinish.setObj (transform.gameObject, 2);
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5, -1.5f, 0);
			isClick = true;
			TimerScript.mTime.transform.gameObject.SetActive (true);
			// Shows the tCL value from the last Update.
			TimerScript.mTime.setText (transform.position + new Vector3(-0.35f, -0.4f, 0), tCL);
		}


	}
	/// <summary>
	/// Unity calls this on a click over the object's collider; the click is ignored while
	/// MainCameraScript.isMove is set.
	/// </summary>
	void OnMouseDown() {     
		if (!MainCameraScript.isMove) {
			Click();
		}
	}
}
