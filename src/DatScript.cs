/*
 * A soil plot that can hold one crop, spawned from the ListCropScript prefabs as a child object.
 * SetData and GetData convert the plot to and from a '#'-separated string. AddCay plants a crop
 * using warehouse stock, and ThCay returns the harvest to KhoScript stock. Click opens the
 * planting, harvest or timer UI depending on the crop's state. idCrop must be set before subItem
 * runs.
 */
using UnityEngine;

public class DatScript : MonoBehaviour {
	public GameObject Crop;
	public GameObject Sub;
	public bool isAdd;
	private Vector3 oldPos,newPos;
	private float widthkc,heightkc;
	[HideInInspector] public bool isPlant;
	[HideInInspector] public int idCrop=-1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void SetData(string t){
		// Format is "x:y:z#flag#id:time", with flag "1" meaning planted. Example:
		// "1.5:-2:0#1#3:5000" places the plot at (1.5, -2, 0) and spawns Crops[3] with TimePlant
		// 5000.
		if(t!=null&&t!=string.Empty){
			this.transform.GetComponent<ChuongScript>().isAddNew=false;
			string []list=t.Split('#')[0].Split(':');
			this.transform.localPosition=new Vector3(float.Parse(list[0]),float.Parse(list[1]),float.Parse(list[2]));
			list=t.Split('#');
			if(list[1]=="1"){
				isPlant=true;
				list=list[2].Split(':');
				idCrop=int.Parse(list[0]);
				GameObject g=Instantiate(ListCropScript.ListCrop.Crops[idCrop],transform.position+new Vector3(0,0,-0.00001f),Quaternion.identity) as GameObject;
				g.transform.GetComponent<CropScript>().setTimePlant(double.Parse(list[1]));
				this.Crop=g;
				Crop.GetComponent<Renderer>().sortingLayerName="background";
				Crop.GetComponent<Renderer>().sortingOrder=2;
				g.transform.parent=this.transform;
			}
		}else{
			// A null or empty string plants crop 0 with its plant time set 10800 seconds earlier,
			// so it starts that far into growth.
			isPlant=true;
			idCrop=0;
			GameObject g=Instantiate(ListCropScript.ListCrop.Crops[idCrop],transform.position+new Vector3(0,0,-0.00001f),Quaternion.identity) as GameObject;
			g.transform.GetComponent<CropScript>().setTimePlant((System.DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds-10800d);
			this.Crop=g;
			Crop.GetComponent<Renderer>().sortingLayerName="background";
			Crop.GetComponent<Renderer>().sortingOrder=2;
			g.transform.parent=this.transform;
		}
	}
	public string GetData(){
		string t=string.Empty;
		// Writes the same layout SetData reads, taking the crop id from the crop's own IdCrop.
		t+=this.transform.localPosition.x+":"+this.transform.localPosition.y+":"+this.transform.localPosition.z+"#";
		if(isPlant){
			t+="1#";
			t+=this.Crop.GetComponent<CropScript>().IdCrop+":"+this.Crop.GetComponent<CropScript>().TimePlant;
		}else{
			t+="0";
		}
		return t;
	}
	public int	getID(){
		return idCrop;
	}
	public void subItem(){
		isPlant=true;
		GameObject g=Instantiate(ListCropScript.ListCrop.Crops[idCrop],transform.position+new Vector3(0,0,-0.00001f),Quaternion.identity) as GameObject;
		g.transform.GetComponent<CropScript>().setTimePlant((System.DateTime.UtcNow-MainCameraScript.Jan1st1970).TotalSeconds);
		this.Crop=g;
		Crop.GetComponent<Renderer>().sortingLayerName="background";
		Crop.GetComponent<Renderer>().sortingOrder=2;
		g.transform.parent=this.transform;
	}
	public void AddCay(int id){
		if(!isPlant){
			this.idCrop=id;
			// Stock is spent one unit at a time; with none in stock, the SubKCScript panel opens
			// for this plot instead.
			if(KhoScript.mKho.ThuHoachs[id]>0){
				subItem();
				GameObject g=Instantiate(Sub,transform.position,Quaternion.identity) as GameObject;
				g.transform.GetComponent<SubScript>().SubThuHoach(id,1,0);
				KhoScript.mKho.ThuHoachs[id]--;
				MainCameraScript.Instance.SLK1--;
			}else{
				SubKCScript.mSub.gameObject.SetActive(true);
				SubKCScript.mSub.setIn();
				SubKCScript.mSub.setSub(this.gameObject,2,1);
			}
		}
	}
	public void ThCay(){
		if(this.Crop!=null&&isPlant&&this.Crop.GetComponent<CropScript>().isHarv){
			// Storage capacity is NUMK1 times 50. Example: with NUMK1 at 2 and SLK1 at 99, adding
			// 2 would exceed 100, so only the message is shown.
			if(2+MainCameraScript.Instance.SLK1<=MainCameraScript.Instance.NUMK1*50){
			isPlant=false;
			AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.ThuHoachSprites[idCrop],2,0);
			KhoScript.mKho.ThuHoachs[idCrop]+=2;
				MainCameraScript.Instance.SLK1+=2;
				KhoScript.mKho.CheckK1();
			AnimationThuHoachScript.mAniTH.setStar(transform.position,1);
			MainCameraScript.Instance.STAR++;
			Destroy(this.Crop);
			Crop=null;
				barScript.mBar.updateValue();
			}else{
				ThongBaoScript.mThongBao.setRun("Granary is full!");
			}
		}
	}
	public void TuoiNuoc(){
		// Runs the same harvest steps as ThCay, but only while the crop is not yet harvestable.
		if(this.Crop!=null&&isPlant&&!this.Crop.GetComponent<CropScript>().isHarv){
			if(2+MainCameraScript.Instance.SLK1<=MainCameraScript.Instance.NUMK1*50){
				isPlant=false;
				AnimationThuHoachScript.mAniTH.setTH(transform.position,ThuHoachScript.ListThuHoach.ThuHoachSprites[idCrop],2,0);
				KhoScript.mKho.ThuHoachs[idCrop]+=2;
				MainCameraScript.Instance.SLK1+=2;
				KhoScript.mKho.CheckK1();
				AnimationThuHoachScript.mAniTH.setStar(transform.position,1);
				MainCameraScript.Instance.STAR++;
				Destroy(this.Crop);
				Crop=null;
				barScript.mBar.updateValue();
			}else{
				ThongBaoScript.mThongBao.setRun("Granary is full!");
			}
		}
	}
	public void setAdd(){
		this.isAdd=false;
		// Charges PriceCote[0] coins and registers the plot in ListSoilScript.ListMay.
		MainCameraScript.Instance.COIN-=ThuHoachScript.ListThuHoach.PriceCote[0];
		barScript.mBar.updateValue();
		ListSoilScript.ListMay.Add(this.gameObject);
	}
	public void Click(){
		// Plots still being placed ignore clicks. An empty plot opens the planting board, a ripe
		// crop opens harvesting, and a growing crop shows its remaining time.
		if(!isAdd){
		if(!isPlant){
				if(MainCameraScript.IsFirst&&MainCameraScript.HDSoil){
					ArrowScript.mArrow.SetPos(this.transform.position+new Vector3(-1.57f,1.28f,0));
				}
				MainCameraScript.isBoardSX=false;
				oldPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);		
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.PlantCrop();
			BoardSXScript.mBoardSXScript.type=0;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(true);
			BoardSXScript.mBoardSXScript.transform.localPosition=this.transform.localPosition+new Vector3(5f,-1.5f,-1f);
		}else if(this.Crop!=null&&this.Crop.GetComponent<CropScript>().isHarv){
				if(MainCameraScript.IsFirst&&MainCameraScript.HDSoil){
					ArrowScript.mArrow.SetPos(this.transform.position-new Vector3(0.83f,-1.74f,0));
				}
				BoardTHScript.mBoardTH.gameObject.SetActive(true);
				BoardTHScript.mBoardTH.gameObject.transform.localPosition=this.transform.localPosition+new Vector3(-0.7f,0,0);
				BoardTHScript.mBoardTH.THCay(this.gameObject);
			}else if(this.Crop!=null){
				if(!MainCameraScript.IsFirst){
					if(MainCameraScript.isWater){
						BoardTHScript.mBoardTH.gameObject.SetActive(true);
						BoardTHScript.mBoardTH.gameObject.transform.localPosition=this.transform.localPosition+new Vector3(-0.7f,0,0);
						BoardTHScript.mBoardTH.Water();
					}
				}
				TimerScript.mTime.gameObject.SetActive(true);
				TimerScript.mTime.setText(this.transform.position,Crop.GetComponent<CropScript>().tCL);
		}
		}
	}
	void OnMouseDown(){
	}

}
