/*
 * Decoration panel: SetObj stores the selected object, and the rotate and remove clicks forward to
 * its ItemTrangTriScript, so SetObj must run first or trangTri is null.
 */
using UnityEngine;

public class BoardTrangTriScript : MonoBehaviour
{
    public static BoardTrangTriScript mBoard;
    private GameObject trangTri;

    void Awake()
    {
        mBoard = this;
    }
	// Use this for initialization
    void Start()
    {
        this.gameObject.SetActive(false);
    }
    public void SetObj(GameObject obj)
    {
        trangTri = obj;
    }
    public void ClickRotation()
    {
        trangTri.GetComponent<ItemTrangTriScript>().setRotation();
    }
    public void ClickRemove()
    {
        trangTri.GetComponent<ItemTrangTriScript>().setRemove();
    }
}
