/*
 * Opens the shop when clicks are allowed, the camera is still and IsFirst is not set. Otherwise,
 * if HDShop is set, it first moves the arrow to position 4.
 */
using UnityEngine;

public class BtnOpenShopScript : MonoBehaviour
{
    void OnClick()
    {
        if(!MainCameraScript.IsFirst && MainCameraScript.isClick && !MainCameraScript.isMove)
        {
            MainCameraScript.isClick = false;
            ShopScript.mShop.SetOnBoardIn();
        }
        else if (MainCameraScript.HDShop)
        {
            ArrowScript.mArrow.setPos(4);
            MainCameraScript.isClick = false;
            ShopScript.mShop.SetOnBoardIn();
        }
    }
}
