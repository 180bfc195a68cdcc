using UnityEngine;

public class Shop2Script : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Tab 2 button opens the animals list.
    /// </summary>
    void OnClick() {
        ShopScript.mShop.Item2Click();
    }
}
