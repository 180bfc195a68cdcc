/*
 * Holds the object, gem count and type set by SubKCScript.setSub. A click closes the popup first;
 * then, if RUBI covers the count, it calls subItem on the object's VatPhamScript for type 0 or on
 * its DatScript otherwise, and deducts the gems.
 */
using UnityEngine;

public class SubRubiScript : MonoBehaviour {

    private GameObject mObj;
    private int soluong;
    private int type;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void setValue(GameObject obj, int sl, int t) {
        mObj = obj;
        soluong = sl;
        type = t;
    }

    void OnClick() {
        SubKCScript.mSub.setOut();
        if(MainCameraScript.Instance.RUBI >= soluong) {
            if(type == 0) {
                mObj.GetComponent<VatPhamScript>().subItem();
            } else {
                mObj.GetComponent<DatScript>().subItem();
            }
            MainCameraScript.Instance.RUBI -= soluong;
            barScript.mBar.updateValue();
        } else {
            ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
        }
    }

}
