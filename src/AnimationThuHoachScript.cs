/*
 * Spawns reward items that fly from a world position to a target on screen, and shows one of two
 * storage notices for a few seconds. setStar, setRubi, setCoin and setTH each create itemPrf at
 * the start position, pass the start point, a target point and the count sl to its
 * MoveFollowCurve, and parent the copy under this object. setTH also starts a timer coroutine that
 * shows kho1 or kho2 for 3 seconds. Other scripts reach this component through the static mAniTH,
 * which Awake sets.
 */
using UnityEngine;
using System.Collections;

public class AnimationThuHoachScript : MonoBehaviour
{
    public GameObject kho1,kho2;
    public static AnimationThuHoachScript mAniTH;
    public GameObject endStar, endCoin, endKC;
    public GameObject itemPrf;

    /// <summary>
    /// Number of kho1 timers still waiting; kho1 hides only when the last one ends and this drops
    /// back to zero.
    /// </summary>
    private int _dHienThiDongThongBao;
    private int _dHienThiDongThongBao1;
    // Use this for initialization
    void Awake()
    {
        mAniTH = this;
    }
    void Start()
    {
        kho1.SetActive(false);
        kho2.SetActive(false);
    }
	
    // Update is called once per frame
    void Update()
    {
	
    }
    public void setStar(Vector3 spos, int sl)
    {
        GameObject obj = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        obj.GetComponent<MoveFollowCurve>().setPosStar(spos,endStar.transform.position,sl);
        obj.transform.parent = this.transform;
    }
    public void setRubi(Vector3 spos, int sl)
    {
        GameObject obj = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        obj.GetComponent<MoveFollowCurve>().setPosRubi(spos,endKC.transform.position,sl);
        obj.transform.parent = this.transform;
    }
    public void setCoin(Vector3 spos, int sl)
    {
        GameObject obj = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        obj.GetComponent<MoveFollowCurve>().setPosCoin(spos,endCoin.transform.position,sl);
        obj.transform.parent = this.transform;
    }
    /// <summary>
    /// t == 0 selects the kho1 notice and any other value selects kho2, while the flying item heads
    /// for kho1's position in both cases.
    /// </summary>
    public void setTH(Vector3 spos, Sprite img, int sl, int t)
    {
        if (t==0)
        {
             StartCoroutine(HienDongThongBaoK1());
        }
        else
        {
            StartCoroutine(HienDongThongBaoK2());
        }
        
        GameObject obj = Instantiate(itemPrf, spos, Quaternion.identity) as GameObject;
        obj.GetComponent<MoveFollowCurve>().setPosTH(spos,kho1.transform.position,img,sl);
        obj.transform.parent = this.transform;
    }

    IEnumerator HienDongThongBaoK1()
    {
        const int thoigianhiendong = 3;
        // Only the first timer of a burst switches the panels. For example, pickups at 0 s and 1 s
        // raise the counter to 2, and kho1 stays visible until the second timer ends at 4 s.
        if (_dHienThiDongThongBao == 0)
        {
            kho1.SetActive(true);
            kho2.SetActive(false);
            // Zeroing the other panel's counter lets its pending timers, which skip the decrement
            // at zero, end without hiding anything that is shown again later.
            _dHienThiDongThongBao1 = 0;
        }
        _dHienThiDongThongBao++;
        yield return new WaitForSeconds(thoigianhiendong);
        // If kho2 reset this counter meanwhile, it stays at zero, so the next kho1 pickup shows
        // kho1 again.
        if (_dHienThiDongThongBao > 0) _dHienThiDongThongBao--;
        if (_dHienThiDongThongBao == 0)
        {
            kho1.SetActive(false);
        }
    }

    IEnumerator HienDongThongBaoK2()
    {
        const int thoigianhiendong = 3;
        if (_dHienThiDongThongBao1 == 0)
        {
            kho2.SetActive(true);
            kho1.SetActive(false);
            _dHienThiDongThongBao = 0;
        }
        _dHienThiDongThongBao1++;
        yield return new WaitForSeconds(thoigianhiendong);
        if (_dHienThiDongThongBao1 > 0) _dHienThiDongThongBao1--;
        if (_dHienThiDongThongBao1 == 0)
        {
            kho2.SetActive(false);
        }
    }
}
