using UnityEngine;

/// <summary>
/// Animated board whose visibility follows the animator bool mState. While the board is shown,
/// MainCameraScript.isClick is false.
/// </summary>
public class BoardWheelScript : MonoBehaviour
{
    public static BoardWheelScript mBoard;
    Animator mAni;
    void Awake()
    {
        mBoard = this;
    }
    // Use this for initialization
    void Start()
    {
        mAni = GetComponent<Animator>();
        gameObject.SetActive(false);
    }

    public void setBoard(bool isShow)
    {
        mAni.SetBool("mState", isShow);
        MainCameraScript.isClick = !isShow;
    }

    public void EndOut()
    {
        // Deactivates only if mState is still false, so a board that was reopened meanwhile stays
        // active.
        if (!mAni.GetBool("mState"))
        {
            gameObject.SetActive(false);
        }
    }
}
