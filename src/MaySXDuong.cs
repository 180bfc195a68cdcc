/*
 * Runs a placeable production machine that turns a stored resource into one of three products, one
 * at a time, with a short wait queue behind the running job. The player opens the production board
 * by clicking the machine, and AddItem then starts a job or queues one, spending the resource up
 * front. Update compares the wall clock in seconds against timeBg and calls check() when a job is
 * due; check() counts the finished unit and promotes the next queued job. A later click moves
 * finished units into storage and awards stars. SetData and GetData round-trip the whole state
 * through one '#'-separated string.
 */
using UnityEngine;

public class MaySXDuong : MonoBehaviour {

    /// <summary>
    /// Indicator objects for products 0, 1 and 2; setThuHoach shows each one only while that
    /// product has uncollected units.
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    /// <summary>
    /// Prefab spawned at the machine each time resource is spent on a job.
    /// </summary>
    public GameObject Sub;
    /// <summary>
    /// Object carrying a ChuongScript; SetData clears its isAddNew flag when saved data is loaded.
    /// </summary>
    public GameObject Bottom;

    Animator mAni;

    /// <summary>
    /// The Check methods start the run animation only while both isFull and isRun are false;
    /// check() resets isRun and the animation when nothing is left to run.
    /// </summary>
    [HideInInspector]
    public bool isFull;
    [HideInInspector]
    public bool isRun;
    /// <summary>
    /// While true, Click does nothing; setAdd and SetData with saved data both clear it.
    /// </summary>
    public bool isAdd;
    /// <summary>
    /// Finished, uncollected units per product index 0..2.
    /// </summary>
    [HideInInspector]
    public int[] thuhoach;
    [HideInInspector]
    public int idRun=-1; // maymocdangsx hien tai 
    /// <summary>
    /// Production time per product in seconds: 2400, 1800 and 4800.
    /// </summary>
    private int[] timesx = { 40*60, 30 * 60, 80 * 60};

    /// <summary>
    /// Start time of the running job, in seconds since MainCameraScript.Jan1st1970.
    /// </summary>
    [HideInInspector]
    public double timeBg;
    /// <summary>
    /// Seconds left on the running job, recomputed every frame and shown by Click; 0 while idle.
    /// </summary>
    [HideInInspector]
    public double tCL;

    /// <summary>
    /// Stars per collected unit, indexed by product.
    /// </summary>
    int[] star = { 3, 3, 3 };

    /// <summary>
    /// Three wait slots: a value of 0 or more is a queued product, -1 is an open slot and -2 is a
    /// locked slot that AddItem reports as a full queue.
    /// </summary>
    [HideInInspector]
    public int[] idWait;

    /// <summary>
    /// Set by Click when the board opens for this machine; AddItem ignores requests until it is
    /// true.
    /// </summary>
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

    // Use this for initialization
    void Awake()
    {
        // Caches the animator and hides all three indicators until SetData or setThuHoach shows
        // them.
        mAni = transform.GetComponent<Animator>();
        item1.SetActive(false);
        item2.SetActive(false);
        item3.SetActive(false);
    }

    /// <summary>
    /// Always resets the queue to one open slot plus two locked slots and zero finished units; with
    /// null or empty input those defaults stay, and isAdd and the position are left as they are.
    /// </summary>
    public void SetData(string t)
    {
        idWait = new int[] { -1, -2, -2 };
        thuhoach = new int[] { 0, 0, 0 };
        if (t != null && t != string.Empty)
        {
            isAdd = false;
            Bottom.GetComponent<ChuongScript>().isAddNew = false;
            // Expected layout: idRun#w0:w1:w2#timeBg#h0:h1:h2#x:y:z, the same one GetData writes,
            // e.g. "1#0:-1:-2#1000#2:0:1#1.5:-2:0".
            string[] d = t.Split('#');
            idRun = int.Parse(d[0]);
            // The animator is fetched again here so the run animation can be set even if this is
            // called before Awake has cached it.
            if (idRun >= 0)
            {
                mAni = transform.GetComponent<Animator>();
                mAni.SetBool("isRun",true);
            }
            string[] s = d[1].Split(':');
            idWait[0] = int.Parse(s[0]);
            idWait[1] = int.Parse(s[1]);
            idWait[2] = int.Parse(s[2]);
            // The saved start time is kept as is, so a job that finished while the game was closed
            // completes in the first Update calls.
            timeBg = double.Parse(d[2]);
            s = d[3].Split(':');
            for (int i = 0; i < s.Length; i++)
            {
                thuhoach[i] = int.Parse(s[i]);
            }
            // Refreshes the indicators to match the loaded counts.
            setThuHoach();
            s = d[4].Split(':');
            transform.position = new Vector3(float.Parse(s[0]), float.Parse(s[1]), float.Parse(s[2]));
        }
    }
    /// <summary>
    /// Builds each list with a trailing ':' and then cuts the last character off, so every field
    /// matches the layout SetData splits.
    /// </summary>
    public string GetData()
    {
        string t = string.Empty;
        t = t + idRun+"#";
        for (int i = 0; i < idWait.Length; i++)
        {
            t = t + idWait[i] + ":";
        }
        t = t.Substring(0, t.Length - 1)+"#"+timeBg+"#";
        for (int i = 0; i < thuhoach.Length; i++)
        {
            t = t + thuhoach[i] + ":";
        }
        t = t.Substring(0, t.Length - 1);
        t = t + "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z ;
        return t;
    }
    /// <summary>
    /// Each frame either finishes the due job or updates the countdown; when idle it clears the
    /// countdown.
    /// </summary>
    void Update()
    {   
        if (idRun >= 0)
        {
            // At most one job is finished per frame, so a backlog of overdue queued jobs is worked
            // off over the next few frames.
            if((System.DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])
            {
                check();
            }
            // Checked again because check() may have set idRun to -1, and timesx[-1] would be out
            // of range.
            if (idRun >= 0)
            {
                tCL = timesx[idRun] - ((System.DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
            }
        }
        else
        {
            tCL = 0;
            // While idle, the countdown label is hidden if the board is open for this machine.
            if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
                TimerScript.mTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves the three indicator renderers to the "Default" sorting layer; setBegin moves them to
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
    /// Must only be called while idRun is 0 or more, since it indexes thuhoach and timesx with it.
    /// </summary>
    public void check()
    {
        // Adds one finished unit of the product that just completed, then moves the queue forward.
        // The head wait slot becomes the running item, timed from when this one was due.
        thuhoach[idRun]++;
        setThuHoach();
        if(idWait[0] >= 0)
        {
            
            // Uses the finished job's duration before idRun changes. Example: timeBg 0, product 1
            // (1800 s) and now 5000 gives a new timeBg of 1800, so the next job keeps the time
            // already elapsed; if product 0 (2400 s) is next, the next frame finishes it too and
            // sets timeBg to min(4200, 5000) = 4200. The min keeps the start from going past now.
            timeBg = System.Math.Min(timeBg + timesx[idRun], (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
            
            idRun = idWait[0];
            // Shifts the queue forward by one; locked slots (-2) are never moved or unlocked, and
            // the slot left behind becomes open (-1).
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
            
            // Nothing is queued, so the machine goes idle and the run animation stops.
            idRun = -1;
            isRun = false;
            mAni.SetBool("isRun", false);
        }
        // The board is refreshed only while it is showing this machine (type 4).
        if (BoardSXScript.mBoardSXScript.type == 4 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
        }
    }

    /// <summary>
    /// Clears one wait slot and refreshes the queue view whenever the board is in type 4, without
    /// checking which machine it shows.
    /// </summary>
    public void updateWait(int pos)
    {
        idWait[pos] = -1;
        if (BoardSXScript.mBoardSXScript.type == 4)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
        }
    }

    /// <summary>
    /// Each indicator mirrors whether its product count is above zero.
    /// </summary>
    void setThuHoach()
    {
        if(thuhoach[0] > 0)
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
    /// Starts a job if idle, otherwise fills the first open wait slot in order; a locked slot
    /// reached first gives the full-queue message. If all three slots already hold products, no
    /// branch matches and nothing changes.
    /// </summary>
    public void AddItem(int id)
    {
        if (isClick)
        {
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
            // The queue view is refreshed after every request, successful or not.
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
        }
    }

    /// <summary>
    /// Queues product id in the third wait slot; Check1 and Check2 do the same for the first and
    /// second slots, and Check starts the job directly. Products 0 and 1 cost 3 units of
    /// ThuHoachs[3] and product 2 costs 4; any other id does nothing.
    /// </summary>
    public void Check3(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idWait[2] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    // Spawns the spend effect with resource index 3 and the same cost that is then
                    // deducted from the store and from SLK1.
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;

                    // Raises the run animation when it is not already raised; the queued job
                    // itself only starts later in check().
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
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idWait[2] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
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
                if (KhoScript.mKho.ThuHoachs[3] >= 4)
                {
                    idWait[2] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;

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

            default:
                break;
        }
    }


    /// <summary>
    /// Same costs and effects as Check3, but fills wait slot 1.
    /// </summary>
    public void Check2(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idWait[1] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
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
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idWait[1] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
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
                if (KhoScript.mKho.ThuHoachs[3] >= 4)
                {
                    idWait[1] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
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

            default:
                break;
        }
    }

    /// <summary>
    /// Same costs and effects as Check3, but fills wait slot 0.
    /// </summary>
    public void Check1(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idWait[0] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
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
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idWait[0] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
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
                if (KhoScript.mKho.ThuHoachs[3] >= 4)
                {
                    idWait[0] = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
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

            default:
                break;
        }
    }

    /// <summary>
    /// Starts product id immediately on an idle machine; unlike the queue methods it sets timeBg to
    /// now, because queued jobs get their start time from check().
    /// </summary>
    public void Check(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idRun = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;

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
                if (KhoScript.mKho.ThuHoachs[3] >= 3)
                {
                    idRun = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 3, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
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
                if (KhoScript.mKho.ThuHoachs[3] >= 4)
                {
                    idRun = id;
                    GameObject g = Instantiate(Sub, transform.position, Quaternion.identity) as GameObject;
                    g.GetComponent<SubScript>().SubThuHoach(3, 4, 0);
                    KhoScript.mKho.ThuHoachs[3] -= 4;
                    MainCameraScript.Instance.SLK1 -= 4;
                    timeBg = (System.DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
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

            default:
                break;
        }
    }

    /// <summary>
    /// Pays the machine's price from COIN, refreshes the bar and registers the machine in
    /// ListMayDuong.ListMay.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[3];
        barScript.mBar.updateValue();
        ListMayDuong.ListMay.Add(this.gameObject);
    }

    /// <summary>
    /// Collects finished units first, then opens the production board for this machine and shows
    /// its countdown.
    /// </summary>
    public void Click()
    {
        if (!isAdd)
        {            
            for (int i = 0; i < thuhoach.Length; i++)
            {
                if (thuhoach[i] > 0 )
                {
                    // Capacity is NUMK2 * 50. Example: NUMK2 2 gives 100; with SLK2 at 98,
                    // collecting 3 units would make 101, so that product is kept and the full
                    // message shows. Each product is checked separately, so some may be collected
                    // while others are not.
                    if (thuhoach[i] + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50)
                    {
                        AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.DuongSprites[i]
                        , thuhoach[i] * 3, 1);

                        // Units go to storage and the SLK2 total, and the count is cleared only on
                        // this branch.
                        KhoScript.mKho.Duongs[i] += thuhoach[i];
                        MainCameraScript.Instance.SLK2 += thuhoach[i];
                        KhoScript.mKho.CheckK2();

                        // Stars are awarded per unit collected: star[i] for each one.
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
            // The board must be set to type 4 and pointed at this machine, because check() and
            // Update use both to decide whether the board belongs to this machine.
            MainCameraScript.isBoardSX = false;
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
            BoardSXScript.mBoardSXScript.type = 4;
            BoardSXScript.mBoardSXScript.SXDuong();
            BoardSXScript.mBoardSXScript.objMayMoc = this.gameObject;
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 3);
            // Registers this machine with FastFinishScript under type 3.
            FastFinishScript.mFinish.setObj(this.gameObject, 3);
            BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
            BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5f,-1.5f,0f);
            // Enables AddItem for this machine.
            isClick = true;
            TimerScript.mTime.gameObject.SetActive(true);
            // Shows the remaining seconds from the last Update, just below and to the left of the
            // machine.
            TimerScript.mTime.setText(transform.position+new Vector3(-0.35f,-0.4f,0f), tCL);
        }
    }

    /// <summary>
    /// Clicks are ignored while MainCameraScript.isMove is true.
    /// </summary>
    void OnMouseDown()
    {
        if (!MainCameraScript.isMove)
        {
            Click();
        }
    }
}
