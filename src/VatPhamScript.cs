/*
 * Drives a draggable inventory icon. One of the setValue methods or setVatCan fixes its kind in
 * strTag, its index in id, its sprite and its count label from KhoScript.mKho. OnMouseDown records
 * the pointer, raises the sorting order and detaches every kind except vatpham from its parent.
 * OnMouseDrag then moves the icon while canPlant is set, and OnMouseUp puts it back. During the
 * drag, trigger contacts either act at once (soil, animals, feeding) or remember a matching
 * machine in strCol and colObj, which OnMouseUp hands the id to. subItem applies the reward for
 * using an item, and it needs colObj or VatCan set first.
 */
using UnityEngine;
using System;
public class VatPhamScript : MonoBehaviour {
	public GameObject Sub;
	public GameObject Chil;
	/// <summary>
	/// Target given to setVatCan. subItem reads its tag and components and may deactivate it.
	/// </summary>
	private GameObject VatCan;
	/// <summary>
	/// Captured in Awake and again on every press, then restored on release. Feed icons also test
	/// its tag against boardAnimal to choose between mixer and animal.
	/// </summary>
	private Transform parent;
	
	/// <summary>
	/// Tag of the machine the dragged icon is overlapping, or "kovacham" when there is none.
	/// "kovacham" matches no case of the switch in OnMouseUp.
	/// </summary>
	public String strCol = "kovacham";
	/// <summary>
	/// Kind of item, used by every trigger, mouse and subItem branch to pick its behaviour.
	/// </summary>
	public String strTag;
	/// <summary>
	/// Index into the sprite array and KhoScript count array that match strTag.
	/// </summary>
	public int id;
	
	private Transform Trans;
    private Transform chil;
	/// <summary>
	/// True only between press and release. It gates dragging and the soil and feeding actions.
	/// </summary>
	public bool canPlant;
	private Vector3 oldPos;
	private Vector3 newPos;
	/// <summary>
	/// Home position that every release returns the icon to.
	/// </summary>
	private Vector3 stPos;
	private SpriteRenderer mRenderer;
	private TextMesh mText;
	private Collider2D colObj;
	/// <summary>
	/// Sorting order saved on press, because the press lifts the icon to 100 so it draws above
	/// others.
	/// </summary>
	private int layer;
	/// <summary>
	/// Caches the renderer, label and transform that the setter methods and handlers use.
	/// </summary>
	void Awake () {
		mRenderer = GetComponent<SpriteRenderer>();
		mText = GetComponentInChildren<TextMesh>();
		Trans = transform;
        parent = Trans.parent;
	}

	// Use this for initialization
	void Start () {
		// Taken once, so every release snaps back to the local position the icon had at Start.
		stPos = Trans.localPosition;
		canPlant = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Leaving a matching machine resets strCol, so a release off the machine adds nothing.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
        // Each branch clears only the pairing that OnTriggerStay2D could have set. colObj keeps
        // the last machine but is not used once strCol no longer names it.
        if (strTag == "duong" && col.transform.tag == "maylamduong")
        {
            strCol = "kovacham";
        }
        else if (strTag == "bo" && col.transform.tag == "maylambo")
        {
            strCol = "kovacham";
        }
        else if (strTag == "maydet" && col.transform.tag=="maydet"){
            strCol ="kovacham";
        }
		else if(strTag == "thucan" && col.transform.tag == "maytronTA"){
			strCol = "kovacham";
		}else if(strTag == "banhmi" && col.transform.tag == "lobanhmi"){
			strCol = "kovacham";
		}else if(strTag == "banhngot" && col.transform.tag == "lonuongbanh"){
			strCol = "kovacham";
		}else if(strTag == "baprang" && col.transform.tag == "xebaprang"){
			strCol = "kovacham";
		}
	}
	
	/// <summary>
	/// Runs on every physics step of an overlap, and only the first matching branch runs per call.
	/// Soil actions and feeding require canPlant; machine matches and the bantay branch do not.
	/// </summary>
	void OnTriggerStay2D(Collider2D col){
		// Calls AddCay with id on each step while the icon overlaps the soil, re-reading the label
		// from ThuHoachs after each call.
		if(strTag == "thuhoach" && col.transform.tag == "soil" && canPlant){
			col.transform.GetComponent<DatScript>().AddCay(id);
            gameObject.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThuHoachs[id].ToString();
		}
		else if(strTag == "duong" && col.transform.tag == "maylamduong"){
			strCol = col.transform.tag;
			colObj = col;
		}
		else if(strTag == "bo" && col.transform.tag == "maylambo"){
			strCol = col.transform.tag;
			colObj = col;
		}
        else if (strTag == "maydet" && col.transform.tag == "maydet")
        {
            strCol = col.transform.tag;
            colObj = col;
        }
		else if(strTag == "thucan" && col.transform.tag == "maytronTA" && (parent != null && parent.gameObject.tag != "boardAnimal")){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag == "banhmi" && col.transform.tag == "lobanhmi"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag == "banhngot" && col.transform.tag == "lonuongbanh"){
			strCol =col.transform.tag;
			colObj = col;
		}else if(strTag == "baprang" && col.transform.tag == "xebaprang"){
			strCol = col.transform.tag;
			colObj = col;
		}else if(strTag == "gio" && col.transform.tag =="soil" && canPlant){
			col.transform.GetComponent<DatScript>().ThCay();
        }else if(strTag == "nuoc" && col.transform.tag =="soil" && canPlant){
			col.transform.GetComponent<DatScript>().TuoiNuoc();
        }
        else if (strTag == "bantay" && col.transform.tag == "animal")
        {
            // Unlike the other soil and animal actions, this branch runs without canPlant.
            col.transform.GetComponent<AnimalScript>().ThAnimal();

        }else if(canPlant && strTag == "thucan" && col.transform.tag == "animal" && ( parent != null && parent.gameObject.tag == "boardAnimal")){
			// While the first-run guide is active, the first feeding contact ends it: the flag is
			// cleared, the arrow hidden, "First" stored as 1, the data saved and isClick set.
			if(MainCameraScript.IsFirst){
			
				MainCameraScript.IsFirst = false;
				ArrowScript.mArrow.transform.gameObject.SetActive(false);
				
				PlayerPrefs.SetInt ("First", 1);
				MainCameraScript.Instance.SaveData();
				MainCameraScript.isClick = true;
			}
			
			// Only an animal whose ID equals this feed's id and that reports isHungry is fed.
			// colObj is set first because subItem calls setHungry(false) on it.
			if(col.GetComponent<AnimalScript>().ID == id && col.GetComponent<AnimalScript>().isHungry){
					colObj = col;
			    // With stock, subItem marks the animal fed. A Sub object is then spawned at the
			    // icon, one unit is taken and the label is refreshed.
			    if(KhoScript.mKho.ThucAns[id] >0){
			     
				  subItem();
				  GameObject obj = (GameObject)GameObject.Instantiate(Sub,Trans.position,Quaternion.identity);
				  obj.GetComponent<SubScript>().SubThucAn(id,1);
				  KhoScript.mKho.ThucAns[id] --;
				  this.transform.gameObject.GetComponentInChildren<TextMesh>().text = KhoScript.mKho.ThucAns[id].ToString();
			
			    }else{
			      // Out of stock: opens the SubKCScript panel for this icon with the RubiAnimal
			      // entry for id.
			      SubKCScript.mSub.gameObject.SetActive(true);
				  SubKCScript.mSub.setIn();
				  SubKCScript.mSub.setSub(Trans.gameObject,ThuHoachScript.ListThuHoach.RubiAnimal[id],0);
			    }
			
				if(MainCameraScript.IsFirst && !ArrowScript.mArrow.transform.gameObject.activeInHierarchy){
		
				MainCameraScript.IsFirst = false;
				PlayerPrefs.SetInt ("First", 1);
				MainCameraScript.Instance.SaveData();
   				}
			
				if(MainCameraScript.IsFirst){
					ArrowScript.mArrow.transform.gameObject.SetActive(false);
				}
				
			}	
		}

	}
    /// <summary>
    /// Applies the reward for using an item. Feed only marks colObj's animal not hungry. For other
    /// kinds, STAR grows by 8 for id 6 or 1 and by 4 otherwise, and barScript.updateValue refreshes
    /// the bar, which may level up.
    /// </summary>
    public void subItem()
    {
       
			if (strTag == "thucan")
			{
				colObj.transform.GetComponent<AnimalScript>().setHungry(false);
			}
			else
			{
				// VatCan must have been set through setVatCan before this point.
				if (VatCan.tag == "vatcan")
				{
					// On a vatcan target, id 6 and id 2 start an animation on its CayToScript or
					// CayNhoScript and leave it active. They put one VatPhams[8] or [7] in stock,
					// shown with setTH.
					if (id == 6)
					{

						VatCan.GetComponent<CayToScript>().setCuaRun();
						AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 8);
						MainCameraScript.Instance.STAR += 8;
						barScript.mBar.updateValue();
						
						KhoScript.mKho.VatPhams[8]++;
						AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.VatPhamSprites[8], 1, 1);

					}
					else if (id == 2)
					{
						VatCan.GetComponent<CayNhoScript>().setRiuRun();
						AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 4);
						MainCameraScript.Instance.STAR += 4;
						barScript.mBar.updateValue();

						KhoScript.mKho.VatPhams[7]++;
						AnimationThuHoachScript.mAniTH.setTH(transform.position, ThuHoachScript.ListThuHoach.VatPhamSprites[7], 1, 1);
					}
					else
					{
						if (id == 1)
						{
							AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 8);
							MainCameraScript.Instance.STAR += 8;
							barScript.mBar.updateValue();

						}
						else
						{
							AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 4);
							MainCameraScript.Instance.STAR += 4;
							barScript.mBar.updateValue();
						}

						// Other ids clear the press flag and hide the target.
						MainCameraScript.isAddNew = false;
						VatCan.SetActive(false);
					}


				}
				else
				{
					if (id == 6)
					{
						AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 8);
						MainCameraScript.Instance.STAR += 8;
						barScript.mBar.updateValue();

					}
					else if (id == 2)
					{
						AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 4);
						MainCameraScript.Instance.STAR += 4;
						barScript.mBar.updateValue();

					}
					else
					{
						if (id == 1)
						{
							AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 8);
							MainCameraScript.Instance.STAR += 8;
							barScript.mBar.updateValue();
						}
						else
						{
							AnimationThuHoachScript.mAniTH.setStar(this.transform.position, 4);
							MainCameraScript.Instance.STAR += 4;
							barScript.mBar.updateValue();
						}

						MainCameraScript.isAddNew = false;
						VatCan.SetActive(false);
					}

					// In this branch every id ends here, so VatCan is hidden and removed from
					// ListCayLNScript.ListMay.
					MainCameraScript.isAddNew = false;
					VatCan.SetActive(false);
					ListCayLNScript.ListMay.Remove(VatCan);
				}
			}

  }
    

	/// <summary>
	/// Starts a drag by enlarging the icon, recording the pointer in world space, saving the
	/// sorting order and lifting it to 100, and hiding BoardTH. isAddNew stays set until a release
	/// or subItem clears it.
	/// </summary>
	void OnMouseDown(){
		canPlant = true;
		MainCameraScript.isAddNew = true;

            Trans.localScale = new Vector3(1.3f, 1.3f, 1);

			oldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		layer = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 100;

	// Re-read on each press, so the release restores the parent the icon had at press time.
	parent = Trans.parent;
	BoardTHScript.mBoardTH.gameObject.SetActive(false);
		
		if(strTag == "thuhoach"){
			Trans.parent = null;
			
		}else if(strTag == "vatpham")
        {
            // vatpham acts on press, not by dragging. With stock, a Sub spawns at VatCan, one unit
            // is taken and subItem applies the reward at once; without stock, SubKCScript opens
            // with the value 3.
            if(KhoScript.mKho.VatPhams[id] >0){
                GameObject obj = (GameObject)GameObject.Instantiate(Sub, VatCan.transform.position, Quaternion.identity);
                obj.GetComponent<SubScript>().SubVatPham(id, 1);
                KhoScript.mKho.VatPhams[id]--;
                subItem();

            }else{
                SubKCScript.mSub.gameObject.SetActive(true);
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(this.transform.gameObject,3,0);
            }

        }
		else if(strTag == "gio"){
			Trans.localScale = new Vector3(0.8f,0.8f,1);
			Trans.parent = null;
		}else if(strTag == "nuoc" && MainCameraScript.isWater){
			Trans.localScale = new Vector3(1f,1f,1);
            // The Quaternion is built from raw x, y, z, w components, not from Euler angles. Chil
            // is shown while the can is held.
            Trans.localRotation = new Quaternion(0, 0, 65, 90);
			Chil.SetActive(true);
			Trans.parent = null;
		}else if(strTag == "bantay"){
			Trans.localScale = new Vector3(0.8f,0.8f,1);
			Trans.parent = null;
		}else{
			// Covers the products and also nuoc when isWater is false.
			Trans.parent = null;
		}
	}
	
	/// <summary>
	/// Adds the pointer's world-space delta each frame instead of snapping to the pointer, so the
	/// grab offset is kept. For example, a move from (1,2) to (1.5,2) adds 0.5 to x.
	/// </summary>
	void OnMouseDrag(){
		if(canPlant){
			newPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Trans.localPosition += newPos - oldPos;
			oldPos = newPos;
		}
	}
	
	/// <summary>
	/// Every kind returns to the press-time parent at stPos with its saved order. Each branch then
	/// sets its own rest scale and clears isAddNew.
	/// </summary>
	void OnMouseUp(){
		canPlant =false;
		Trans.parent = parent;
		Trans.localPosition = stPos;
		GetComponent<SpriteRenderer>().sortingOrder = layer;
		if(strTag == "thuhoach"){
			// During the guide, releasing a harvested item moves the arrow, switches HDSoil off
			// and HDShop on, and grants two ThuHoachs[1], also counted in SLK1.
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.setPos(3);
				
				MainCameraScript.HDSoil = false;
				MainCameraScript.HDShop = true;
				KhoScript.mKho.ThuHoachs[1] += 2;
				MainCameraScript.Instance.SLK1 += 2;

			}
			MainCameraScript.isAddNew = false;
			Trans.localScale = new Vector3(1,1,1);
		}else if(strTag == "vatpham"){
				MainCameraScript.isAddNew = false;
				Trans.localScale = new Vector3(1,1,1);
		}else if(strTag == "gio"){
		
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.setPos(1);
				
			}
			
			MainCameraScript.isAddNew = false;
			Trans.localScale = new Vector3(0.6f, 0.6f,1);
			
		}else if(strTag == "nuoc" && MainCameraScript.isWater){
            Trans.localScale = new Vector3(0.8f, 0.8f, 1);
            Trans.rotation = new Quaternion(0, 0, 0, 90);			
			Chil.SetActive(false);
			MainCameraScript.isAddNew = false;
		}else if(strTag == "bantay"){
			if(MainCameraScript.IsFirst){
				ArrowScript.mArrow.setPos(8);
				
			}
			
			MainCameraScript.isAddNew = false;
			Trans.localScale = new Vector3(0.5f,0.5f,1);
			Trans.localPosition = stPos;
			
		}else{
			
			MainCameraScript.isAddNew = false;
			Trans.localScale = new Vector3(1f,1f,1);
			
			// Only the final branch delivers. A release away from any machine leaves "kovacham"
			// and falls to default. The tag picks the component type, so "lobanhmi" calls
			// MaySXBanhMyScript.AddItem(id).
			switch(strCol){
			case "maytronTA":
				colObj.transform.GetComponent<MayTronTAScript>().AddItem(id);
				break;
			case "lobanhmi":
				colObj.transform.GetComponent<MaySXBanhMyScript>().AddItem(id);
				break;
			case "maylamduong":
				colObj.transform.GetComponent<MaySXDuong>().AddItem(id);
				break;
			case "maylambo":
				colObj.transform.GetComponent<MaySXBoScript>().AddItem(id);
				break;
			case "lonuongbanh":
				colObj.transform.GetComponent<MaySXBanhNgotScript>().AddItem(id);
				break;
			case "xebaprang":
				colObj.transform.GetComponent<MaySXBapRangScript>().AddItem(id);
				break;
                case "maydet":
                colObj.transform.GetComponent<MaySXAoLenScript>().AddItem(id);
                break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// The caller picks the tag, but the sprite and count always come from VatPhamSprites and
	/// VatPhams. VatCan must be set before subItem or a vatpham press uses it.
	/// </summary>
	public void setVatCan(GameObject obj,string tag,int i){
		strTag = tag;
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.VatPhamSprites[id];
		mText.text = KhoScript.mKho.VatPhams[id].ToString();
		VatCan = obj;
	}
	
	/// <summary>
	/// Each setValue method sets a fixed strTag and uses id as an index into the matching sprite
	/// and count arrays, so id must be in range of both.
	/// </summary>
	public void setValueTH(int i){
		strTag = "thuhoach";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites[id];
		mText.text = KhoScript.mKho.ThuHoachs[id].ToString();
	}
	
	public void setValueBapRang(int i){
		strTag = "baprang";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.BapRangSprites[id];
		mText.text = KhoScript.mKho.BapRangs[id].ToString();
	}
	
	public void setValueBanhMi(int i){
		strTag = "banhmi";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.BanhMiSprites[id];
		mText.text = KhoScript.mKho.BanhMis[id].ToString();
	}
	
	public void setValueBanhNgot(int i){
		strTag = "banhngot";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.BanhNgotSprites[id];
		mText.text = KhoScript.mKho.BanhNgots[id].ToString();
	}
	
	public void setValueDuong(int i){
		strTag = "duong";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.DuongSprites[id];
		mText.text = KhoScript.mKho.Duongs[id].ToString();
	}
	
	public void setValueBo(int i){
		strTag = "bo";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.BoSprites[id];
		mText.text = KhoScript.mKho.Bos[id].ToString();
	}
    /// <summary>
    /// Uses the tag "maydet", which equals its machine's tag, so OnTriggerStay2D pairs it with
    /// objects tagged "maydet".
    /// </summary>
    public void setValueAoLen(int i)
    {
        strTag = "maydet";
        id = i;
        mRenderer.sprite = ThuHoachScript.ListThuHoach.AoLenSprites[id];
        mText.text = KhoScript.mKho.AoLens[id].ToString();
    }
    
    public void setValueThucAn(int i){
		strTag = "thucan";
		id = i;
		mRenderer.sprite = ThuHoachScript.ListThuHoach.ThucAnSprites[id];
		mText.text = KhoScript.mKho.ThucAns[id].ToString();
		
	}
}
