using UnityEngine;

public class Shop1Script : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Tab 1 button opens the pens list.
    /// </summary>
    void OnClick() {
        print("down");
        ShopScript.mShop.Item1Click();
    }
}
