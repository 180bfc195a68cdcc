/*
 * Runs one production machine that turns item 4 of SPGiaSucs into one of three products, with one
 * running job and up to three queued jobs. A click (Click) collects finished output into storage
 * and opens the shared production board. The board then calls AddItem, which charges the resource
 * and puts the recipe into the run slot or the first open queue slot. Each frame, Update compares
 * the UTC clock with timeBg and calls check when the running job's time has passed; check banks
 * one unit in thuhoach and shifts the queue. SetData and GetData read and write the whole state as
 * one '#'-separated string, so saving and loading must keep the same field order.
 */
using UnityEngine;
using System;

/// <summary>
/// image carries the Animator and the Renderer, and item1 to item3 are the ready markers for
/// recipes 0 to 2. setThuHoach shows or hides those markers.
/// </summary>
public class MaySXAoLenScript : MonoBehaviour {
	
	public GameObject image;
	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject Sub;
	public GameObject Bottom;
	
	private Animator mAni;
	
	[HideInInspector]
	public bool isFull = false;
	[HideInInspector]
	public bool isRun = false;
	[HideInInspector]
	public bool isAdd = true;
	[HideInInspector]
	public double timeBg = 0;

	[HideInInspector]
	public double tCL = 0;
	
	[HideInInspector]
	public bool isClick = false;
	
	/// <summary>
	/// Job durations in seconds, indexed by recipe id: 7200, 3600 and 1800.
	/// </summary>
	private int[] timesx = new int[] { 2 * 60 * 60,1 * 60 * 60,30 * 60};
	/// <summary>
	/// Finished units that have not been collected yet, one counter per recipe id.
	/// </summary>
	public int[] thuhoach = new int[3] { 0,0,0 };
	/// <summary>
	/// Stars given for each collected unit of a recipe.
	/// </summary>
	private int[] star = new int[] {4,3,3 };

	[HideInInspector]
	public int idRun = -1;
	[HideInInspector]
	public int[] idWait = new int[3] { -1,-2,-2};//-2 là chưa mua -1 là trống


	public bool getClick ()
	{
		return isClick;
	}
	
	public void setClick (bool c)
	{
		isClick = c;
	}
	/// <summary>
	/// Caches the Animator and hides all three ready markers until the counts are known.
	/// </summary>
	void Awake ()
	{
		mAni = image.transform.GetComponent<Animator> ();
		item1.SetActive (false);
		item2.SetActive (false);
		item3.SetActive (false);
	}
	
	
	
	/// <summary>
	/// Restores the state from the string GetData writes: idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z. The
	/// counters and queue are reset first. A null or empty string therefore leaves an idle machine
	/// with one open slot, two locked slots and isAdd unchanged.
	/// </summary>
	public void SetData (string t)
	{
		thuhoach = new int[3];
		idWait = new int[3] { -1, -2, -2};//-2 là chưa mua -1 là trống
		if (t != null && t != string.Empty) {
			
			// Loaded data means the machine is already placed, so both this script and the Bottom
			// pen script leave add mode.
			isAdd = false;
			Bottom.GetComponent<ChuongScript> ().isAddNew = false;
			string[] d = t.Split ('#');
			idRun = int.Parse (d [0]);
			if (idRun >= 0) {
				mAni = image.transform.GetComponent<Animator> ();
				mAni.SetBool ("isRun", true);
			}
			
			string[] c = d [1].Split (':');
			idWait [0] = int.Parse (c [0]);
			idWait [1] = int.Parse (c [1]);
			idWait [2] = int.Parse (c [2]);
			
			// The saved start time is kept as it was. Update then finishes, on the following
			// frames, any jobs whose time ran out while the game was closed.
			timeBg = double.Parse (d [2]);
			
			c = d [3].Split (':');
			for (int i = 0; i < c.Length; i++) {
				thuhoach [i] = int.Parse (c [i]);
			}
			setThuHoach ();
			//truyền vị trí
			c = d [4].Split (':');
			transform.position = new Vector3 (float.Parse (c [0]), float.Parse (c [1]), float.Parse (c [2]));
			
		}
	}

	/// <summary>
	/// Example: idRun 1, idWait {0,-1,-2}, timeBg 1000, thuhoach {2,0,0} and position (1,2,0) give
	/// "1#0:-1:-2#1000#2:0:0#1:2:0".
	/// </summary>
	public string GetData ()
	{
		string data = string.Empty;
		data += idRun + "#";
		for (int i = 0; i < idWait.Length; i++) {
			data += idWait [i] + ":";
		}
		// Substring removes the trailing ':' left by the loop before the next field is appended;
		// the same is done after the counters.
		data = data.Substring (0, data.Length - 1) + "#" + timeBg + "#";
		for (int i = 0; i < thuhoach.Length; i++) {
			data += thuhoach [i] + ":";
		}
		data = data.Substring (0, data.Length - 1) + "#" + this.transform.position.x + ":" + this.transform.position.y + ":" + this.transform.position.z;
		return data;
	}
	
	/// <summary>
	/// The countdown tCL is recomputed every frame; when idle the shared timer display is hidden
	/// if the board is open for this machine.
	/// </summary>
	void Update ()
	{
		if (idRun >= 0) {
			// At most one job finishes per frame. Example: timeBg 0, recipe 2 running (1800 s),
			// recipe 2 queued and the clock at 4000. check moves the start to 1800, and on the
			// next frame the 2200 s elapsed also completes the queued job.
			if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx [idRun]) {
				check ();
			}
			// Checked again because check may just have set idRun to -1 when the queue was empty.
			if (idRun >= 0) {
				// Example: recipe 2 started 600 s ago gives 1800 - 600 = 1200 seconds left.
				tCL = timesx [idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
			}
		}  else {
			tCL =0;
			if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
				TimerScript.mTime.gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// Puts the machine sprite and all three markers on the Default sorting layer; setBegin moves
	/// the same four renderers to the background layer.
	/// </summary>
	public void setDefault ()
	{
		image.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
		item1.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
		item2.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
		item3.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
	}
	
	public void setBegin ()
	{
		image.transform.GetComponent<Renderer> ().sortingLayerName = "background";
		item1.transform.GetComponent<Renderer> ().sortingLayerName = "background";
		item2.transform.GetComponent<Renderer> ().sortingLayerName = "background";
		item3.transform.GetComponent<Renderer> ().sortingLayerName = "background";
	}
	
	/// <summary>
	/// Called from Update when the running job's time is up. It banks one unit of the current
	/// recipe and refreshes the markers before idRun is replaced below.
	/// </summary>
	public void check ()
	{
		thuhoach [idRun]++;
		setThuHoach ();
		// The queue shifts forward one place: slot 0 starts running from the time the finished job
		// was due (now, if it was finished early), slot 1 moves to 0, slot 2 to 1, and the last
		// filled slot becomes open (-1), never locked (-2).
		if (idWait [0] >= 0) {
			// dann chay  id
			timeBg = Math.Min (timeBg + timesx [idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			// Example for the start time set above: a 1800 s job that began at 0 and is noticed at
			// 4000 gives the next job a start of 1800, not 4000.
			idRun = idWait [0];
			if (idWait [1] >= 0) {
				//dau tien lên thì dau thứ 2 lên 
				idWait [0] = idWait [1];
				//còn cái thứ 3 thì sao
				if (idWait [2] >= 0) {
					//thì nó từ từ lên xong thì ket thúc
					idWait [1] = idWait [2];
					idWait [2] = -1;
				} else {
					idWait [1] = -1;
				}
			} else {
				idWait [0] = -1;
			}
		} else {
			// Nothing is queued, so the machine goes idle and its animation stops.
			idRun = -1;
			isRun = false;
			mAni.SetBool ("isRun", false);
		}
		//kiểm tra tab nằm ngoài
		if (BoardSXScript.mBoardSXScript.type == 7 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 6);
		}
	}
	
	/// <summary>
	/// Empties queue slot pos to -1 without moving the later slots forward, then redraws the board
	/// whenever it is on type 7.
	/// </summary>
	public void updateWait (int pos)
	{
		idWait [pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 7) {
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 6);
		}
	}
	
	/// <summary>
	/// Shows each recipe's marker only while its uncollected count is above zero.
	/// </summary>
	void setThuHoach ()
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
		
		if (thuhoach [2] > 0) {
			item3.SetActive (true);
		} else {
			item3.SetActive (false);
		}
	}
	
	/// <summary>
	/// Board entry point, active only after Click has opened this machine. An idle machine runs the
	/// recipe at once; otherwise the recipe goes into the first queue slot. A locked slot (-2)
	/// reached before any open one reports a full queue. If all three slots hold jobs, nothing is
	/// added and no message appears. The board queue is redrawn in every case.
	/// </summary>
	public void AddItem (int id)
	{
		if (isClick) {
			if (idRun == -1) {
				Check (id);
			} else {
				if (idWait [0] == -2) {
					ThongBaoScript.mThongBao.setRun ("The queue is full.");
				} else if (idWait [0] == -1) {
					Check1 (id);
				} else {
					if (idWait [1] == -2) {
						ThongBaoScript.mThongBao.setRun ("The queue is full.");
					} else if (idWait [1] == -1) {
						Check2 (id);
					} else {
						if (idWait [2] == -2) {
							ThongBaoScript.mThongBao.setRun ("The queue is full.");
						} else if (idWait [2] == -1) {
							Check3 (id);
						}
					}
				}
			}
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 6);
		}
	}
	
	/// <summary>
	/// Queues the recipe in the third slot if item 4 in storage covers its cost: recipe 0 costs 3,
	/// recipe 1 costs 2 and recipe 2 costs 1. The cost comes off both the item count and the SLK2
	/// storage total, and a Sub effect shows the deduction. Without enough stock only a message
	/// appears, and unknown ids change nothing.
	/// </summary>
	public void Check3 (int id)
	{
		switch (id) {
		case 0:
			//check kho
			if (KhoScript.mKho.SPGiaSucs [4] >= 3) {
				idWait [2] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 3, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [4] >= 2) {
				idWait [2] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 2, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [4] >= 1) {
				idWait [2] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 1, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Same costs and checks as Check3, but fills idWait[1].
	/// </summary>
	public void Check2 (int id)
	{
		switch (id) {
		case 0:
			//check kho
			if (KhoScript.mKho.SPGiaSucs [4] >= 3) {
				idWait [1] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 3, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [4] >= 2) {
				idWait [1] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 2, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [4] >= 1) {
				idWait [1] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 1, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Same costs and checks as Check3, but fills idWait[0].
	/// </summary>
	public void Check1 (int id)
	{
		switch (id) {
		case 0:
			//check kho
			if (KhoScript.mKho.SPGiaSucs [4] >= 3) {
				idWait [0] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 3, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [4] >= 2) {
				idWait [0] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 2, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [4] >= 1) {
				idWait [0] = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 1, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Same costs, but the job starts at once: idRun is set and timeBg gets the current Unix
	/// seconds, which Update counts from. Queued jobs get no timestamp here; check sets it when
	/// they move up.
	/// </summary>
	public void Check (int id)
	{
		switch (id) {
		case 0:
			//check kho
			if (KhoScript.mKho.SPGiaSucs [4] >= 3) {
				idRun = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 3, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 3;
				MainCameraScript.Instance.SLK2 -= 3;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.SPGiaSucs [4] >= 2) {
				idRun = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 2, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 2;
				MainCameraScript.Instance.SLK2 -= 2;
				
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			
			break;
		case 2:
			if (KhoScript.mKho.SPGiaSucs [4] >= 1) {
				idRun = id;
				//trừ tiền
				GameObject sub = Instantiate (Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript> ().SubSPGiaSuc (4, 1, 0);
				KhoScript.mKho.SPGiaSucs [4] -= 1;
				MainCameraScript.Instance.SLK2 -= 1;
				
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (isFull == false) {
					if (isRun == false) {
						mAni.SetBool ("isRun", true);
						isRun = true;
					}
				}
			} else {
				ThongBaoScript.mThongBao.setRun ("You don't have enough resource.");
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Completes the purchase. It leaves add mode, charges PriceMayMoc[6] coins, refreshes the bar
	/// and registers the machine in ListMay. 6 is the same machine-type number passed to SXQueue
	/// and FastFinishScript.
	/// </summary>
	public void setAdd ()
	{
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc [6];
		barScript.mBar.updateValue ();
		ListMayAoLenScript.ListMay.Add (this.gameObject);
	}
	
	/// <summary>
	/// Collects the finished products first, then opens the production board on this machine
	/// whether or not anything was collected.
	/// </summary>
	public void Click ()
	{
		if (isAdd == false) {
			for (int i = 0; i < thuhoach.Length; i++) {
				if (thuhoach [i] > 0) {
					// Each product is collected whole or not at all, and only if the storage total
					// stays within NUMK2 * 50. Example: SLK2 45, NUMK2 1, thuhoach {3,4,0}.
					// Product 0 fits (48, 12 stars). Product 1 would reach 52, so it stays and
					// "Storage is full!" appears.
					if (thuhoach [i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50) {
						AnimationThuHoachScript.mAniTH.setTH (transform.position, ThuHoachScript.ListThuHoach.AoLenSprites [i], thuhoach [i] * 3, 1);
						//set kho
						KhoScript.mKho.AoLens [i] += thuhoach [i];
						MainCameraScript.Instance.SLK2 += thuhoach [i];
						KhoScript.mKho.CheckK2 ();
						AnimationThuHoachScript.mAniTH.setStar (transform.position, star [i] * thuhoach [i]);
						MainCameraScript.Instance.STAR += star [i] * thuhoach [i];
						barScript.mBar.updateValue ();
						thuhoach [i] = 0;
						setThuHoach ();
					} else {
						ThongBaoScript.mThongBao.setRun ("Storage is full!");
					}
				}
			}
			
			
			
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			BoardSXScript.mBoardSXScript.type = 7;
			BoardSXScript.mBoardSXScript.SXAoLen ();
			// objMayMoc is what check and Update compare against to decide whether the open board
			// and the timer belong to this machine.
			BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue (idRun, idWait, 6);
			FastFinishScript.mFinish.setObj (this.gameObject, 6);
			BoardSXScript.mBoardSXScript.gameObject.SetActive (true);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3 (5f, -1.5f, 0);
			// Lets AddItem accept recipes picked on the board.
			isClick = true;
			TimerScript.mTime.gameObject.SetActive (true);
			// The timer shows the tCL from the last Update, placed just below and left of the
			// machine.
			TimerScript.mTime.setText (transform.position + new Vector3 (-0.35f, -0.4f, 0), tCL);
		}
	}
	
	/// <summary>
	/// Clicks are ignored while the camera is being moved (isMove).
	/// </summary>
	void OnMouseDown ()
	{
		if (MainCameraScript.isMove == false) {
			Click ();
		}
	}
}
