/*
 * Manages an animal pen with up to NumAni animal slots, item1 to item5, that always fill in order.
 * SetData restores the pen from a colon-separated list of each animal's TimeBg, and GetData writes
 * the same format back. numHT counts the active animals. addAni charges for one more animal and
 * activates the next slot, and setAdd charges for the pen itself. Click opens the shared animal
 * board for an owned, non-empty pen, and setDefault and setBegin move the pen's renderers between
 * sorting layers.
 */
using UnityEngine;

public class AnimalCoteScript : MonoBehaviour
{
    /// <summary>
    /// Index into the ThuHoachScript and shop tables. The pen price and pen name use ID + 1, while
    /// the animal price and KhoScript.ThucAns use ID directly.
    /// </summary>
    public int ID;
    public GameObject bg;
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject Bottom;
    /// <summary>
    /// Pen capacity. addAni stops at it, and setDefault and setBegin only touch item4 and item5
    /// when it is exactly 5.
    /// </summary>
    public int NumAni;
    /// <summary>
    /// True while the pen is still being placed. Both SetData and setAdd clear it, and Click
    /// ignores the pen while it is set.
    /// </summary>
    public bool isAdd = true;
    private string bgLayer = "background";
    /// <summary>
    /// Number of active animals. addAni shows the slot at position numHT after incrementing, so
    /// slots fill from item1 upward.
    /// </summary>
    public int numHT = 0;

    // Use this for initialization
    void Start()
    {
        // Depth follows height, z = y / MapHalfHeight. For example, with MapHalfHeight = 10 a pen at y = 4 gets z = 0.4.
        float z = transform.position.y / MainCameraScript.MapHalfHeight;
        transform.position += new Vector3(0, 0, z - transform.position.z);
    }

    /// <summary>
    /// Each colon-separated field is one animal's TimeBg, applied in slot order. The nested checks
    /// stop at the first empty field, so "100::300" activates only item1 and leaves numHT at 1. If
    /// a field is not numeric, double.Parse throws after the earlier slots are already active.
    /// </summary>
    public void SetData(string t)
    {
        // A loaded pen counts as owned, so adding mode is turned off here and on its ChuongScript
        // bottom.
        isAdd = false;
        numHT = 0;
        Bottom.GetComponent<ChuongScript>().isAddNew = false;
        if (t != null && t != string.Empty)
        {
            string[] datas = t.Split(new char[] { ':' });
            if (datas.Length > 0 && datas[0] != null && datas[0] != string.Empty)
            {
                item1.SetActive(true);
                item1.GetComponent<AnimalScript>().setTimeBg(double.Parse(datas[0]));
                numHT++;
                if (datas.Length > 1 && datas[1] != null && datas[1] != string.Empty)
                {
                    item2.SetActive(true);
                    item2.GetComponent<AnimalScript>().setTimeBg(double.Parse(datas[1]));
                    numHT++;
                    if (datas.Length > 2 && datas[2] != null && datas[2] != string.Empty)
                    {
                        item3.SetActive(true);
                        item3.GetComponent<AnimalScript>().setTimeBg(double.Parse(datas[2]));
                        numHT++;
                        if (datas.Length > 3 && datas[3] != null && datas[3] != string.Empty)
                        {
                            item4.SetActive(true);
                            item4.GetComponent<AnimalScript>().setTimeBg(double.Parse(datas[3]));
                            numHT++;
                            if (datas.Length > 4 && datas[4] != null && datas[4] != string.Empty)
                            {
                                item5.SetActive(true);
                                item5.GetComponent<AnimalScript>().setTimeBg(double.Parse(datas[4]));
                                numHT++;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirror of SetData. It walks the slots in order and stops at the first inactive one. With
    /// item1 and item2 active and TimeBg values 100 and 250, the result is "100:250". An empty pen
    /// gives an empty string.
    /// </summary>
    public string GetData()
    {
        string t = string.Empty;
        if (item1 != null && item1.activeInHierarchy)
        {
            t += item1.GetComponent<AnimalScript>().TimeBg;
            if (item2 != null && item2.activeInHierarchy)
            {
                t += ":" + item2.GetComponent<AnimalScript>().TimeBg;
                if (item3 != null && item3.activeInHierarchy)
                {
                    t += ":" + item3.GetComponent<AnimalScript>().TimeBg;
                    if (item4 != null && item4.activeInHierarchy)
                    {
                        t += ":" + item4.GetComponent<AnimalScript>().TimeBg;
                        if (item5 != null && item5.activeInHierarchy)
                        {
                            t += ":" + item5.GetComponent<AnimalScript>().TimeBg;
                        }
                    }
                }
            }
        }
        return t;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Puts the pen and its animals on the Default sorting layer. Pens with NumAni other than 5
    /// never touch item4 or item5 here.
    /// </summary>
    public void setDefault()
    {
        bg.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item1.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item2.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        item3.transform.GetComponent<Renderer>().sortingLayerName = "Default";

        if (NumAni == 5)
        {
            item4.transform.GetComponent<Renderer>().sortingLayerName = "Default";
            item5.transform.GetComponent<Renderer>().sortingLayerName = "Default";
        }
    }

    /// <summary>
    /// Reverse of setDefault: returns the same renderers to the layer named in bgLayer.
    /// </summary>
    public void setBegin()
    {
        bg.transform.GetComponent<Renderer>().sortingLayerName = bgLayer;
        item1.transform.GetComponent<Renderer>().sortingLayerName = bgLayer;
        item2.transform.GetComponent<Renderer>().sortingLayerName = bgLayer;
        item3.transform.GetComponent<Renderer>().sortingLayerName = bgLayer;
        if (NumAni == 5)
        {
            item4.transform.GetComponent<Renderer>().sortingLayerName = bgLayer;
            item5.transform.GetComponent<Renderer>().sortingLayerName = bgLayer;
        }
    }

    /// <summary>
    /// Finishes buying the pen. It charges PriceCote[ID + 1], refreshes the bar and registers the
    /// pen in ListAnimalCoteScript.ListMay.
    /// </summary>
    public void setAdd()
    {
        isAdd = false;
        MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceCote[ID + 1];
        barScript.mBar.updateValue();
        ListAnimalCoteScript.ListMay.Add(transform.gameObject);
    }

    /// <summary>
    /// Buys one animal when there is room. It increments the food count for this ID, charges
    /// PriceAnimal[ID], then activates the slot for the new count. For example, with two animals
    /// present numHT becomes 3 and item3 is shown. setTH(false) makes the new animal start hungry.
    /// </summary>
    public void addAni()
    {
        if (numHT < NumAni)
        {
            KhoScript.mKho.ThucAns[ID]++;
            numHT++;
            MainCameraScript.Instance.COIN -= ThuHoachScript.ListThuHoach.PriceAnimal[ID];
            barScript.mBar.updateValue();
            switch (numHT)
            {
                case 1:
                    {
                        item1.SetActive(true);
                        item1.GetComponent<AnimalScript>().setTH(false);
                        break;
                    }
                case 2:
                    {
                        item2.SetActive(true);
                        item2.GetComponent<AnimalScript>().setTH(false);
                        break;
                    }
                case 3:
                    {
                        item3.SetActive(true);
                        item3.GetComponent<AnimalScript>().setTH(false);
                        break;
                    }
                case 4:
                    {
                        item4.SetActive(true);
                        item4.GetComponent<AnimalScript>().setTH(false);
                        break;
                    }
                case 5:
                    {
                        item5.SetActive(true);
                        item5.GetComponent<AnimalScript>().setTH(false);
                        break;
                    }
            }
        }
        else
        {
            // On a full pen, shows a message built from NameCote[ID + 1], which uses the same
            // offset as PriceCote.
            ThongBaoScript.mThongBao.setRun(ImageItemShopScript.mItem.NameCote[ID + 1] + " is full!");
        }
    }

    /// <summary>
    /// Only an owned pen with at least one animal responds. While MainCameraScript.IsFirst is set,
    /// the board opens only if HDAni is also set, and then the arrow moves to step 7. The sound
    /// plays whenever the outer check passes.
    /// </summary>
    public void Click()
    {
        if (!isAdd && numHT > 0)
        {
            if (!MainCameraScript.IsFirst)
            {
                // Places the board 0.7 units left of the pen and 0.3 units above it.
                BoardAnimalScript.mBoard.Trans.position = transform.position - new Vector3(0.7f, -0.3f, 0);
                BoardAnimalScript.mBoard.setTh(ID);
            }
            else if (MainCameraScript.HDAni)
            {
                BoardAnimalScript.mBoard.Trans.position = transform.position - new Vector3(0.7f, -0.3f, 0);
                BoardAnimalScript.mBoard.setTh(ID);
                ArrowScript.mArrow.setPos(7);
            }

            FarmAudios.Instance.PlaySoundEffect(ID);
        }
    }
}
