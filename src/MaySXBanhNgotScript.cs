/*
 * Runs a production machine that turns stored ingredients into one of three products, with one
 * order running and up to three waiting in a queue. AddItem sends a request to Check, Check1,
 * Check2 or Check3 according to the first open slot, and each of those takes the ingredients from
 * KhoScript.mKho. Update compares the Unix seconds elapsed since timeBg with the product's
 * duration and calls check() when an order is due; check() counts the output and moves the queue
 * forward. Click collects finished products into storage and opens the shared production board on
 * this machine. GetData and SetData save and restore the state as a '#'-separated string.
 */
using System;
using UnityEngine;

public class MaySXBanhNgotScript : MonoBehaviour
{
	public GameObject item1;

	public GameObject item2;

	public GameObject item3;

	public GameObject Sub;

	public GameObject Bottom;

	private Animator mAni;

	/// <summary>
	/// Production time in seconds for each product id. Product 0 takes 7200, product 1 takes 3600
	/// and product 2 takes 10800.
	/// </summary>
	private int[] timesx = new int[3] { 7200, 3600, 10800 };

	/// <summary>
	/// Stars earned for each unit of product i collected in Click.
	/// </summary>
	private int[] star = new int[3] { 1, 2, 3 };

	[HideInInspector]
	public bool isFull = false;

	[HideInInspector]
	public bool isRun = false;

	public bool isAdd = false;

	[HideInInspector]
	public int[] thuhoach;

	[HideInInspector]
	public int idRun = -1;

	[HideInInspector]
	public double timeBg = 0.0;

	[HideInInspector]
	public double tCL = 0.0;

	[HideInInspector]
	public int[] idWait;

	[HideInInspector]
	public bool isClick;

	public bool getClick()
	{
		return isClick;
	}

	public void setClick(bool c)
	{
		isClick = c;
	}

	private void Awake()
	{
		mAni = transform.GetComponent<Animator>();
		item1.SetActive(false);
		item2.SetActive(false);
		item3.SetActive(false);
	}

	/// <summary>
	/// Expects "idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z". For example, "1#0:-1:-2#1000#0:2:0#3:4:0"
	/// starts product 1 at time 1000 with product 0 queued, and shows item2 for two finished units.
	/// A null or empty string keeps the reset arrays, so the machine stays idle with nothing to
	/// collect.
	/// </summary>
	public void SetData(string t)
	{
		thuhoach = new int[3];
		idWait = new int[3] { -1, -2, -2 };
		// The arrays above are reset even when there is no saved data, so the other methods can
		// always index them.
		if (t != null && t != string.Empty)
		{
			isAdd = false;
			Bottom.GetComponent<ChuongScript>().isAddNew = false;
			string[] d = t.Split('#');
			idRun = int.Parse(d[0]);
			if (idRun >= 0)
			{
				mAni = transform.GetComponent<Animator>();
				mAni.SetBool("isRun", true);
			}
			string[] c = d[1].Split(':');
			idWait[0] = int.Parse(c[0]);
			idWait[1] = int.Parse(c[1]);
			idWait[2] = int.Parse(c[2]);
			timeBg = double.Parse(d[2]);
			c = d[3].Split(':');
			// Reads as many counts as the field holds. thuhoach has exactly three entries.
			for (int i = 0; i < c.Length; i++)
			{
				thuhoach[i] = int.Parse(c[i]);
			}
			setThuHoach();
			c = d[4].Split(':');
			transform.position = new Vector3(float.Parse(c[0]), float.Parse(c[1]), float.Parse(c[2]));
		}
	}

	/// <summary>
	/// Writes the same layout that SetData reads. Each list is built with a trailing ':', which
	/// Substring then removes before the next '#' is added.
	/// </summary>
	public string GetData()
	{
		string data = string.Empty;
		data += idRun + "#";
		for (int i = 0; i < idWait.Length; i++)
		{
			data += idWait[i] + ":";
		}
		data = data.Substring(0, data.Length - 1) + "#" + timeBg + "#";
		for (int i = 0; i < thuhoach.Length; i++)
		{
			data += thuhoach[i] + ":";
		}
		return data.Substring(0, data.Length - 1) + "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
	}

	private void Update()
	{
		if (idRun >= 0)
		{
			// Elapsed seconds since timeBg are compared with the duration of the running product.
			// check() advances only one order per frame, so a backlog clears over several frames.
			if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])
			{
				check();
			}
			// The test is repeated because check() may have set idRun to -1, and timesx[-1] would
			// throw. For example, with timeBg=1000, idRun=1 and now=2000, tCL = 3600 - 1000 =
			// 2600.
			if (idRun >= 0)
				tCL = timesx[idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
		}
		else
		{
			tCL = 0.0;
			// When idle, the shared timer display is hidden while the board is open for this machine.
			if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
				TimerScript.mTime.transform.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Puts the three product sprites on the "Default" sorting layer. setBegin moves them to
	/// "background".
	/// </summary>
	public void setDefault()
	{
		item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
	}

	public void setBegin()
	{
		item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
		item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
	}

	/// <summary>
	/// Completes the running order. If the queue has a next order, idWait[0] becomes the running
	/// order, the other waiting orders move up one slot, and the freed slot becomes -1. A locked -2
	/// slot is never shifted. For example, idWait {0, 2, -2} becomes {2, -1, -2} with idRun = 0.
	/// </summary>
	public void check()
	{
		// Runs before idRun is changed below, so the completed product is the one that gets
		// counted.
		thuhoach[idRun]++;
		setThuHoach();
		if (idWait[0] >= 0)
		{
			// The next order's timer starts when the previous order was due (now, if it was
			// finished early), so after a long absence queued orders finish back to back.
			timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
			// Catch-up example: timeBg=0, idRun=1 and queue {0, -1, -2}, with a return at
			// now=20000. This call sets timeBg=3600 and idRun=0. On the next frame the elapsed
			// time is 16400, which is at least 7200, so that order also finishes, with
			// timeBg=10800.
			idRun = idWait[0];
			if (idWait[1] >= 0)
			{
				idWait[0] = idWait[1];
				if (idWait[2] >= 0)
				{
					idWait[1] = idWait[2];
					idWait[2] = -1;
				}
				else
				{
					idWait[1] = -1;
				}
			}
			else
			{
				idWait[0] = -1;
			}
		}
		else
		{
			idRun = -1;
			isRun = false;
			mAni.SetBool("isRun", false);
		}
		// The production board is shared, so the queue view is only refreshed while it is showing
		// this machine (type 5).
		if (BoardSXScript.mBoardSXScript.type == 5 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
		{
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
		}
	}

	/// <summary>
	/// Marks slot pos as open. It redraws the queue whenever the board is in type 5, without
	/// checking which machine the board is showing.
	/// </summary>
	public void updateWait(int pos)
	{
		idWait[pos] = -1;
		if (BoardSXScript.mBoardSXScript.type == 5)
		{
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
		}
	}

	/// <summary>
	/// Shows each product sprite only while that product has at least one uncollected unit.
	/// </summary>
	private void setThuHoach()
	{
		if (thuhoach[0] > 0)
		{
			item1.SetActive(true);
		}
		else
		{
			item1.SetActive(false);
		}
		if (thuhoach[1] > 0)
		{
			item2.SetActive(true);
		}
		else
		{
			item2.SetActive(false);
		}
		if (thuhoach[2] > 0)
		{
			item3.SetActive(true);
		}
		else
		{
			item3.SetActive(false);
		}
	}

	/// <summary>
	/// Slots are tested in order: the running slot, then idWait[0], [1] and [2]. The request goes
	/// into the first open slot, and reaching a locked slot first reports a full queue. If
	/// everything is taken, nothing is added. The queue view is redrawn in every case.
	/// </summary>
	public void AddItem(int id)
	{
		if (!isClick)
		{
			return;
		}
		if (idRun == -1)
		{
			Check(id);
		}
		else if (idWait[0] == -2)
		{
			ThongBaoScript.mThongBao.setRun("The queue is full.");
		}
		else if (idWait[0] == -1)
		{
			Check1(id);
		}
		else if (idWait[1] == -2)
		{
			ThongBaoScript.mThongBao.setRun("The queue is full.");
		}
		else if (idWait[1] == -1)
		{
			Check2(id);
		}
		else if (idWait[2] == -2)
		{
			ThongBaoScript.mThongBao.setRun("The queue is full.");
		}
		else if (idWait[2] == -1)
		{
			Check3(id);
		}
		BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
	}

	/// <summary>
	/// Fills queue slot 2. Product 0 costs 2 of ThuHoachs[0], 1 of ThuHoachs[7] and 1 of
	/// SPGiaSucs[0]. Product 1 costs 2 of ThuHoachs[0], 3 of ThuHoachs[5] and 1 of SPGiaSucs[0].
	/// Product 2 costs 2 of ThuHoachs[0], 3 of SPGiaSucs[2] and 1 of SPGiaSucs[0]. SLK1 drops by
	/// the units taken from ThuHoachs and SLK2 by the units taken from SPGiaSucs, for example 3 and
	/// 1 for product 0. Any other id does nothing.
	/// </summary>
	public void Check3(int id)
	{
		switch (id)
		{
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[2] = id;
				// The spawned Sub object gets one call per ingredient, listing its store index,
				// amount and a position of 0, 1 or 2.
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[7]--;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[2] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[5] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[2] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.SPGiaSucs[2] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same recipes and costs as Check3, but it fills idWait[1].
	/// </summary>
	public void Check2(int id)
	{
		switch (id)
		{
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[1] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[7]--;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[1] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[5] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[1] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.SPGiaSucs[2] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same recipes and costs as Check3, but it fills idWait[0].
	/// </summary>
	public void Check1(int id)
	{
		switch (id)
		{
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[0] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[7]--;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[0] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[5] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2--;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idWait[0] = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.SPGiaSucs[2] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Same recipes and costs as Check3, but it starts the order at once. It is the only variant
	/// that sets timeBg. Queued orders get their start time from check() instead.
	/// </summary>
	public void Check(int id)
	{
		switch (id)
		{
		case 0:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[7] >= 1 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idRun = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(7, 1, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[7]--;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 3;
				MainCameraScript.Instance.SLK2--;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 1:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.ThuHoachs[5] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idRun = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubThuHoach(5, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.ThuHoachs[5] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 5;
				MainCameraScript.Instance.SLK2--;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		case 2:
			if (KhoScript.mKho.ThuHoachs[0] >= 2 && KhoScript.mKho.SPGiaSucs[2] >= 3 && KhoScript.mKho.SPGiaSucs[0] >= 1)
			{
				idRun = id;
				GameObject sub = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
				sub.GetComponent<SubScript>().SubThuHoach(0, 2, 0);
				sub.GetComponent<SubScript>().SubSPGiaSuc(2, 3, 1);
				sub.GetComponent<SubScript>().SubSPGiaSuc(0, 1, 2);
				KhoScript.mKho.ThuHoachs[0] -= 2;
				KhoScript.mKho.SPGiaSucs[2] -= 3;
				KhoScript.mKho.SPGiaSucs[0]--;
				MainCameraScript.Instance.SLK1 -= 2;
				MainCameraScript.Instance.SLK2 -= 4;
				timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
				if (!isFull && !isRun)
				{
					mAni.SetBool("isRun", true);
					isRun = true;
				}
			}
			else
			{
				ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
			}
			break;
		}
	}

	/// <summary>
	/// Pays the PriceMayMoc[4] coin price and registers the machine in ListBanhNgotScript.ListMay.
	/// Clearing isAdd allows Click to respond.
	/// </summary>
	public void setAdd()
	{
		isAdd = false;
		MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[4];
		barScript.mBar.updateValue();
		ListBanhNgotScript.ListMay.Add(transform.gameObject);
	}

	/// <summary>
	/// Does nothing while isAdd is set.
	/// </summary>
	public void Click()
	{
		if (!isAdd)
		{
			for (int i = 0; i < thuhoach.Length; i++)
			{
				if (thuhoach[i] > 0)
				{
					// Collection is all-or-nothing for each product, checked against a capacity of
					// NUMK2*50. For example, NUMK2=2 gives a capacity of 100. With SLK2=95, six
					// units would reach 101, so nothing is taken and the units stay on the
					// machine.
					if (thuhoach[i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50)
					{
						AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.BanhNgotSprites[i], thuhoach[i] * 3, 1);
						KhoScript.mKho.BanhNgots[i] += thuhoach[i];
						MainCameraScript.Instance.SLK2 += thuhoach[i];
						KhoScript.mKho.CheckK2();
						// Stars are paid per unit collected.
						AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i] * thuhoach[i]);
						MainCameraScript.Instance.STAR += star[i] * thuhoach[i];
						barScript.mBar.updateValue();
						thuhoach[i] = 0;
						setThuHoach();
					}
					else
					{
						ThongBaoScript.mThongBao.setRun("Storage is full!");
					}
				}
			}
			// Points the shared board at this machine in type 5, so that check() and updateWait
			// keep its queue view up to date.
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.type = 5;
			BoardSXScript.mBoardSXScript.SXBanhNgot();
			BoardSXScript.mBoardSXScript.objMayMoc = transform.gameObject;
			BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 4);
			FastFinishScript.mFinish.setObj(transform.gameObject, 4);
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f, -1.5f, 0f);
			// Enables AddItem for this machine once the board is open for it.
			isClick = true;
			TimerScript.mTime.transform.gameObject.SetActive(true);
			TimerScript.mTime.setText(transform.position + new Vector3(-0.35f, -0.4f, 0f), tCL);
		}
	}

	/// <summary>
	/// Ignores clicks made while the camera is moving.
	/// </summary>
	private void OnMouseDown()
	{
		if (!MainCameraScript.isMove)
		{
			Click();
		}
	}
}
