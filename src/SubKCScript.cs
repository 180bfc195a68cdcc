/*
 * Controls a popup with two modes. setSub shows one item and a gem button, and passes the object,
 * count and type to that button's SubRubiScript. setNangCapKho1 and setNangCapKho2 show three
 * stored VatPhams entries against NUMK1 or NUMK2 plus an upgrade button, after checkKho1 or
 * checkKho2 works out the gem cost kc and the counts sitem1–3. subKho1 and subKho2 spend those
 * cached values, so the matching check must run first. Start caches the Animator and hides the
 * object; setIn and setOut drive "mState" and isClick.
 */
using UnityEngine;

public class SubKCScript : MonoBehaviour {
    /// <summary>
    /// Last count passed to setSub.
    /// </summary>
    public static int SL;
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;

    public GameObject tbNangCap;
    public GameObject Name;
    public GameObject btnSub;
    public GameObject btnNangCap;

    /// <summary>
    /// Gem cost and per-slot item counts from the most recent checkKho call.
    /// </summary>
    private int kc = 0;
    private int sitem1 = 0;
    private int sitem2 = 0;
    private int sitem3 = 0;

    private Animator mAni;
    public static SubKCScript mSub = null;

    void Awake() {
        mSub = this;
    }
    // Use this for initialization
    void Start() {
        mAni = transform.GetComponent<Animator>();
        gameObject.SetActive(false);
    }
	
    public void setIn() {
        MainCameraScript.isClick = false;
        mAni.SetInteger("mState", 1);
    }

    /// <summary>
    /// Type 0 takes the sprite from obj's SpriteRenderer; any other type looks up ThuHoachSprites
    /// by the DatScript id.
    /// </summary>
    public void setSub(GameObject obj, int sl, int type) {
        btnNangCap.SetActive(false);
        btnSub.SetActive(true);

        item2.SetActive(false);
        item3.SetActive(false);
        tbNangCap.SetActive(false);

        if(type == 0) {
            item1.GetComponent<ItemKhoScript>().setValue(obj.GetComponent<SpriteRenderer>().sprite, "1");
        } else {
            item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThuHoachSprites[obj.GetComponent<DatScript>().getID()], "1");
        }

        SL = sl;
        Name.GetComponent<UILabel>().text = "Warning";
        btnSub.GetComponent<SubRubiScript>().setValue(obj, sl, type);
        btnSub.GetComponent<UILabel>().text = "" + sl;
    }

    public void setNangCapKho1() {
        checkKho1();
        
        Name.GetComponent<UILabel>().text = "Granary";
        btnNangCap.SetActive(true);
        btnNangCap.GetComponent<NangCapScript>().setType(2);
        btnSub.SetActive(false);

        item2.SetActive(true);
        item3.SetActive(true);
        tbNangCap.SetActive(true);
        

        item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[3], "" + KhoScript.mKho.VatPhams[3] + "/" + MainCameraScript.Instance.NUMK1);
        item2.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[5], "" + KhoScript.mKho.VatPhams[5] + "/" + MainCameraScript.Instance.NUMK1);
        item3.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[7], "" + KhoScript.mKho.VatPhams[7] + "/" + MainCameraScript.Instance.NUMK1);
        
        // The capacity shown is (NUMK1 + 1) * 50, so NUMK1 = 3 gives 200; the gem part is added
        // only when kc > 0.
        tbNangCap.GetComponent<UILabel>().text = "Enlarge capacity to " + (MainCameraScript.Instance.NUMK1 + 1)*50;
        if(kc > 0)
        tbNangCap.GetComponent<UILabel>().text = "Enlarge capacity to " + (MainCameraScript.Instance.NUMK1 + 1) * 50 +" with "+kc+ " Gems";
    }

    /// <summary>
    /// NUMK1 is incremented before the reward, so the reward uses the new value: going from 3 to 4
    /// gives 10 * 3 = 30 STAR. The items taken are the sitem counts, capped at what is held, and kc
    /// gems cover the shortfall.
    /// </summary>
    public void subKho1() {
        print("KC=" + kc);
        if(MainCameraScript.Instance.RUBI >= kc) {
            MainCameraScript.Instance.NUMK1++;
            KhoScript.mKho.VatPhams[3] -= sitem1;
            KhoScript.mKho.VatPhams[5] -= sitem2;
            KhoScript.mKho.VatPhams[7] -= sitem3;
            MainCameraScript.Instance.RUBI -= kc;
            AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 10 * (MainCameraScript.Instance.NUMK1-1));
            MainCameraScript.Instance.STAR += 10 * (MainCameraScript.Instance.NUMK1 - 1);
            barScript.mBar.updateValue();
            ThongBaoSuccessScript.mThongBao.setRun("Upgrade successful!");
        } else {
            ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
        }
    }

    /// <summary>
    /// Same as subKho1 for slots 8–10 and NUMK2. NUMK2 rises after the deductions but before the
    /// reward, which gives the same result.
    /// </summary>
    public void subKho2() {
        if (MainCameraScript.Instance.RUBI >= kc) {
            KhoScript.mKho.VatPhams[8] -= sitem1;
            KhoScript.mKho.VatPhams[9] -= sitem2;
            KhoScript.mKho.VatPhams[10] -= sitem3;
            MainCameraScript.Instance.RUBI -= kc;
            MainCameraScript.Instance.NUMK2++;
            AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 10 * (MainCameraScript.Instance.NUMK2 - 1));
            MainCameraScript.Instance.STAR += 10 * (MainCameraScript.Instance.NUMK2 - 1);
            barScript.mBar.updateValue();
            ThongBaoSuccessScript.mThongBao.setRun("Upgrade successful!");
        } else {
            ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
        }
    }

    /// <summary>
    /// Each of slots 3, 5 and 7 needs NUMK1 units. A shortfall costs 8 gems per missing unit and
    /// caps the take at the amount held. Example: NUMK1 = 3 with 1, 3 and 0 held gives kc = 2*8 +
    /// 3*8 = 40 and sitem = 1, 3, 0.
    /// </summary>
    public void checkKho1() {
        kc = 0;

        sitem1 = MainCameraScript.Instance.NUMK1;
        sitem2 = MainCameraScript.Instance.NUMK1;
        sitem3 = MainCameraScript.Instance.NUMK1;

        if(KhoScript.mKho.VatPhams[3] < MainCameraScript.Instance.NUMK1) {
            kc += (MainCameraScript.Instance.NUMK1 - KhoScript.mKho.VatPhams[3]) * 8;
            sitem1 = KhoScript.mKho.VatPhams[3];
        }
        if (KhoScript.mKho.VatPhams[5] < MainCameraScript.Instance.NUMK1) {
            kc += (MainCameraScript.Instance.NUMK1 - KhoScript.mKho.VatPhams[5]) * 8;
            sitem2 = KhoScript.mKho.VatPhams[5];
        }
        if (KhoScript.mKho.VatPhams[7] < MainCameraScript.Instance.NUMK1) {
            kc += (MainCameraScript.Instance.NUMK1 - KhoScript.mKho.VatPhams[7]) * 8;
            sitem3 = KhoScript.mKho.VatPhams[7];
        }
    }

    public void checkKho2() {
        kc = 0;

        sitem1 = MainCameraScript.Instance.NUMK2;
        sitem2 = MainCameraScript.Instance.NUMK2;
        sitem3 = MainCameraScript.Instance.NUMK2;

        if (KhoScript.mKho.VatPhams[8] < MainCameraScript.Instance.NUMK2) {
            kc += (MainCameraScript.Instance.NUMK2 - KhoScript.mKho.VatPhams[8]) * 8;
            sitem1 = KhoScript.mKho.VatPhams[8];
        }
        if (KhoScript.mKho.VatPhams[9] < MainCameraScript.Instance.NUMK2) {
            kc += (MainCameraScript.Instance.NUMK2 - KhoScript.mKho.VatPhams[9]) * 8;
            sitem2 = KhoScript.mKho.VatPhams[9];
        }
        if (KhoScript.mKho.VatPhams[10] < MainCameraScript.Instance.NUMK2) {
            kc += (MainCameraScript.Instance.NUMK2 - KhoScript.mKho.VatPhams[10]) * 8;
            sitem3 = KhoScript.mKho.VatPhams[10];
        }
    }

    public void setNangCapKho2() {
        checkKho2();

        Name.GetComponent<UILabel>().text = "Storage";
        btnNangCap.GetComponent<NangCapScript>().setType(3);
        btnNangCap.SetActive(true);
        btnSub.SetActive(false);

        item2.SetActive(true);
        item3.SetActive(true);
        tbNangCap.SetActive(true);

        
        item1.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[8], "" + KhoScript.mKho.VatPhams[8] + "/" + MainCameraScript.Instance.NUMK2);
        item2.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[9], "" + KhoScript.mKho.VatPhams[9] + "/" + MainCameraScript.Instance.NUMK2);
        item3.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[10], "" + KhoScript.mKho.VatPhams[10] + "/" + MainCameraScript.Instance.NUMK2);
        


        tbNangCap.GetComponent<UILabel>().text = "Enlarge capacity to " + (MainCameraScript.Instance.NUMK2 + 1) * 50;
        if (kc > 0)
            tbNangCap.GetComponent<UILabel>().text = "Enlarge capacity to " + (MainCameraScript.Instance.NUMK2 + 1) * 50 + " with " + kc + " Gems";
    }

    /// <summary>
    /// Re-enables clicks and clears isAddNew immediately; EndOut hides the object when it is
    /// called.
    /// </summary>
    public void setOut() {
        mAni.SetInteger("mState", 2);

        MainCameraScript.isClick = true;
        MainCameraScript.isAddNew = false;
    }

    public void EndOut() {
        gameObject.SetActive(false);
    }
}
