using UnityEngine;

public class Shop4Script : MonoBehaviour {

    public GameObject ListItemCote;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Tab 4 button opens the fruit trees list.
    /// </summary>
    void OnClick() {
        ShopScript.mShop.Item4Click();
    }
}
