/*
 * Notice above an animal that shows either its food icon or its product icon, and it starts hidden
 * from Awake. setThucAn does not activate the notice itself, so callers activate it first.
 */
using UnityEngine;

public class AnimalTBScript : MonoBehaviour
{
    public GameObject ThucAn;
    public GameObject SanPham;
    // Use this for initialization
    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void setThucAn()
    {
        ThucAn.SetActive(true);
        SanPham.SetActive(false);
    }

    public void setSanPham()
    {
        transform.gameObject.SetActive(true);
        ThucAn.SetActive(false);
        SanPham.SetActive(true);

    }

    public void setInVisible()
    {
        transform.gameObject.SetActive(false);
    }
}
