/*
 * Shows one requirement row: the item's sprite, a held/needed label read from KhoScript stock, and
 * a check mark when enough is held. The slot triple is category, index and count, as on the cards,
 * and a category of -1 hides the row. A short row sets ListItemOrderScript.mList.isEnough to
 * false. Rows only ever clear that flag and never set it.
 */
using UnityEngine;

public class ItemOrderScript : MonoBehaviour {

	public GameObject soluong;
	public GameObject image;
	public GameObject check;
	/// <summary>
	/// Holds the category of the last slot passed in, or -1 for a hidden row.
	/// </summary>
	public int v = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setValue(int[] v){
		// The parameter shadows the field, so this.v is needed to store the category.
		this.v = v [0];
        if (v[0] == -1)
        {
            transform.gameObject.SetActive(false);
        }
        else
        {
            transform.gameObject.SetActive(true);
            // Each case pairs a KhoScript stock array with a ThuHoachScript sprite array at the
            // same index v[1]. Slot (5, 1, 4) with Bos[1] = 6 shows "6/4" and the check mark.
            switch (v[0])
            {
                case 0:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.ThuHoachSprites[v[1]];
                    // The label reads held/needed, for example "3/5" when 3 are held and 5 are
                    // needed.
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.ThuHoachs[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.ThuHoachs[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        // Only a row that falls short writes the shared flag, so a single short
                        // row marks the whole order as short.
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;
                case 1:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.SPGiaSucSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.SPGiaSucs[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.SPGiaSucs[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;
                case 2:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.CayLauNams[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.CayLauNams[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.CayLauNams[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;
                // No case handles category 3. Categories 4-9 follow the same numbering as
                // DonHangScript.check.
                case 4:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.BanhMiSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.BanhMis[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.BanhMis[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;

                // Card slots roll indices 0-2 for category 5, so Bos and BoSprites both need those
                // entries.
                case 5:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.BoSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.Bos[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.Bos[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;

                case 6:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.DuongSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.Duongs[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.Duongs[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;

                case 7:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.BanhNgotSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.BanhNgots[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.BanhNgots[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;

                // Category 8 indices are rolled from 0-1 only.
                case 8:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.BapRangSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.BapRangs[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.BapRangs[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;

                case 9:
                    image.GetComponent<UI2DSprite>().sprite2D = ThuHoachScript.ListThuHoach.AoLenSprites[v[1]];
                    soluong.GetComponent<UILabel>().text = KhoScript.mKho.AoLens[v[1]].ToString() + "/" + v[2].ToString();
                    if (KhoScript.mKho.AoLens[v[1]] >= v[2])
                    {
                        check.SetActive(true);
                    }
                    else
                    {
                        check.SetActive(false);
                        ListItemOrderScript.mList.isEnough = false;
                    }
                    break;

                // Category 3 or any unknown value leaves the row active with whatever sprite,
                // label and check state it had before.
                default:

                    break;
            }
        }
	}
	
}
