/*
 * Production panel with three product slots and four machine-queue slots. PlantCrop and the SX
 * methods set the panel up for one product family: they toggle boardMay, btnSelect and muiten,
 * reset pos, and fill item1 to item3 with that family's ids. SXQueue fills the queue slots and
 * stores the machine type in tp. setInvisible later uses tp to choose which machine component on
 * objMayMoc receives setClick. Awake caches the three VatPhamScript components, and Start hides
 * the panel.
 */
using UnityEngine;

public class BoardSXScript : MonoBehaviour
{
    public GameObject itemSx1, itemSx2, itemSx3, muiten, btnSelect;
    public GameObject itemMay1, itemMay2, itemMay3, itemMay4, boardMay;
    public VatPhamScript item1, item2, item3;
    public static BoardSXScript mBoardSXScript;
    /// <summary>
    /// The left and right buttons read this: 0 pages through crops and 1 pages through food.
    /// </summary>
    public int type = -1;
    public int oldType = -1;
    /// <summary>
    /// Current page: 0 to 2 for crops, 0 to 1 for food.
    /// </summary>
    public int pos;
    public GameObject objMayMoc;
    /// <summary>
    /// Machine type from the last SXQueue call; it stays 0 until SXQueue runs.
    /// </summary>
    private int tp;

    void Awake()
    {
        mBoardSXScript = this;
        transform.gameObject.SetActive(true);
        item1 = itemSx1.GetComponent<VatPhamScript>();
        item2 = itemSx2.GetComponent<VatPhamScript>();
        item3 = itemSx3.GetComponent<VatPhamScript>();
    }
    void Start()
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {

    }
    public void setValue()
    {
        mBoardSXScript = this;
    }

    /// <summary>
    /// tp values 0 to 6 each select one machine script, and other values do nothing. Nothing
    /// happens either when objMayMoc is null.
    /// </summary>
    public void setInvisible(bool isV)
    {
        if (objMayMoc != null)
        {
            switch (tp)
            {
                case 0:
                    objMayMoc.GetComponent<MayTronTAScript>().setClick(isV);
                    break;
                case 1:
                    objMayMoc.GetComponent<MaySXBanhMyScript>().setClick(isV);
                    break;
                case 2:
                    objMayMoc.GetComponent<MaySXBoScript>().setClick(isV);
                    break;
                case 3:
                    objMayMoc.GetComponent<MaySXDuong>().setClick(isV);
                    break;
                case 4:
                    objMayMoc.GetComponent<MaySXBanhNgotScript>().setClick(isV);
                    break;
                case 5:
                    objMayMoc.GetComponent<MaySXBapRangScript>().setClick(isV);
                    break;
                case 6:
                    objMayMoc.GetComponent<MaySXAoLenScript>().setClick(isV);
                    break;
                default:
                    break;
            }

        }
    }
    /// <summary>
    /// Page p of the crops shows ids 3p to 3p+2, so page 1 holds 3 to 5. Only page 0 reactivates
    /// itemSx2, which SXBapRang hides; PlantCrop1 and PlantCrop2 leave it as it is.
    /// </summary>
    public void PlantCrop()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueTH(0);
        item2.setValueTH(1);
        item3.setValueTH(2);
    }
    public void PlantCrop1()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 1;
        item1.setValueTH(3);
        item2.setValueTH(4);
        item3.setValueTH(5);
    }
    public void PlantCrop2()
    {
        boardMay.SetActive(false);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 2;
        item1.setValueTH(6);
        item2.setValueTH(7);
        item3.setValueTH(8);
    }
    /// <summary>
    /// Uses only slots 1 and 3 and deactivates slot 2; the other setups show slot 2 again.
    /// </summary>
    public void SXBapRang()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(false);
        pos = 0;
        itemSx2.SetActive(false);
        item1.setValueBapRang(0);
        item3.setValueBapRang(1);
    }
    /// <summary>
    /// Like the food setups, this keeps btnSelect visible, while the other machine setups hide it.
    /// </summary>
    public void SXAoLen()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueAoLen(0);
        item2.setValueAoLen(1);
        item3.setValueAoLen(2);
    }
    public void SXBo()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueBo(0);
        item2.setValueBo(1);
        item3.setValueBo(2);
        
    }
    public void SXBanhMi()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueBanhMi(0);
        item2.setValueBanhMi(1);
        item3.setValueBanhMi(2);

    }
    public void SXBanhNgot()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueBanhNgot(0);
        item2.setValueBanhNgot(1);
        item3.setValueBanhNgot(2);
    }
    public void SXDuong()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(false);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueDuong(0);
        item2.setValueDuong(1);
        item3.setValueDuong(2);
    }
    /// <summary>
    /// wait holds the queued ids for itemMay2, itemMay3 and itemMay4 in that order, and -2 marks a
    /// slot that is not open. Only the first such slot gets setNotOpen. For example, wait {5, -2,
    /// -2} calls setNotOpen on itemMay3, while itemMay4 gets only setId(-2). wait needs at least
    /// three elements.
    /// </summary>
    public void SXQueue(int id , int[] wait, int type)
    {
        // Stored for setInvisible, which picks the machine component by this value.
        tp = type;
        itemMay1.GetComponent<ItemMayScript>().setId(id,type);
        itemMay3.GetComponent<ItemMay1Script>().setId(wait[1], type);
        itemMay4.GetComponent<ItemMay1Script>().setId(wait[2], type);
        itemMay2.GetComponent<ItemMay1Script>().setId(wait[0], type);
        if (wait[0] == -2)
        {
            itemMay2.GetComponent<ItemMay1Script>().setNotOpen(objMayMoc, type);
        }
        else if (wait[1] == -2)
        {
            itemMay3.GetComponent<ItemMay1Script>().setNotOpen(objMayMoc, type);
        }
        else if (wait[2] == -2)
        {
            itemMay4.GetComponent<ItemMay1Script>().setNotOpen(objMayMoc, type);
        }
    }
    /// <summary>
    /// Page 0 of the food shows ids 0 to 2, and SXThucAn1 shows page 1 with ids 3 to 5.
    /// </summary>
    public void SXThucAn()
    {
        boardMay.SetActive(true);
		btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 0;
        itemSx2.SetActive(true);
        item1.setValueThucAn(0);
        item2.setValueThucAn(1);
        item3.setValueThucAn(2);
    }
    /// <summary>
    /// Leaves itemSx2 as it is, unlike SXThucAn.
    /// </summary>
    public void SXThucAn1()
    {
        boardMay.SetActive(true);
        btnSelect.SetActive(true);
        muiten.SetActive(true);
        pos = 1;
        item1.setValueThucAn(3);
        item2.setValueThucAn(4);
        item3.setValueThucAn(5);
    }
}
