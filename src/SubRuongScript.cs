/*
 * A click runs RuongScript.onClick on Ruong, takes 3 RUBI, refreshes the bar, then calls
 * RuongRBScript.setOut.
 */
using UnityEngine;

public class SubRuongScript : MonoBehaviour {
    public GameObject Ruong;
    void OnClick() {
        Ruong.GetComponent<RuongScript>().onClick();
        MainCameraScript.Instance.RUBI -= 3;
        barScript.mBar.updateValue();
        RuongRBScript.mRuong.setOut();
    }
}
