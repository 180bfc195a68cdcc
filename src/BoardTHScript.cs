/*
 * Action panel with four item slots, of which each method shows exactly one. THCay shows itemSx2,
 * THCon shows itemSx1 and Water shows itemSx4. The Pha methods show itemSx3 and pass the clicked
 * object to its VatPhamScript.setVatCan with "vatpham" and a number that depends on the method.
 * The panel is hidden at Start.
 */
using UnityEngine;

public class BoardTHScript : MonoBehaviour
{
    public static BoardTHScript mBoardTH;
    public GameObject itemSx1, itemSx2, itemSx3, itemSx4;

    void Awake()
    {
        mBoardTH = this;
    }
	// Use this for initialization
    void Start()
    {
        this.gameObject.SetActive(false);
    }
    public void THCay(GameObject obj)
    {
        itemSx1.SetActive(false);
        itemSx3.SetActive(false);
        itemSx4.SetActive(false);
        itemSx2.SetActive(true);
    }
    public void THCon()
    {
        itemSx1.SetActive(true);
        itemSx3.SetActive(false);
        itemSx4.SetActive(false);
        itemSx2.SetActive(false);
    }
    public void Water()
    {
        itemSx1.SetActive(false);
        itemSx3.SetActive(false);
        itemSx4.SetActive(true);
        itemSx2.SetActive(false);
    }
    public void PhaDaTo(GameObject obj)
    {
        itemSx1.SetActive(false);
        itemSx3.SetActive(true);
        itemSx4.SetActive(false);
        itemSx2.SetActive(false);
        // The third argument differs per method: 1 here, 4 in PhaDaNho, 6 in PhaCayTo, 2 in
        // PhaCayNho and 0 in PhaHoNuoc.
        itemSx3.GetComponent<VatPhamScript>().setVatCan(obj,"vatpham",1);
    }
    public void PhaDaNho(GameObject obj)
    {
        itemSx1.SetActive(false);
        itemSx3.SetActive(true);
        itemSx4.SetActive(false);
        itemSx2.SetActive(false);
        itemSx3.GetComponent<VatPhamScript>().setVatCan(obj, "vatpham", 4);
    }
    public void PhaCayTo(GameObject obj)
    {
        itemSx1.SetActive(false);
        itemSx3.SetActive(true);
        itemSx4.SetActive(false);
        itemSx2.SetActive(false);
        itemSx3.GetComponent<VatPhamScript>().setVatCan(obj, "vatpham", 6);
    }
    public void PhaCayNho(GameObject obj)
    {
        itemSx1.SetActive(false);
        itemSx4.SetActive(false);
        itemSx3.SetActive(true);
        itemSx2.SetActive(false);
        itemSx3.GetComponent<VatPhamScript>().setVatCan(obj, "vatpham", 2);
    }
    public void PhaHoNuoc(GameObject obj)
    {
        itemSx1.SetActive(false);
        itemSx4.SetActive(false);
        itemSx3.SetActive(true);
        itemSx2.SetActive(false);
        itemSx3.GetComponent<VatPhamScript>().setVatCan(obj, "vatpham", 0);
    }
}
