/*
 * Fills one leaderboard row's two labels from a DuLieuDiemCao.
 */
using UnityEngine;
public class ItemDiemCaoScripts : MonoBehaviour {
	public UILabel Ten;
	public UILabel Diem;
	// Use this for initialization
	void Start () {
		
	}
	public void KhoiTao(DuLieuDiemCao diemcao){
		Ten.text=diemcao.Name;
		Diem.text=diemcao.Score;
	}
}
