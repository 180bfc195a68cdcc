/*
 * Food panel for animals, hidden at Start: setTh clears isBoardAni, shows the panel again through
 * the cached Trans, and fills the ThucAn item with the given id.
 */
using UnityEngine;

public class BoardAnimalScript : MonoBehaviour
{
    public static BoardAnimalScript mBoard;
    public GameObject BanTay;
    public GameObject ThucAn;
    public Transform Trans;
    public VatPhamScript item;
    void Awake()
    {
        mBoard = this;
        Trans = mBoard.transform;
        item = ThucAn.GetComponent<VatPhamScript>();
    }
    void Start()
    {
        this.gameObject.SetActive(false);
    }
    public void setTh(int id)
    {
        MainCameraScript.isBoardAni = false;
            Trans.gameObject.SetActive(true);
        
        item.setValueThucAn(id);
    }
}
