/*
 * Leaderboard panel that downloads scores as XML and fills an NGUI grid with one row per entry. An
 * Animator integer mState slides the panel in (1) or out (2). isClick is disabled while the panel
 * is shown.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
public class DiemCaoScripts : MonoBehaviour
{
    public GameObject ItemDiemCao;
    public GameObject Grid;
    public GameObject BtBack;
    public GameObject BtHigh;
    public UILabel LbThongBao;
	public static DiemCaoScripts mDiem;
	private Animator mAni;
	void Awake(){
		mDiem=this;
	}
	// Use this for initialization
	void Start () {
		AdsController.Instance.ShowBanner ();
        UIEventListener.Get(BtBack).onClick += BtBackOnClick;
        UIEventListener.Get(BtHigh).onClick += BtHighOnClick;
		LbThongBao.text="Loading...";
		StartCoroutine(LoadData());
		mAni=this.GetComponent<Animator>();
	}
    void BtBackOnClick(GameObject go)
    {
		SetBoardOut ();
    }
    void BtHighOnClick(GameObject go)
    {
		this.gameObject.SetActive (true);
		SetBoardIn ();
    }
	public void SetBoardIn(){
		// Data is downloaded again only when isSave is set.
		if(MainCameraScript.isSave){
			StartCoroutine(LoadData());
			MainCameraScript.isSave=false;
		}
		MainCameraScript.isClick=false;
		mAni.SetInteger("mState",1);
	}
	public void SetBoardOut(){
		MainCameraScript.isClick=true;
		mAni.SetInteger("mState",2);
	}
	public void EndOut(){
		this.gameObject.SetActive(false);
	}
	IEnumerator LoadData()
	{
        while (Grid.transform.childCount > 0)
        {
			// Old rows are removed before the request, so each load fully replaces the list.
			NGUITools.Destroy(Grid.transform.GetChild(0).gameObject);
        }
		string url="http://score.scores.example:91/sc/GetDC?game_id=451&page=1";
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null) {
			XmlDocument xml = new XmlDocument ();
			xml.XmlResolver = null;
			xml.LoadXml (www.text);
			XmlNodeList diems=xml.LastChild.ChildNodes;
			if(diems.Count>0){
				for(int i=0;i<diems.Count;i++){
					XmlNode dataNode=diems[i];
					// Each row uses the entry's second and third child nodes, prefixed by its
					// rank, so the first entry reads "1. " plus the name.
					DuLieuDiemCao diemcao=new DuLieuDiemCao(){Name=(i+1).ToString()+". "+dataNode.ChildNodes[1].InnerText,Score=dataNode.ChildNodes[2].InnerText};
					// The prefab's labels are set before cloning, so each copy carries that
					// entry's values.
					ItemDiemCao.GetComponent<ItemDiemCaoScripts>().KhoiTao(diemcao);
					NGUITools.AddChild(Grid, ItemDiemCao);
				}
				Grid.GetComponent<UIGrid>().Reposition();
				LbThongBao.text=string.Empty;
				// After loading, the panel is hidden unless it is currently slid in.
				if(mAni.GetInteger("mState")!=1)
					this.gameObject.SetActive(false);
			}else{
				LbThongBao.text="Error load data, please try again";
			}
		} else {
			LbThongBao.text="Error. Check connect internet";
		}
	}
}
