using UnityEngine;

public class Shop3Script : MonoBehaviour {

    public GameObject arr;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// During the first-run guide, opening the machine tab swaps the guide arrow for this tab's own
    /// arrow.
    /// </summary>
    void OnClick() {
        if(MainCameraScript.IsFirst) {
            ArrowScript.mArrow.gameObject.SetActive(false);
            arr.SetActive(true);
        }
        ShopScript.mShop.Item3Click();
    }
}
