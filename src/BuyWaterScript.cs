/*
 * Buys water for 3000 coins. On success it removes the water offer from the shop, stores 1 under
 * the PlayerPrefs key "Water", charges the coins and sets MainCameraScript.isWater. Otherwise it
 * shows a message. In both cases the shop board is closed if the shop is open.
 */
using UnityEngine;

public class BuyWaterScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        if (MainCameraScript.Instance.COIN >= 3000)
        {
            ShopScript.mShop.DeleteWater();
            PlayerPrefs.SetInt("Water", 1);
            MainCameraScript.Instance.COIN -= 3000;
            barScript.mBar.updateValue();
            MainCameraScript.isWater = true;
        }
        else
        {
            ThongBaoScript.mThongBao.setRun("You don't have enough coin.");
        }

        if (MainCameraScript.isShop)
        {
            ShopScript.mShop.SetOnBoardOut();
        }
    }
}
