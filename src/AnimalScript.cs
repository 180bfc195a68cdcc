/*
 * Drives one animal's feed-and-harvest cycle from wall-clock time. TimeBg holds the seconds count
 * at feeding, and 0 means not fed. Update counts down Time, taken from
 * ThuHoachScript.TimeAnimal[ID], and marks the animal harvestable when the count reaches zero.
 * ThAnimal moves the product into storage when there is space and makes the animal hungry again,
 * while setHungry(false) feeds it. A click opens the board when the animal needs action and shows
 * the countdown otherwise.
 */
using UnityEngine;
using System;

public class AnimalScript : MonoBehaviour
{
    public int ID;
    public GameObject ThongBao;
    public int Time;

    public bool isHarvs;
    public bool isHungry;
    [HideInInspector]
    public double TimeBg = 0;
    Animator mAni;

    double tCL;

    // Use this for initialization
    void Start()
    {
        mAni = transform.GetComponent<Animator>();
        Time = ThuHoachScript.ListThuHoach.TimeAnimal[ID];
    }

    // Update is called once per frame
    void Update()
    {
        if (!isHarvs && !isHungry)
        {
            // Remaining seconds. With Time 600, fed at 1000 and now at 1250, tCL = 600 - 250 =
            // 350.
            tCL = Time - ((DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds - TimeBg);
            if (tCL <= 0)
            {
                isHarvs = true;
                setTH(isHarvs);
            }
        }
        else
        {
            // While the animal is harvestable or hungry, its notice and animator are re-applied
            // every frame.
            setTH(isHarvs);
        }
    }

    public bool getHungry()
    {
        return isHungry;
    }

    public void setTH(bool isH)
    {
        isHarvs = isH;
        if (isHarvs)
        {
            setThongBaoTh();
            isHungry = false;
        }
        else
        {
            isHungry = true;
            setThongBaoDoi();
        }
    }

    /// <summary>
    /// A positive time means the animal was fed, so the hungry animation is cleared. mAni is
    /// fetched here as well because this can run before Start.
    /// </summary>
    public void setTimeBg(double t)
    {
        TimeBg = t;
        if (TimeBg > 0)
        {
            isHungry = false;
            if (mAni == null)
            {
                mAni = transform.GetComponent<Animator>();
            }
            mAni.SetBool("isHungry", false);
        }
    }

    public void ThAnimal()
    {
        if (isHarvs)
        {
            // Storage check: the SLK2 total after adding one must stay within NUMK2 * 50. For
            // example, NUMK2 = 2 allows up to 100.
            if (1 + MainCameraScript.Instance.SLK2 <= MainCameraScript.Instance.NUMK2 * 50)
            {
                setHungry(true);
                AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.SPGiaSucSprites[ID], 1, 2);
                KhoScript.mKho.SPGiaSucs[ID]++;
                MainCameraScript.Instance.SLK2++;
                KhoScript.mKho.CheckK2();
                AnimationThuHoachScript.mAniTH.setStar(transform.position, 1);
                MainCameraScript.Instance.STAR ++;
                barScript.mBar.updateValue();
            }
            else
            {
                ThongBaoScript.mThongBao.setRun("Storage is full!");
            }
        }
    }

    public void setHungry(bool isH)
    {
        isHarvs = false;
        isHungry = isH;
        if (!isHungry)
        {
            ThongBao.SetActive(false);
            TimeBg = (DateTime.UtcNow - MainCameraScript.Jan1st1970).TotalSeconds;
            mAni.SetBool("isHungry", false);
        }
        else
        {
            setThongBaoDoi();
			// Zero marks the animal as unfed. OnMouseDown relies on this to skip the sound.
			TimeBg = 0;
            mAni.SetBool("isHungry", true);
        }
    }

    void setThongBaoTh()
    {
        ThongBao.SetActive(true);
        ThongBao.GetComponent<AnimalTBScript>().setSanPham();
        mAni.SetBool("isHungry", true);
    }

    void setThongBaoDoi()
    { 
        ThongBao.SetActive(true);
        ThongBao.GetComponent<AnimalTBScript>().setThucAn();
    }

    void OnMouseDown()
    {
        if (TimeBg != 0)
        {
            FarmAudios.Instance.PlaySoundEffect(ID);
        }
        if (isHarvs || isHungry)
        {
            BoardAnimalScript.mBoard.Trans.position = transform.position - new Vector3(0.7f, -0.3f, -4.5f);
            BoardAnimalScript.mBoard.setTh(ID);

        }
        else
        {
            TimerScript.mTime.transform.gameObject.SetActive(true);
            TimerScript.mTime.setText(transform.position, tCL);
        }
    }
}
