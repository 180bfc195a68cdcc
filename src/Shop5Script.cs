using UnityEngine;

public class Shop5Script : MonoBehaviour {

    public GameObject ListItemCote;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Tab 5 button opens the decorations list.
    /// </summary>
    void OnClick() {
        ShopScript.mShop.Item5Click();
    }
}
