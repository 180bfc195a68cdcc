/*
 * Holds the warehouse stock as eleven int arrays of counts, one per category, each indexed in step
 * with a sprite array in ThuHoachScript.ListThuHoach. Start reads the arrays from the PlayerPrefs
 * key "KHO", which stores eleven ':'-separated lists joined by '#'. It then builds both panels and
 * hides itself, and SaveData writes the same format back in the same order. setKho1 and setKho2
 * rebuild one shared NGUI grid, for ThuHoachs and CayLauNams or for the other nine arrays. Each
 * sums its counts into slKho and publishes the total as SLK1 or SLK2 against a capacity of NUMK1
 * or NUMK2 times 50. setKhoIn and setKhoOut drive the Animator's KhoState and turn map clicks off
 * or back on.
 */
using UnityEngine;

public class KhoScript : MonoBehaviour {
	public static KhoScript mKho;
	public GameObject ItemPref;
	public GameObject ListItem;
	public GameObject kho1;
	public GameObject kho2;
	public GameObject btnNangCap;
	public GameObject soluong;
	public GameObject name;

	[HideInInspector] public int slKho;
	
	/// <summary>
	/// Start replaces every array, so these initial values only matter before Start runs. The array
	/// lengths must match the sprite arrays and the saved section lengths.
	/// </summary>
	[HideInInspector] public int[] VatPhams={1,0,0,0,0,0,10,0,0,0,9};
	[HideInInspector] public int[]  ThuHoachs={4,5,7,12,45,9,0,10,3};
	[HideInInspector] public int[] Duongs={1,0,0};
	[HideInInspector] public int[] BapRangs={0,6};
	[HideInInspector] public int[] BanhMis={0,4,0};
	[HideInInspector] public int[] Bos={0,2,0};
	[HideInInspector] public int[] ThucAns={10,13,10,10,16,10};
	[HideInInspector] public int[] BanhNgots={0,3,0};
	[HideInInspector] public int[] AoLens={0,0,9};
	[HideInInspector] public int[] SPGiaSucs={0,23,0,0,5,0};
	[HideInInspector] public int[] CayLauNams={3,0,0,0,0};

	/// <summary>
	/// Start resets these to 50, but the capacity labels use NUMK1 and NUMK2 times 50 instead.
	/// </summary>
	[HideInInspector] public int maxK1=50;
	[HideInInspector] public int maxK2=50;
	[HideInInspector] public Animator mAni;
	// Use this for initialization
	void Awake(){
		mKho=this;
	}
	void Start () {
		string ks=PlayerPrefs.GetString("KHO");
		mAni=GetComponent<Animator>();
		ThuHoachs=new int[9];
		// With no save, VatPhams starts with 3 in slots 0, 2, 4 and 6, and every other array
		// starts at zero.
		VatPhams=new int[]{3,0,3,0,3,0,3,0,0,0,0};
		Duongs=new int[3];
		BapRangs=new int[2];
		BanhMis=new int[3];
		Bos=new int[3];
		ThucAns=new int[6];
		BanhNgots=new int[3];
		AoLens=new int[3];
		SPGiaSucs=new int[6];
		CayLauNams=new int[5];

		slKho=0;
		maxK1=50;
		maxK2=50;
		// PlayerPrefs.GetString returns "" for a missing key, so the defaults above stay. Sections
		// are read by position in SaveData's order: ThuHoachs, ThucAns, SPGiaSucs, VatPhams,
		// BanhMis, Bos, Duongs, BanhNgots, BapRangs, AoLens, CayLauNams. A section shorter than
		// its array leaves trailing zeros. A longer one throws, as does a missing section or a
		// non-numeric value.
		if(ks!=null && ks!=string.Empty){
			string[] kk=ks.Split('#');
			string[] k=kk[0].Split(':');
			for(int i=0;i<k.Length;i++){
				ThuHoachs[i]=int.Parse(k[i]);
			}
			k=kk[1].Split(':');
			for(int i=0;i<k.Length;i++){
				ThucAns[i]=int.Parse(k[i]);
			}
			k=kk[2].Split(':');
			for(int i=0;i<k.Length;i++){
				SPGiaSucs[i]=int.Parse(k[i]);
			}
			k=kk[3].Split(':');
			for(int i=0;i<k.Length;i++){
				VatPhams[i]=int.Parse(k[i]);
			}
			k=kk[4].Split(':');
			for(int i=0;i<k.Length;i++){
				BanhMis[i]=int.Parse(k[i]);
			}
			k=kk[5].Split(':');
			for(int i=0;i<k.Length;i++){
				Bos[i]=int.Parse(k[i]);
			}
			k=kk[6].Split(':');
			for(int i=0;i<k.Length;i++){
				Duongs[i]=int.Parse(k[i]);
			}
			k=kk[7].Split(':');
			for(int i=0;i<k.Length;i++){
				BanhNgots[i]=int.Parse(k[i]);
			}
			k=kk[8].Split(':');
			for(int i=0;i<k.Length;i++){
				BapRangs[i]=int.Parse(k[i]);
			}
			k=kk[9].Split(':');
			for(int i=0;i<k.Length;i++){
				AoLens[i]=int.Parse(k[i]);
			}
			k=kk[10].Split(':');
			for(int i=0;i<k.Length;i++){
				CayLauNams[i]=int.Parse(k[i]);
			}
		}
		// Building the storage panel first and the granary second computes both SLK2 and SLK1 at
		// load, and leaves the granary view shown next time.
		setKho2();
		setKho1();
		gameObject.SetActive(false);
	}
	public void SaveData(){
		string s=string.Empty;
		for(int i=0;i<ThuHoachs.Length;i++){
			s=s+ThuHoachs[i]+":";
		}
		// Each loop leaves a trailing ':', which Substring removes before the '#' separator. For
		// example, ThuHoachs {4,0,0,0,0,0,0,0,0} becomes "4:0:0:0:0:0:0:0:0#". This relies on
		// every array being non-empty, which the fixed sizes from Start ensure.
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<ThucAns.Length;i++){
			s=s+ThucAns[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<SPGiaSucs.Length;i++){
			s=s+SPGiaSucs[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<VatPhams.Length;i++){
			s=s+VatPhams[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<BanhMis.Length;i++){
			s=s+BanhMis[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<Bos.Length;i++){
			s=s+Bos[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<Duongs.Length;i++){
			s=s+Duongs[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<BanhNgots.Length;i++){
			s=s+BanhNgots[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<BapRangs.Length;i++){
			s=s+BapRangs[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<AoLens.Length;i++){
			s=s+AoLens[i]+":";
		}
		s=s.Substring(0,s.Length-1)+"#";
		for(int i=0;i<CayLauNams.Length;i++){
			s=s+CayLauNams[i]+":";
		}
		// The last section gets no '#', so splitting on '#' gives exactly the eleven sections
		// Start expects.
		s=s.Substring(0,s.Length-1);
		
		PlayerPrefs.SetString("KHO",s);
		
	}
	// Update is called once per frame
	void Update () {
	}
	public void setKhoIn(){
		// Map clicks stay off while the warehouse is open; setKhoOut turns them back on.
		MainCameraScript.isClick=false;
		mAni.SetInteger("KhoState",1);
		
	}
	public void setKhoOut(){
		mAni.SetInteger("KhoState",2);
		MainCameraScript.isClick=true;
	}
	public void EndKho(){
		gameObject.SetActive(false);
	}
	public void CheckK1(){
		// Each time SLK1 passes the last checkpoint SLK1O by more than 10, one random VatPhams
		// slot gets +1 and the checkpoint moves to the current SLK1. For example, with SLK1O at
		// 40, reaching 51 triggers a bonus and SLK1O becomes 51. Random.Range with int bounds
		// excludes 11, so t is 0 to 10, which matches VatPhams' eleven slots.
		if(MainCameraScript.Instance.SLK1 > MainCameraScript.Instance.SLK1O+10){
			int t=Random.Range(0,11);
			VatPhams[t]++;
			MainCameraScript.Instance.SLK2+=1;
			AnimationThuHoachScript.mAniTH.setTH(this.transform.position,ThuHoachScript.ListThuHoach.VatPhamSprites[t],1,1);
			MainCameraScript.Instance.SLK1O=MainCameraScript.Instance.SLK1;
		}
	}
	public void CheckK2(){
		// Same scheme as CheckK1, but on SLK2, with a gap of more than 20.
		if(MainCameraScript.Instance.SLK2 > MainCameraScript.Instance.SLK2O+20){
			int t=Random.Range(0,11);
			VatPhams[t]++;
			MainCameraScript.Instance.SLK2+=1;
			AnimationThuHoachScript.mAniTH.setTH(this.transform.position,ThuHoachScript.ListThuHoach.VatPhamSprites[t],1,1);
			MainCameraScript.Instance.SLK2O=MainCameraScript.Instance.SLK2;
		}
	}

	public void setKho1(){
		name.GetComponent<UILabel>().text="Granary";
		slKho=0;
		btnNangCap.GetComponent<NangCapScript>().setType(0);
		kho1.SetActive(true);
		kho2.SetActive(false);

		// The old grid children are destroyed first, so each call rebuilds the list from the
		// arrays rather than adding to it.
		System.Collections.Generic.List<Transform> children=ListItem.GetComponent<UIGrid>().GetChildList();
		foreach (Transform child in children)
		{
			NGUITools.Destroy(child.gameObject);
		}
		for(int i=0;i<ThuHoachs.Length;i++){
			if(ThuHoachs[i]>0){
				slKho+=ThuHoachs[i];
				// setValue writes into the ItemPref template itself, and AddChild then clones it,
				// so each clone carries the sprite and count set just before it. Zero counts get
				// no tile.
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThuHoachSprites[i],ThuHoachs[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<CayLauNams.Length;i++){
			if(CayLauNams[i]>0){
				slKho+=CayLauNams[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.CayLauNams[i],CayLauNams[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}

		// The total is the sum of all counts, not the number of tiles. For example, 4 + 5 + 3
		// gives 12.
		MainCameraScript.Instance.SLK1=slKho;
		// The label reads total over capacity. For example, 37 items with NUMK1 = 2 shows
		// "37/100".
		soluong.GetComponent<UILabel>().text=string.Empty+slKho+"/"+MainCameraScript.Instance.NUMK1*50;
		name.GetComponent<UILabel>().text="Granary";
	}
	public void setKho2(){
		name.GetComponent<UILabel>().text="Storage";
		slKho=0;btnNangCap.GetComponent<NangCapScript>().setType(1);
		kho1.SetActive(false);
		kho2.SetActive(true);
		
		System.Collections.Generic.List<Transform> children=ListItem.GetComponent<UIGrid>().GetChildList();
		foreach (Transform child in children)
		{
			NGUITools.Destroy(child.gameObject);
		}
		// The categories fill the grid in this order: SPGiaSucs, ThucAns, VatPhams, BanhMis, Bos,
		// Duongs, BanhNgots, BapRangs, AoLens.
		for(int i=0;i<SPGiaSucs.Length;i++){
			if(SPGiaSucs[i]>0){
				slKho+=SPGiaSucs[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.SPGiaSucSprites[i],SPGiaSucs[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<ThucAns.Length;i++){
			if(ThucAns[i]>0){
				slKho+=ThucAns[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.ThucAnSprites[i],ThucAns[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<VatPhams.Length;i++){
			if(VatPhams[i]>0){
				slKho+=VatPhams[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.VatPhamSprites[i],VatPhams[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<BanhMis.Length;i++){
			if(BanhMis[i]>0){
				slKho+=BanhMis[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BanhMiSprites[i],BanhMis[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<Bos.Length;i++){
			if(Bos[i]>0){
				slKho+=Bos[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BoSprites[i],Bos[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<Duongs.Length;i++){
			if(Duongs[i]>0){
				slKho+=Duongs[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.DuongSprites[i],Duongs[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<BanhNgots.Length;i++){
			if(BanhNgots[i]>0){
				slKho+=BanhNgots[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BanhNgotSprites[i],BanhNgots[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<BapRangs.Length;i++){
			if(BapRangs[i]>0){
				slKho+=BapRangs[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.BapRangSprites[i],BapRangs[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		for(int i=0;i<AoLens.Length;i++){
			if(AoLens[i]>0){
				slKho+=AoLens[i];
				ItemPref.transform.GetComponent<ItemKhoScript>().setValue(ThuHoachScript.ListThuHoach.AoLenSprites[i],AoLens[i].ToString());
				NGUITools.AddChild(ListItem,ItemPref);
				UIGrid g=ListItem.GetComponent<UIGrid>();
				g.Reposition();
			}
		}
		// Overwrites SLK2 with the full recount, replacing any increments made elsewhere since the
		// last rebuild.
		MainCameraScript.Instance.SLK2=slKho;
		soluong.GetComponent<UILabel>().text=string.Empty+slKho+"/"+MainCameraScript.Instance.NUMK2*50;
	
	}


}
