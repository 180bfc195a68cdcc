/*
 * Shows what a recipe costs on a panel of up to three slots, each a sprite with a "-amount" label.
 * Each per-product method picks a recipe by id and calls the slot setters with pos 0, 1 and 2 in
 * that order. Only pos 0 hides the two extra slots, so those slots stay visible only when set
 * afterwards. The sprites come from the static ThuHoachScript.ListThuHoach, which must be assigned
 * before any of these calls. For example, SubTA(5) shows ThuHoachSprites[0] with "-2", then [4]
 * with "-2", then [5] with "-1".
 */
using UnityEngine;

public class SubScript : MonoBehaviour {
	/// <summary>
	/// The main slot; its panel is never hidden here.
	/// </summary>
	public GameObject item,text;
	/// <summary>
	/// The parents of item1 and item2 are the containers that get shown or hidden.
	/// </summary>
	public GameObject item1,text1;
	public GameObject item2,text2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SubTA(int id){
		switch (id) {
		case 0:	
			// Only this recipe checks stock in KhoScript.mKho.ThuHoachs. When the check fails,
			// nothing is changed and the panel keeps whatever it showed before.
			if(KhoScript.mKho.ThuHoachs[0]>=2&&KhoScript.mKho.ThuHoachs[1]>=1){
				SubThuHoach(0,2,0);
				SubThuHoach(1,1,1);
			}else{

			}
			break;
		case 1:
			SubThuHoach(0,2,0);
			SubThuHoach(1,1,1);
			break;
		case 2:
			SubThuHoach(4,2,0);
			SubThuHoach(1,1,1);
			break;
		case 3:
			SubThuHoach(5,2,0);
			SubThuHoach(4,1,1);
			break;
		case 4:
			SubThuHoach(2,3,0);
			SubThuHoach(4,1,1);
			break;
		case 5:
			SubThuHoach(0,2,0);
			SubThuHoach(4,2,1);
			SubThuHoach(5,1,2);
			break;
		default:
			break;
		}
	}
	public void SubDuong(int id){
		switch (id) {
		case 0:
			SubThuHoach(3,3,0);
			break;
		case 1:
			SubThuHoach(3,3,0);
			break;
		case 2:
			SubThuHoach(3,4,0);
			break;
		default:
			break;
		}
	}
	public void SubBanhMi(int id){
		switch (id) {
		case 0:
			SubThuHoach(0,3,0);
			break;
		case 1:
			SubThuHoach(1,2,0);
			SubSPGiaSuc(1,1,1);
			break;
		case 2:
			// A single-slot setter fills the main slot and resets the panel, so it must run before
			// the pos 1 and pos 2 calls.
			SubSPDuong(1,1);
			SubThuHoach(0,2,1);
			SubSPGiaSuc(1,2,2);
			break;
		default:
			break;
		}
	}
	public void SubBapRang(int id){
		switch (id) {
		case 0:
			SubThuHoach(1,2,0);
			break;
		case 1:
			// As with SubSPDuong above, this takes the main slot and must come before the pos 1
			// call.
			SubSPBo(1,2);
			SubThuHoach(1,3,1);
			break;
		default:
			break;
		}
	}
	public void SubBanhNgot(int id){
		switch (id) {
		case 0:
			SubThuHoach(0,2,0);
			SubThuHoach(7,1,1);
			SubSPGiaSuc(0,1,2);
			break;
		case 1:
			SubThuHoach(0,2,0);
			SubThuHoach(5,3,1);
			SubSPGiaSuc(0,1,2);
			break;
		case 2:
			SubThuHoach(0,2,0);
			SubSPGiaSuc(2,3,1);
			SubSPGiaSuc(0,1,2);
			break;
		default:
			break;
		}
	}
	public void SubBo(int id){
		switch (id) {
		case 0:
			SubSPGiaSuc(1,1,0);
			break;
		case 1:
			SubSPGiaSuc(1,2,0);
			break;
		case 2:
			SubSPGiaSuc(1,3,0);
			break;
		default:
			break;
		}
	}
	public void SubMayDet(int id){
		switch (id) {
		case 0:
			// The amount drops as the id rises: 3, 2, then 1.
			SubSPGiaSuc(4,3,0);
			break;
		case 1:
			SubSPGiaSuc(4,2,0);
			break;
		case 2:
			SubSPGiaSuc(4,1,0);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Hides both extra slots; every call for the main slot does this, so calls for later slots
	/// must come after it.
	/// </summary>
	private void setVisible(){
		item1.transform.parent.transform.gameObject.SetActive(false);
		item2.transform.parent.transform.gameObject.SetActive(false);

	}
	/// <summary>
	/// Any pos other than 0 or 1, negative values included, goes to the third slot. An id outside
	/// ThuHoachSprites throws instead of leaving the slot unchanged.
	/// </summary>
	public void SubThuHoach(int id,int sl,int pos){
		//0,1,2
		if (pos == 0) {
			// Only the main slot resets the panel, so a third call keeps the second slot shown.
			setVisible();
			item.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites [id];
			text.GetComponent<TextMesh> ().text = "-" + sl;
		}else if(pos==1){
			item1.transform.parent.transform.gameObject.SetActive(true);
			item1.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites [id];
			text1.GetComponent<TextMesh> ().text = "-" + sl;
		}else{
			item2.transform.parent.transform.gameObject.SetActive(true);
			item2.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.ThuHoachSprites [id];
			text2.GetComponent<TextMesh> ().text = "-" + sl;
		}

	}
	/// <summary>
	/// Each single-slot setter writes only the main slot and always hides both extra slots.
	/// </summary>
	public void SubVatPham(int id,int sl){
		setVisible();
		item.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.VatPhamSprites [id];
		text.GetComponent<TextMesh> ().text = "-" + sl;
			

	}
	public void SubSPDuong(int id,int sl){
		setVisible();
		item.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.DuongSprites [id];
		text.GetComponent<TextMesh> ().text = "-" + sl;

	}
	public void SubSPBo(int id,int sl){
		setVisible();
		item.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.BoSprites [id];
		text.GetComponent<TextMesh> ().text = "-" + sl;

	}
	/// <summary>
	/// Same slot routing as SubThuHoach, but the sprite comes from SPGiaSucSprites.
	/// </summary>
	public void SubSPGiaSuc(int id,int sl,int pos){
		if (pos == 0) {
			setVisible();
			item.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.SPGiaSucSprites [id];
			text.GetComponent<TextMesh> ().text = "-" + sl;
		} else if (pos == 1) {
			item1.transform.parent.transform.gameObject.SetActive(true);
			item1.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.SPGiaSucSprites [id];
			text1.GetComponent<TextMesh> ().text = "-" + sl;
		} else {
			item2.transform.parent.transform.gameObject.SetActive(true);
			item2.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.SPGiaSucSprites [id];
			text2.GetComponent<TextMesh> ().text = "-" + sl;
		}

	}
	public void SubThucAn(int id,int sl){
		setVisible();
		item.GetComponent<SpriteRenderer> ().sprite = ThuHoachScript.ListThuHoach.ThucAnSprites [id];
		text.GetComponent<TextMesh> ().text = "-" + sl;

	}
}
