/*
 * Board for entering a player name. SetBoardIn closes the settings panel, blocks world clicks and
 * plays the show animation. The OK and Cancel buttons, wired through UIEventListener in Start,
 * both close the board. OK also stores a non-empty label text in MainCameraScript.Name and saves
 * the high score.
 */
using System;
using UnityEngine;

public class GetNameScript : MonoBehaviour
{
    public static GetNameScript mBoard;
    public GameObject btnOk;
    public GameObject btnCancel;
    Animator mAni;

    public UILabel Name;

    void Awake()
    {
        mBoard = this;
    }
    // Use this for initialization
    void Start()
    {
        mAni = GetComponent<Animator>();
        UIEventListener.Get(btnOk).onClick += BtOkOnClick;
        UIEventListener.Get(btnCancel).onClick += BtCancelOnClick;
        gameObject.SetActive(false);
    }

    void BtOkOnClick(GameObject go)
    {
        SetBoardOut();
        // An empty name closes the board without saving anything.
        if (Name.text != null && Name.text != String.Empty)
        {
            MainCameraScript.Name = Name.text;
            MainCameraScript.Instance.SaveHighScore();
        }
    }

    void BtCancelOnClick(GameObject go)
    {
        SetBoardOut();
    }

    public void SetBoardIn()
    {
        btnCaiDatScript.mCaiDat.SetCaiDat(false);
        MainCameraScript.isClick = false;
        mAni.SetBool("mState", true);
    }

    public void SetBoardOut()
    {
        MainCameraScript.isClick = true;
        mAni.SetBool("mState", false);
    }

    public void EndOut()
    {
        // Hides the object only once mState is false, so a board reopened meanwhile stays visible.
        if (!mAni.GetBool("mState"))
        {
            gameObject.SetActive(false);
        }
    }
}
