/*
 * Runs the shop board. Each of the five tab handlers highlights one tab marker, shows one item
 * list and hides the other four. On a first visit it fills that list by configuring the ItemPref
 * prefab's ItemScript for each index and cloning it into the list's UIGrid. mShop is set in Awake
 * so other scripts can reach it; Start opens the first tab and then caches the Animator that
 * SetOnBoardIn and SetOnBoardOut drive through the "ShopState" integer. The open/close pair also
 * toggles MainCameraScript.isClick and isShop and shows or hides the shop and move buttons.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour {
    public GameObject item11;
    public GameObject item12;

    public GameObject item21;
    public GameObject item22;

    public GameObject item31;
    public GameObject item32;

    public GameObject item41;
    public GameObject item42;

    public GameObject item51;
    public GameObject item52;

    /// <summary>
    /// One list parent per tab, each holding a UIGrid that lays out its clones.
    /// </summary>
    public GameObject ListItemCote;
    public GameObject ListAni;
    public GameObject ListMayMoc;
    public GameObject ListTree;
    public GameObject ListTrangTri;

    /// <summary>
    /// Template whose ItemScript is rewritten before each clone. AddChild copies its values at that
    /// moment, so the template itself ends up holding the last index configured.
    /// </summary>
    public GameObject ItemPref;

    public GameObject btnShop;
    public GameObject btnMove;

    public GameObject ItemWater;
    private Animator mAni;
    /// <summary>
    /// Static instance set in Awake; the last ShopScript to wake is the one kept.
    /// </summary>
    public static ShopScript mShop;
    void Awake() {
        mShop = this;
    }
    // Use this for initialization
    void Start() {
        // Item1Click does not use mAni, so it can run before the Animator is cached; SetOnBoardIn
        // and SetOnBoardOut need Start to have run first.
        Item1Click();
        mAni = GetComponent<Animator>();
    }

    /// <summary>
    /// Blocks clicks through isClick, starts state 1 and hides the shop and move buttons; isShop is
    /// raised later, by EndBroadIn.
    /// </summary>
    public void SetOnBoardIn() {
        MainCameraScript.isClick = false;
        mAni.SetInteger("ShopState", 1);
        btnShop.transform.gameObject.SetActive(false);
        btnMove.transform.gameObject.SetActive(false);
    }

    public void EndBroadIn() {
        MainCameraScript.isShop = true;
    }
    public void EndBroadOut() {
        MainCameraScript.isShop = false;
        MainCameraScript.isClick = true;
        btnShop.transform.gameObject.SetActive(true);
        btnMove.transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears isShop at once and starts state 2; isClick and the buttons come back only in
    /// EndBroadOut.
    /// </summary>
    public void SetOnBoardOut() {
        MainCameraScript.isShop = false;
        mAni.SetInteger("ShopState", 2);
    }

    public void Item1Click() {
        item11.transform.gameObject.SetActive(true);

        item21.transform.gameObject.SetActive(false);

        item31.transform.gameObject.SetActive(false);

        item41.transform.gameObject.SetActive(false);

        item51.transform.gameObject.SetActive(false);

        ListItemCote.transform.gameObject.SetActive(true);

        ListTrangTri.transform.gameObject.SetActive(false);

        ListAni.transform.gameObject.SetActive(false);

        ListTree.transform.gameObject.SetActive(false);

        ListMayMoc.transform.gameObject.SetActive(false);

        // Fills only an empty list, so reopening a tab reuses its entries. Example: a SpritesCote
        // of length 6 gives 6 clones with ids 0 to 5 and tag "chuong".
        if(ListItemCote.transform.childCount <= 0) {
            for(int i = 0; i < ImageItemShopScript.mItem.SpritesCote.Length; i++) {
                ItemPref.transform.GetComponent<ItemScript>().CreateItemCote(i, "chuong");
                NGUITools.AddChild(ListItemCote, ItemPref);

                // Reposition runs inside the loop, once for each child added.
                UIGrid grid = ListItemCote.GetComponent<UIGrid>();

                grid.Reposition();
            }
        }
    }
	
    public void Item2Click() {
        item11.transform.gameObject.SetActive(false);

        item21.transform.gameObject.SetActive(true);

        item31.transform.gameObject.SetActive(false);

        item41.transform.gameObject.SetActive(false);

        item51.transform.gameObject.SetActive(false);

        ListItemCote.transform.gameObject.SetActive(false);

        ListTrangTri.transform.gameObject.SetActive(false);

        ListAni.transform.gameObject.SetActive(true);

        ListTree.transform.gameObject.SetActive(false);

        ListMayMoc.transform.gameObject.SetActive(false);

        if (ListAni.transform.childCount <= 0) {
            for (int i = 0; i < ImageItemShopScript.mItem.SpritesAni.Length; i++) {
				ItemPref.transform.GetComponent<ItemScript> ().CreateItemAnimal (i,"vat");
                NGUITools.AddChild(ListAni, ItemPref);

                UIGrid grid = ListAni.GetComponent<UIGrid>();

                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Destroys the first child of ListMayMoc; the list must have at least one child.
    /// </summary>
    public void DeleteWater() {
        NGUITools.Destroy(ListMayMoc.transform.GetChild(0).gameObject);
    }

    public void Item3Click() {
        item11.transform.gameObject.SetActive(false);

        item21.transform.gameObject.SetActive(false);

        item31.transform.gameObject.SetActive(true);

        item41.transform.gameObject.SetActive(false);

        item51.transform.gameObject.SetActive(false);

        ListItemCote.transform.gameObject.SetActive(false);

        ListTrangTri.transform.gameObject.SetActive(false);

        ListAni.transform.gameObject.SetActive(false);

        ListTree.transform.gameObject.SetActive(false);

        ListMayMoc.transform.gameObject.SetActive(true);

        // This list counts as unfilled with up to one child. When isWater is set, that child is
        // destroyed before filling. Example: one child and isWater true means the child is
        // destroyed, then one clone is added per SpritesMayMoc entry.
        if (ListMayMoc.transform.childCount <= 1) {

            if(MainCameraScript.isWater) {
                DeleteWater();
            }

            for (int i = 0; i < ImageItemShopScript.mItem.SpritesMayMoc.Length; i++) {
                ItemPref.transform.GetComponent<ItemScript>().CreateItemMayMoc(i, "maymoc");
                NGUITools.AddChild(ListMayMoc, ItemPref);

                UIGrid grid = ListMayMoc.GetComponent<UIGrid>();

                grid.Reposition();
            }
        }
    }
	
    public void Item4Click() {
        item11.transform.gameObject.SetActive(false);

        item21.transform.gameObject.SetActive(false);

        item31.transform.gameObject.SetActive(false);

        item41.transform.gameObject.SetActive(true);

        item51.transform.gameObject.SetActive(false);

        ListItemCote.transform.gameObject.SetActive(false);

        ListTrangTri.transform.gameObject.SetActive(false);

        ListAni.transform.gameObject.SetActive(false);

        ListTree.transform.gameObject.SetActive(true);

        ListMayMoc.transform.gameObject.SetActive(false);

        if (ListTree.transform.childCount <= 0) {
            for (int i = 0; i < ImageItemShopScript.mItem.SpritesTree.Length; i++) {
                ItemPref.transform.GetComponent<ItemScript>().CreateItemTree(i, "caytrong");
                NGUITools.AddChild(ListTree, ItemPref);

                UIGrid grid = ListTree.GetComponent<UIGrid>();

                grid.Reposition();
            }
        }
    }

    public void Item5Click() {
        item11.transform.gameObject.SetActive(false);

        item21.transform.gameObject.SetActive(false);

        item31.transform.gameObject.SetActive(false);

        item41.transform.gameObject.SetActive(false);

        item51.transform.gameObject.SetActive(true);

        ListItemCote.transform.gameObject.SetActive(false);

        ListTrangTri.transform.gameObject.SetActive(true);

        ListAni.transform.gameObject.SetActive(false);

        ListTree.transform.gameObject.SetActive(false);

        ListMayMoc.transform.gameObject.SetActive(false);

        if (ListTrangTri.transform.childCount <= 0) {
            for (int i = 0; i < ImageItemShopScript.mItem.SpritesTrangTri.Length; i++) {
                ItemPref.transform.GetComponent<ItemScript>().CreateItemTrangTri(i, "trangtri");
                NGUITools.AddChild(ListTrangTri, ItemPref);

                UIGrid grid = ListTrangTri.GetComponent<UIGrid>();

                grid.Reposition();
            }
        }
    }
}
