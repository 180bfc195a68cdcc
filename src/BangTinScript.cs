/*
 * Clicking this object opens the order board and starts its slide-in, unless clicks are blocked,
 * the camera is moving or IsFirst is set.
 */
using UnityEngine;

public class BangTinScript : MonoBehaviour
{
    void OnMouseDown()
    {
        if (MainCameraScript.isClick && !MainCameraScript.isMove && !MainCameraScript.IsFirst)
        {
            BoardOrderScript.mBoard.gameObject.SetActive(true);
            BoardOrderScript.mBoard.setBoardIn();
        }
    }
}
