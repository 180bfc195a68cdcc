/*
 * Runs one bread-making machine that has a running batch and three waiting slots. AddItem picks
 * either the idle run slot or the first open waiting slot. Check, Check1, Check2 or Check3 then
 * takes the ingredients from the warehouse and starts the animations. Update measures seconds
 * since MainCameraScript.Jan1st1970 against timeBg and the recipe's duration, and calls check,
 * which credits a finished unit into thuhoach and promotes the next waiter. Click collects
 * finished units for stars, then opens the shared production board on this machine and sets
 * isClick, which AddItem requires. GetData and SetData save and restore this state as one
 * '#'-separated string.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MaySXBanhMyScript : MonoBehaviour
{
    /// <summary>
    /// Its Animator, read in Awake, plays the working animation through the "isRun" bool; it is
    /// also one of the five renderers that setDefault and setBegin move between sorting layers.
    /// </summary>
    public GameObject image;
    
    /// <summary>
    /// item1, item2 and item3 are the ready markers for recipes 0, 1 and 2; setThuHoach shows each
    /// one only while that recipe's count in thuhoach is above zero.
    /// </summary>
    public GameObject item1;
    
    public GameObject item2;
    
    public GameObject item3;

    /// <summary>
    /// A second Animator, switched together with image's by the queueing methods and by check.
    /// </summary>
    public GameObject ongkhoi;
    /// <summary>
    /// Prefab spawned at the machine's position each time ingredients are taken; the SubScript
    /// calls on the copy receive the amounts removed.
    /// </summary>
    public GameObject Sub;
    /// <summary>
    /// Holds the ChuongScript whose isAddNew flag SetData clears when a saved machine is loaded.
    /// </summary>
    public GameObject Bottom;

    /// <summary>
    /// While true, Click does nothing; SetData and setAdd both clear it.
    /// </summary>
    public bool isAdd;
    private Animator mAni,mAniO;
    /// <summary>
    /// Batch length in seconds, indexed by recipe id: recipe 0 takes 300, recipe 1 takes 1800,
    /// recipe 2 takes 3600.
    /// </summary>
    private int[] timesx = { 300, 1800, 3600 };
    /// <summary>
    /// Stars per collected unit, indexed by recipe id; collecting 4 units of recipe 2 gives 3 × 4 =
    /// 12 stars.
    /// </summary>
    private int[] star = { 1, 2, 3 };


    [HideInInspector]
    public int[] thuhoach = new int[3];

    [HideInInspector]
    public int idRun = -1;

    [HideInInspector]
    public int[] idWait = new int[] { -1, -2, -2 };

    [HideInInspector]
    public bool isFull;

    [HideInInspector]
    public bool isRun;

    [HideInInspector]
    public double timeBg;

    [HideInInspector]
    public double tCL;

    [HideInInspector]
    public bool isClick;

    /// <summary>
    /// Resets the counts and the queue to the default open/locked layout whatever was serialized,
    /// and hides all ready markers, so a machine starts empty until SetData runs.
    /// </summary>
    private void Awake()
    {
        mAni = image.transform.GetComponent<Animator>();
        mAniO = ongkhoi.transform.GetComponent<Animator>();
        item1.SetActive(false);
        item2.SetActive(false);
        item3.SetActive(false);
        thuhoach = new int[3];
        idWait = new int[] { -1, -2, -2 };
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Reads the layout that GetData writes, "idRun#w0:w1:w2#timeBg#t0:t1:t2#x:y:z", for example
    /// "2#-1:-2:-2#5000#0:1:0#3:-2:0". A null or empty string leaves the state untouched, and a
    /// non-empty one must hold all five fields.
    /// </summary>
    public void SetData(string t)
    {
        if (t != null && t != string.Empty)
        {
            // A restored machine counts as already placed, so both add flags are cleared.
            isAdd = false;
            Bottom.GetComponent<ChuongScript>().isAddNew = false;
            string[] s = t.Split('#');

            idRun = int.Parse(s[0]);
            if (idRun >= 0)
            {
                mAni = image.transform.GetComponent<Animator>();
                mAniO = ongkhoi.transform.GetComponent<Animator>();
                // A running batch resumes the image animation; the ongkhoi animator is set to
                // false here.
                mAni.SetBool("isRun", true);
                mAniO.SetBool("isRun", false);
            }
            string[] si = s[1].Split(':');

            idWait[0] = int.Parse(si[0]);
            idWait[1] = int.Parse(si[1]);
            idWait[2] = int.Parse(si[2]);
            timeBg = double.Parse(s[2]);

            si = s[3].Split(':');

            // thuhoach has three entries, so the saved counts field must hold at most three
            // values.
            for (int i = 0; i < si.Length; i++)
            {
                thuhoach[i] = int.Parse(si[i]);
            }

            // Shows the ready markers that match the restored counts.
            setThuHoach();
            si = s[4].Split(':');
            transform.position = new Vector3(float.Parse(si[0]), float.Parse(si[1]), float.Parse(si[2]));
        }
    }

    /// <summary>
    /// Example: idRun 1, idWait {0,-1,-2}, timeBg 5000, thuhoach {2,0,0} and position (3,-2,0) give
    /// "1#0:-1:-2#5000#2:0:0#3:-2:0". Numbers use the current culture's ToString, which matches the
    /// Parse calls in SetData only under the same culture.
    /// </summary>
    public string GetData()
    {
        string re = string.Empty;
        re += idRun + "#";
        for (int i = 0; i < idWait.Length; i++)
        {
            re += idWait[i] + ":";
        }
        re = re.Substring(0, re.Length - 1) + "#";

        re += timeBg + "#";

        for (int i = 0; i < thuhoach.Length; i++)
        {
            re += thuhoach[i] + ":";
        }
        re = re.Substring(0, re.Length - 1);
        re += "#" + transform.position.x + ":" + transform.position.y + ":" + transform.position.z;
        return re;
    }

    // Update is called once per frame
    void Update()
    {
        // While a batch is running, the elapsed time is the current Unix seconds minus timeBg.
        if (idRun >= 0)
        {
            // Only one batch completes per frame. If several queued batches expired while closed,
            // each one is timed from the previous finish time when promoted, so they all complete.
            if ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg >= timesx[idRun])
            {
                // Example: recipe 0 started at timeBg 1000, so at 1300 seconds the elapsed 300
                // reaches timesx[0] and the batch completes.
                check();
            }
            // check may have set idRun to -1 or to the next recipe, so it is tested again before
            // being used as an index.
            if (idRun >= 0)
            {
                // Example: recipe 1 with timeBg 1000 at 2500 seconds gives 1800 - 1500 = 300
                // seconds left.
                tCL = timesx[idRun] - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - timeBg);
            }
            else
            {
                tCL = 0;
            }
        }
        else
        {
            // An idle machine shows no remaining time.
            tCL = 0;
            // Hides the shared timer only while the board is open for this machine.
            if (BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
                TimerScript.mTime.transform.gameObject.SetActive(false);
        }
    }

    public bool getClick()
    {
        return isClick;
    }

    public void setClick(bool c)
    {
        isClick = c;
    }

    /// <summary>
    /// Together with setBegin, moves the five renderers as a group; this one puts them on the
    /// "Default" sorting layer and setBegin puts them on "background".
    /// </summary>
    public void setDefault()
    {
        image.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        ongkhoi.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";
    }

    public void setBegin()
    {
        image.transform.GetComponent<Renderer>().sortingLayerName = "background";
        ongkhoi.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "background";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "background";
    }

    /// <summary>
    /// Completes the running batch. It credits one unit of that recipe, then shifts the queue
    /// forward by one. The first waiter becomes idRun, timed from when the batch was due, and the vacated slot
    /// becomes -1.
    /// </summary>
    public void check()
    {
        thuhoach[idRun]++;
        setThuHoach();
        if (idWait[0] >= 0)
        {
            // The next batch starts when the last one was due, capped at now. Example: timeBg 1000
            // with recipe 0 at 5000 seconds gives 1300, so the next batch has already run 3700
            // seconds; the cap only takes effect if check runs before the batch is due.
            timeBg = Math.Min(timeBg + timesx[idRun], (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds);
            idRun = idWait[0];
            if (idWait[1] >= 0)
            {
                idWait[0] = idWait[1];
                // A -2 in slot 2 stays in place, so slot 1 opens while slot 2 stays locked.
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
                // Slot 1 is open (-1) or locked (-2), so only slot 0 becomes open and slot 1 keeps
                // its value.
                idWait[0] = -1;
            }
        }
        else
        {
            // Nothing is waiting, so the machine goes idle and both animations stop.
            idRun = -1;
            isRun = false;
            mAni.SetBool("isRun", false);
            mAniO.SetBool("isRun", false);
        }
        // The board is refreshed only while it shows this bread machine (type 2).
        if (BoardSXScript.mBoardSXScript.type == 2 && BoardSXScript.mBoardSXScript.objMayMoc == gameObject)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 1);
        }
    }

    /// <summary>
    /// Sets slot pos to -1, which makes a locked or used slot open. It refreshes the board whenever
    /// the board's type is 2, without checking which machine the board shows.
    /// </summary>
    public void updateWait(int pos) 
    {
        idWait[pos] = -1;
        if (BoardSXScript.mBoardSXScript.type == 2)
        {
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 1);
        }
    }

    /// <summary>
    /// Each marker mirrors whether its recipe has uncollected units; this runs after every change
    /// to thuhoach.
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
    /// Fills the first free place in order: run slot, then slots 0, 1 and 2, stopping with a
    /// message at the first locked one. Example: idRun 0 and idWait {2,-1,-2} go to Check2, while
    /// {2,-2,-2} reports the queue as full.
    /// </summary>
    public void AddItem(int id)
    {
        if (isClick)
        {
            // An idle machine starts the recipe at once; only Check sets timeBg.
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
            // The board is redrawn after every request, including ones refused for lack of stock.
            // If all three slots already hold recipes, no branch above matches and only this
            // redraw happens.
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 1);
        }
    }

    /// <summary>
    /// Queues recipe id in slot 2 if the warehouse holds its ingredients. timeBg is not touched,
    /// because check sets a waiter's start time when it promotes it. An id other than 0, 1 or 2
    /// matches no case and changes nothing.
    /// </summary>
    public void Check3(int id)
    {
        switch (id)
        {
            case 0:
                // Recipe 0 needs 3 of ThuHoachs[0]; SLK1 drops by the same 3.
                if (KhoScript.mKho.ThuHoachs[0] >= 3)
                {
                    idWait[2] = id;
                    // The spawned Sub only receives the amounts taken; the warehouse arrays and
                    // the SLK counters are lowered directly on the following lines.
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
                    KhoScript.mKho.ThuHoachs[0] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    // The animations start only when isFull is false and they are not already
                    // running.
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    // With too little stock, nothing is taken and the slot keeps its value.
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                // Recipe 1 needs 2 of ThuHoachs[1] and 1 of SPGiaSucs[1]; SLK1 drops by 2 and SLK2
                // by 1.
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
                {
                    idWait[2] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[1] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                // Recipe 2 needs 2 each of ThuHoachs[1], SPGiaSucs[0] and Duongs[1]; SLK1 drops by
                // 2 and SLK2 by 4.
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
                {
                    idWait[2] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubSPDuong(1, 2);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[0] -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    KhoScript.mKho.Duongs[1] -= 2;

                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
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
    /// Same costs, checks and animation start as Check3, but the recipe goes into slot 1.
    /// </summary>
    public void Check2(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 3)
                {
                    idWait[1] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
                    KhoScript.mKho.ThuHoachs[0] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
                {
                    idWait[1] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[1] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
                {
                    idWait[1] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubSPDuong(1, 2);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[0] -= 2;
                    KhoScript.mKho.Duongs[1] -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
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
    /// Same costs, checks and animation start as Check3, but the recipe goes into slot 0, which
    /// check promotes first.
    /// </summary>
    public void Check1(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 3)
                {
                    idWait[0] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
                    KhoScript.mKho.ThuHoachs[0] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
                {
                    idWait[0] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[1] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
                {
                    idWait[0] = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubSPDuong(1, 2);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[0] -= 2;
                    KhoScript.mKho.Duongs[1] -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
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
    /// Starts recipe id straight away on an idle machine, with the same costs and checks as the
    /// queue methods. Each successful case also sets timeBg so that Update begins timing from now.
    /// </summary>
    public void Check(int id)
    {
        switch (id)
        {
            case 0:
                if (KhoScript.mKho.ThuHoachs[0] >= 3)
                {
                    idRun = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(0, 3, 0);
                    KhoScript.mKho.ThuHoachs[0] -= 3;
                    MainCameraScript.Instance.SLK1 -= 3;
                    // Timing of a fresh batch begins at the moment the ingredients are taken.
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 1:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[1] >= 1)
                {
                    idRun = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(1, 1, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    KhoScript.mKho.SPGiaSucs[1] -= 1;
                    MainCameraScript.Instance.SLK2 -= 1;
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
                    }
                }
                else
                {
                    ThongBaoScript.mThongBao.setRun("You don't have enough resource.");
                }
                break;
            case 2:
                if (KhoScript.mKho.ThuHoachs[1] >= 2 && KhoScript.mKho.SPGiaSucs[0] >= 2 && KhoScript.mKho.Duongs[1] >= 2)
                {
                    idRun = id;
                    GameObject sb = (GameObject)Instantiate(Sub, transform.position, Quaternion.identity);
                    sb.GetComponent<SubScript>().SubSPDuong(1, 2);
                    sb.GetComponent<SubScript>().SubThuHoach(1, 2, 0);
                    sb.GetComponent<SubScript>().SubSPGiaSuc(0, 2, 1);
                    KhoScript.mKho.ThuHoachs[1] -= 2;
                    MainCameraScript.Instance.SLK1 -= 2;
                    MainCameraScript.Instance.SLK2 -= 4;
                    KhoScript.mKho.SPGiaSucs[0] -= 2;
                    KhoScript.mKho.Duongs[1] -= 2;
                    timeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
                    if (!isFull)
                    {
                        if (!isRun)
                        {
                            mAni.SetBool("isRun", true);
                            mAniO.SetBool("isRun", true);
                            isRun = true;
                        }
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
    /// Charges PriceMayMoc[1] coins, refreshes the bar and registers the machine in
    /// ListBanhMyScript.ListMay; clearing isAdd lets Click respond from then on.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceMayMoc[1];
        barScript.mBar.updateValue();
        ListBanhMyScript.ListMay.Add(transform.gameObject);
    }

    /// <summary>
    /// First collects every recipe that fits in storage, then opens the board for this machine. A
    /// recipe that does not fit keeps its units for a later click, and the board opens either way.
    /// </summary>
    public void Click()
    {
        if (!isAdd)
        {
            for (int i = 0; i < thuhoach.Length; i++)
            {
                if (thuhoach[i] > 0)
                {
                    // Capacity is NUMK2 × 50. Example: NUMK2 2 gives 100, so with SLK2 at 95, 4
                    // units make 99 and are collected for 3 × 4 = 12 stars, while 6 units would
                    // make 101 and be refused.
                    if ((thuhoach[i] + MainCameraScript.Instance.SLK2) <= (MainCameraScript.Instance.NUMK2 * 50))
                    {
                        AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.BanhMiSprites[i], thuhoach[i] * 3, 1);
                        KhoScript.mKho.BanhMis[i] += thuhoach[i];
                        MainCameraScript.Instance.SLK2 += thuhoach[i];
                        // CheckK2 runs after both BanhMis and SLK2 have been raised.
                        KhoScript.mKho.CheckK2();
                        AnimationThuHoachScript.mAniTH.setStar(transform.position, star[i] * thuhoach[i]);
                        MainCameraScript.Instance.STAR += star[i] * thuhoach[i];
                        barScript.mBar.updateValue();
                        // The count is cleared only after it has been stored, and the markers are
                        // refreshed to match.
                        thuhoach[i] = 0;
                        setThuHoach();
                    }
                    else
                    {
                        ThongBaoScript.mThongBao.setRun("Storage is full!");
                    }
                }

            }
            MainCameraScript.isBoardSX = false;
            BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
            BoardSXScript.mBoardSXScript.type = 2;
            BoardSXScript.mBoardSXScript.SXBanhMi();
            // Update and check compare objMayMoc with this object before touching the timer or
            // redrawing the board, so this assignment ties those updates to this machine.
            BoardSXScript.mBoardSXScript.objMayMoc = transform.gameObject;
            BoardSXScript.mBoardSXScript.SXQueue(idRun, idWait, 1);
            FastFinishScript.mFinish.setObj(transform.gameObject, 1);
            BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
            // The board is placed at a fixed offset of (5, -1.5) from the machine.
            BoardSXScript.mBoardSXScript.transform.localPosition = transform.localPosition + new Vector3(5, -1.5f, 0);
            // From here on, AddItem accepts recipes for this machine.
            isClick = true;
            TimerScript.mTime.transform.gameObject.SetActive(true);
            // The timer sits just below and left of the machine and shows the tCL value from the
            // most recent frame.
            TimerScript.mTime.setText(transform.position + new Vector3(-0.35f, -0.4f, 0), tCL);
        }
    }

    /// <summary>
    /// Unity calls this when a mouse press on this object's collider is released; it is ignored
    /// while MainCameraScript.isMove is set.
    /// </summary>
    private void OnMouseUp()
    {
        if (!MainCameraScript.isMove)
        {
            Click();
        }
    }



}
