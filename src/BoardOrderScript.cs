/*
 * Order board with nine order slots, o1 to o9, each holding a DonHangScript. setBoardIn plays the
 * slide-in state (mState 1), blocks camera clicks and unlocks slots by player level in groups of
 * three. setBoardOut plays state 2 and turns clicks back on, and EndOut deactivates the board.
 * SaveData and setChuyen pass the call on to the slots, and ID selects the slot for setChuyen.
 * mAni is assigned in Start, so the animation calls need Start to have run.
 */
using UnityEngine;

public class BoardOrderScript : MonoBehaviour
{
    public static BoardOrderScript mBoard;
    public GameObject o1, o2, o3, o4, o5, o6, o7, o8, o9;

    [HideInInspector]
    public int ID;
    [HideInInspector]
    public   int Coin;
    private Animator mAni;

    void Awake()
    {
        mBoard = this;
    }

    // Use this for initialization
    void Start()
    {
        mAni = transform.GetComponent<Animator>();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Saves in the same groups of three: a group is saved only when its first slot is active, and
    /// o1 inactive means nothing is saved.
    /// </summary>
    public void SaveData()
    {
        if (o1.activeInHierarchy)
        {
            o1.GetComponent<DonHangScript>().SaveData();
            o2.GetComponent<DonHangScript>().SaveData();
            o3.GetComponent<DonHangScript>().SaveData();
            if (o4.activeInHierarchy)
            {
                o4.GetComponent<DonHangScript>().SaveData();
                o5.GetComponent<DonHangScript>().SaveData();
                o6.GetComponent<DonHangScript>().SaveData();
                if (o7.activeInHierarchy)
                {
                    o7.GetComponent<DonHangScript>().SaveData();
                    o8.GetComponent<DonHangScript>().SaveData();
                    o9.GetComponent<DonHangScript>().SaveData();
                }
            }
        }
    }

    /// <summary>
    /// IDs 0 to 8 map to o1 to o9; any other value does nothing.
    /// </summary>
    public void setChuyen()
    {
        switch (ID)
        {
            case 0:
                o1.GetComponent<DonHangScript>().setChuyen();
                break;
            case 1:
                o2.GetComponent<DonHangScript>().setChuyen();
                break;
            case 2:
                o3.GetComponent<DonHangScript>().setChuyen();
                break;
            case 3:
                o4.GetComponent<DonHangScript>().setChuyen();
                break;
            case 4:
                o5.GetComponent<DonHangScript>().setChuyen();
                break;
            case 5:
                o6.GetComponent<DonHangScript>().setChuyen();
                break;
            case 6:
                o7.GetComponent<DonHangScript>().setChuyen();
                break;
            case 7:
                o8.GetComponent<DonHangScript>().setChuyen();
                break;
            case 8:
                o9.GetComponent<DonHangScript>().setChuyen();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Hides the second and third groups, so setBoardIn shows only the groups the current level
    /// unlocks.
    /// </summary>
    void setActive()
    {
        o4.SetActive(false);
        o5.SetActive(false);
        o6.SetActive(false);
        o7.SetActive(false);
        o8.SetActive(false);
        o9.SetActive(false);
    }
    public void setBoardIn()
    {
        mAni.SetInteger("mState", 1);
        MainCameraScript.isClick = false;
        o1.SetActive(true);
        o2.SetActive(true);
        o3.SetActive(true);
        o1.GetComponent<DonHangScript>().setDisplay();
        o2.GetComponent<DonHangScript>().setDisplay();
        o3.GetComponent<DonHangScript>().setDisplay();
        this.setActive();
        // The tests are strict. Levels up to 10 show three slots, 11 to 25 show six, and 26 or
        // higher show all nine.
        if (MainCameraScript.Instance.LEVEL > 10)
        {
            o4.SetActive(true);
            o5.SetActive(true);
            o6.SetActive(true);
            o4.GetComponent<DonHangScript>().setDisplay();
            o5.GetComponent<DonHangScript>().setDisplay();
            o6.GetComponent<DonHangScript>().setDisplay();
        }
        if (MainCameraScript.Instance.LEVEL > 25)
        {
            o7.SetActive(true);
            o8.SetActive(true);
            o9.SetActive(true);
            o7.GetComponent<DonHangScript>().setDisplay();
            o8.GetComponent<DonHangScript>().setDisplay();
            o9.GetComponent<DonHangScript>().setDisplay();
        }
        // Only o1 gets setList, and it runs after every visible slot has been filled by
        // setDisplay.
        o1.GetComponent<DonHangScript>().setList();
    }

    public void setBoardOut()
    {

        mAni.SetInteger("mState", 2);
        // Clicks come back at the start of the slide-out; the board stays active until EndOut
        // hides it.
        MainCameraScript.isClick = true;
    }

    public void EndOut()
    {
        this.gameObject.SetActive(false);
    }
}
