/*
 * Drives one shop entry. A CreateItem method fills its sprite, name, price and, for two kinds,
 * time labels by index from the static ImageItemShopScript.mItem and ThuHoachScript.ListThuHoach
 * tables. It also stores the index and kind tag, and shows a lock overlay when the entry's level
 * is above the player's. ShopScript calls these on a prefab before cloning it, so each clone keeps
 * the tag and id. A click on an unlocked entry compares COIN with the price table chosen by the
 * tag, spawns the matching object at the camera, and closes the shop if it is open.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {
    /// <summary>
    /// price, time, barCoin1 and barTime form one layout; price2 and barCoin2 form the other;
    /// setPriceActive and setPrice2Active switch between them.
    /// </summary>
    public GameObject name;
    public GameObject price;
    public GameObject time;
    public GameObject image;
    public GameObject barCoin1;
    public GameObject barCoin2;
    public GameObject barTime;
    public GameObject price2;
    /// <summary>
    /// Lock overlay; while it is active in the hierarchy, OnClick does nothing.
    /// </summary>
    public GameObject close;

    /// <summary>
    /// Kind tag matched in OnClick against "chuong", "vat", "maymoc", "caytrong" and "trangtri";
    /// any other value spawns nothing.
    /// </summary>
    public string itemTag;
    /// <summary>
    /// Index into every per-kind table of the chosen kind, so it must be within the bounds of all
    /// of them.
    /// </summary>
    public int id;
    /// <summary>
    /// Last spawned instance, overwritten on each purchase.
    /// </summary>
    private GameObject item;

    void Awake() {
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void setTag(string t) {
        this.itemTag = t;
    }

    /// <summary>
    /// Sets tag and id first, so a clone made right after carries them, and uses the single-price
    /// layout. Lock example: LevelCote[id] = 5 with LEVEL = 4 makes 5 &lt;= 4 false, so close is
    /// shown.
    /// </summary>
    public void CreateItemCote(int id, string t) {
        itemTag = t;
        this.id = id;
        setPrice2Active();
        image.GetComponent<UI2DSprite>().sprite2D = ImageItemShopScript.mItem.SpritesCote[id];
        name.GetComponent<UILabel>().text = ImageItemShopScript.mItem.NameCote[id];
        price2.GetComponent<UILabel>().text = ThuHoachScript.ListThuHoach.PriceCote[id] + "";

        close.SetActive(false);
        if (ImageItemShopScript.mItem.LevelCote[id] <= MainCameraScript.Instance.LEVEL) {
            close.SetActive(false);
        } else {
            close.SetActive(true);
        }
    }

    public void CreateItemTrangTri(int id, string t) {
        itemTag = t;
        this.id = id;
        setPrice2Active();
        image.GetComponent<UI2DSprite>().sprite2D = ImageItemShopScript.mItem.SpritesTrangTri[id];
        name.GetComponent<UILabel>().text = ImageItemShopScript.mItem.NameTrangTri[id];
        price2.GetComponent<UILabel>().text = ThuHoachScript.ListThuHoach.PriceTrangTri[id] + "";
        if (ImageItemShopScript.mItem.LevelTrangTri[id] <= MainCameraScript.Instance.LEVEL) {
            close.SetActive(false);
        } else {
            close.SetActive(true);
        }
    }

    /// <summary>
    /// Animals and trees use the price-and-time layout; the time label shows the preformatted
    /// TimeAnimalStr entry.
    /// </summary>
    public void CreateItemAnimal(int id, string t) {
        itemTag = t;
        this.id = id;
        setPriceActive();
        image.GetComponent<UI2DSprite>().sprite2D = ImageItemShopScript.mItem.SpritesAni[id];
        name.GetComponent<UILabel>().text = ImageItemShopScript.mItem.NameAnimal[id];
        price.GetComponent<UILabel>().text = ThuHoachScript.ListThuHoach.PriceAnimal[id] + "";
        time.GetComponent<UILabel>().text = ImageItemShopScript.mItem.TimeAnimalStr[id] + "";
        if (ImageItemShopScript.mItem.LevelAnimal[id] <= MainCameraScript.Instance.LEVEL) {
            close.SetActive(false);
        } else {
            close.SetActive(true);
        }
    }

    public void CreateItemTree(int id, string t) {
        itemTag = t;
        this.id = id;
        setPriceActive();
        image.GetComponent<UI2DSprite>().sprite2D = ImageItemShopScript.mItem.SpritesTree[id];
        name.GetComponent<UILabel>().text = ImageItemShopScript.mItem.NameTree[id];
        price.GetComponent<UILabel>().text = ThuHoachScript.ListThuHoach.PriceTree[id] + "";
        time.GetComponent<UILabel>().text = ImageItemShopScript.mItem.TimeTreeStr[id] + "";
        if (ImageItemShopScript.mItem.LevelTree[id] <= MainCameraScript.Instance.LEVEL) {
            close.SetActive(false);
        } else {
            close.SetActive(true);
        }
    }

    public void CreateItemMayMoc(int id, string t) {
        itemTag = t;
        this.id = id;
        setPrice2Active();
        image.GetComponent<UI2DSprite>().sprite2D = ImageItemShopScript.mItem.SpritesMayMoc[id];
        name.GetComponent<UILabel>().text = ImageItemShopScript.mItem.NameMayMoc[id];
        price2.GetComponent<UILabel>().text = ThuHoachScript.ListThuHoach.PriceMayMoc[id] + "";
        if (ImageItemShopScript.mItem.LevelMayMoc[id] <= MainCameraScript.Instance.LEVEL) {
            close.SetActive(false);
        } else {
            close.SetActive(true);
        }
    }

    /// <summary>
    /// The two layout methods set exactly opposite states, so only one set of price widgets is
    /// visible at a time.
    /// </summary>
    private void setPriceActive() {
        price.transform.gameObject.SetActive(true);
        time.transform.gameObject.SetActive(true);
        barCoin1.transform.gameObject.SetActive(true);
        barTime.transform.gameObject.SetActive(true);

        barCoin2.transform.gameObject.SetActive(false);
        price2.transform.gameObject.SetActive(false);

    }
	
    private void setPrice2Active() {
        price.transform.gameObject.SetActive(false);
        time.transform.gameObject.SetActive(false);
        barCoin1.transform.gameObject.SetActive(false);
        barTime.transform.gameObject.SetActive(false);

        barCoin2.transform.gameObject.SetActive(true);
        price2.transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// NGUI click handler. Locked entries are ignored because close is active for them.
    /// </summary>
    void OnClick() {
        if (!close.activeInHierarchy) {
            if (itemTag == "chuong") {
                if(MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceCote[id]) {
                    MainCameraScript.isAddNew = true;
                    // isAddNew is raised before spawning; the new object appears at the main
                    // camera's position with no rotation.
                    item = Instantiate(ImageItemShopScript.mItem.ObjectsCote[id], Camera.main.transform.position, Quaternion.identity) as GameObject;
                    // Puts the root and its direct children on the "Default" sorting layer. The
                    // foreach visits only direct children, so deeper renderers keep their layer.
                    // The root needs a Renderer for this line to work.
                    item.transform.GetComponent<Renderer>().sortingLayerName = "Default";
                    foreach(Transform child in item.transform) {
                        if(child.transform.GetComponent<Renderer>() != null) {
                            child.transform.GetComponent<Renderer>().sortingLayerName = "Default";
                        }
                    }
                } else {
                    ThongBaoScript.mThongBao.setRun("You don't have enough coin.");
                }
                
            } else if (itemTag == "vat") {
				if(MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceAnimal[id]) {
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemAni [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					// Animals are scaled to 1.3 on x and y, keeping z at 1.
					item.transform.localScale = new Vector3(1.3f,1.3f,1);
					item.transform.GetComponent<Renderer>().sortingLayerName = "Default";
				} else {
					ThongBaoScript.mThongBao.setRun("You don't have enough coin.");
				}
            } else if (itemTag == "maymoc") {
                if (MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceMayMoc[id]) {

                    // While IsFirst is set, the shop arrow is hidden and the ArrowScript arrow is
                    // shown and moved to position 5.
                    if(MainCameraScript.IsFirst) {
                        ArrShopScript.mArr.transform.gameObject.SetActive(false);
                        ArrowScript.mArrow.gameObject.SetActive(true);
                        ArrowScript.mArrow.setPos(5);
                    }

                    MainCameraScript.isAddNew = true;
                    item = Instantiate(ImageItemShopScript.mItem.ObjectsItemMayMoc[id], Camera.main.transform.position, Quaternion.identity) as GameObject;
                    item.transform.GetComponent<Renderer>().sortingLayerName = "Default";
                    foreach (Transform child in item.transform) {
                        if (child.transform.GetComponent<Renderer>() != null) {
                            child.transform.GetComponent<Renderer>().sortingLayerName = "Default";
                        }
                    }
                } else {
                    ThongBaoScript.mThongBao.setRun("You don't have enough coin.");
                }
                
            } else if (itemTag == "caytrong") {
				if(MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceTree[id]) {
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemTree [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					item.transform.GetComponent<Renderer>().sortingLayerName = "Default";
				} else {
					ThongBaoScript.mThongBao.setRun("You don't have enough coin.");
				}
            } else if (itemTag == "trangtri") {
				if(MainCameraScript.Instance.COIN >= ThuHoachScript.ListThuHoach.PriceTrangTri[id]) {
					MainCameraScript.isAddNew = true;
					item = Instantiate (ImageItemShopScript.mItem.ObjectsItemTrangTri [id], Camera.main.transform.position, Quaternion.identity) as GameObject;
					item.transform.GetComponent<Renderer>().sortingLayerName = "Default";
				} else {
					ThongBaoScript.mThongBao.setRun("You don't have enough coin.");
				}
            }

            // Runs after every tag branch, including the not-enough-coin case, so any click on an
            // unlocked entry starts the slide-out while isShop is set.
            if (MainCameraScript.isShop) {
                ShopScript.mShop.SetOnBoardOut();
            }
        }
    }
}
