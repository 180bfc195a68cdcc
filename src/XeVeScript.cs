/*
 * Holds a pending coin and star payout and drives its Animator through mState 0, 1 and 2. setCoin
 * stores the amounts and setIn sets mState 1. setVe sets mState 2 and enables the payout; a tap
 * pays out, and setBg returns to 0 and shows XeScript's object and btnChuyen. The amounts persist
 * under "XeVe" and are restored in Start.
 */
using UnityEngine;

public class XeVeScript : MonoBehaviour {
    public static XeVeScript mXeVe;
    public GameObject btnChuyen;
    private Animator mAni;

    private int Coin;
    private int Star;
    bool isVe;
    void Awake()
    {
        mXeVe = this;
    }

    // Use this for initialization
    void Start()
    {
        mAni = transform.GetComponent<Animator>();
        isVe = false;
        SetData();
    }
    /// <summary>
    /// A stored value means a payout was pending, so the state is restored with mState 2 and
    /// XeScript's object is hidden. XeScript.mXe is set in its Awake.
    /// </summary>
    void SetData()
    {
      
        string strData = PlayerPrefs.GetString("XeVe");
        if (strData != null && strData != string.Empty)
        {
          
            string[] arrStr = strData.Split('#');
            Coin = int.Parse(arrStr[0]);
            Star = int.Parse(arrStr[1]);
            isVe = true;
            mAni.SetInteger("mState", 2);
            XeScript.mXe.transform.gameObject.SetActive(false);
        }
    }
    void SaveData()
    {
      
        string strData = string.Empty;
        // Stores "coin#star", for example "50#10" for Coin 50 and Star 10. When Coin is 0 it
        // stores an empty string, which SetData treats as nothing pending.
        if (Coin != 0)
        {
            strData += Coin + "#" + Star;
        }
        PlayerPrefs.SetString("XeVe", strData);

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SaveData();
        }
    }
    public void setIn()
    {
        isVe = false;
        mAni.SetInteger("mState", 1);
    }

    public void setBg()
    {
        mAni.SetInteger("mState", 0);
        XeScript.mXe.transform.gameObject.SetActive(true);
        btnChuyen.SetActive(true);
    }

    public void setCoin(int c, int s)
    {
        btnChuyen.SetActive(false);
        Coin = c;
        Star = s;
       


    }
    public void setVe()
    {
        isVe = true;
        mAni.SetInteger("mState", 2);

    }

    /// <summary>
    /// Tapping pays out only when parked; the amounts are cleared after the payout, so a second tap
    /// gives nothing.
    /// </summary>
    void OnMouseDown()
    {
        if (isVe)
        {
            AnimationThuHoachScript.mAniTH.setStar(this.transform.position, Star);
            MainCameraScript.Instance.STAR += Star;

            AnimationThuHoachScript.mAniTH.setCoin(this.transform.position, Coin);
            MainCameraScript.Instance.COIN += Coin;
            barScript.mBar.updateValue();
            setBg();
            Star = 0;
            Coin = 0;
        }


    }
}
