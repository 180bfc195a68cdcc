/*
 * A decoration placed on the map that can be bought, sold, mirrored and dragged with the mouse.
 * Buying with setAdd subtracts the price from COIN and adds the object to TrangTriScript.ListMay.
 * Selling with setRemove refunds 80% of the price, removes the object from that list and destroys
 * it. Dragging works while isAdd or MainCameraScript.isMove is true. OnMouseDown records the
 * pointer, OnMouseDrag moves the item by pointer deltas and pans the camera near the view edges,
 * and OnMouseUp sets depth from height, shows the board at the item and clears isAdd.
 */
using UnityEngine;

public class ItemTrangTriScript : MonoBehaviour {
	public int ID;
	public GameObject Bottom;
	Vector3 oldPos;
	Vector3 newPos;
	Vector3 parPos;
	float widthkc;
	float heightkc;
	float tl_w;
	float tl_h;
	/// <summary>
	/// True while the item is newly placed and still movable without the global move mode; setData,
	/// setAdd and OnMouseUp all set it to false.
	/// </summary>
	public bool isAdd=true;
	// Use this for initialization
	void Awake(){
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void setData(){
		isAdd=false;
		Bottom.GetComponent<ChuongScript>().isAddNew=false;
	}
	public void setAdd(){
		isAdd=false;
		MainCameraScript.Instance.COIN-=ThuHoachScript.ListThuHoach.PriceTrangTri[ID];
		barScript.mBar.updateValue();
		TrangTriScript.ListMay.Add(gameObject);
	}
	public void setRemove(){
		// The refund is 80% with integer division, so it rounds down: a price of 125 gives
		// 10000/100 = 100, and a price of 7 gives 560/100 = 5.
		MainCameraScript.Instance.COIN+=80*ThuHoachScript.ListThuHoach.PriceTrangTri[ID]/100;
		TrangTriScript.ListMay.Remove(gameObject);
		Destroy(gameObject);
	}
	public void setRotation(){
		// Only an x scale of exactly 1 counts as unmirrored, and any other value is reset to 1.
		// The tiny y offset is added on one side and removed on the other, so two toggles bring
		// the position back.
		if(transform.localScale.x==1) {
			transform.localScale=new Vector3(-1,transform.localScale.y,transform.localScale.z);
			transform.localPosition+=new Vector3(0,0.0000001f,0);
		}else {
			transform.localScale=new Vector3(1,transform.localScale.y,transform.localScale.z);
			transform.localPosition-=new Vector3(0,0.0000001f,0);
		}
		// Invoke finds Rotat by its string name, so renaming Rotat silently stops the delayed
		// call.
		Invoke("Rotat",0.2f);
	}
	void Rotat(){
		transform.GetComponentInChildren<ChuongScript>().TrangTriRota();
	}
	void OnMouseDown(){
		if(isAdd||MainCameraScript.isMove){
			MainCameraScript.MoveItem=true;
			// Stores the world-space start of the drag; OnMouseDrag measures each move from this
			// point.
			oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.GetComponentInChildren<ChuongScript>().setClick();
	    }
	}
	
	void OnMouseUp(){
		if(isAdd||MainCameraScript.isMove){
			// Depth is taken from height, so items lower on screen get a smaller z; e.g. y=3 with
			// MapHalfHeight=10 gives z=0.3.
			float pz=transform.position.y/MainCameraScript.MapHalfHeight;
			
			BoardTrangTriScript.mBoard.gameObject.SetActive(true);
			BoardTrangTriScript.mBoard.transform.position = transform.position;
			BoardTrangTriScript.mBoard.SetObj(gameObject);
			// Only z changes; x and y stay where the drag left them. The board was placed at the
			// position from before this adjustment.
			transform.position += new Vector3(0, 0, pz-transform.position.z);
			MainCameraScript.MoveItem=false;
			transform.GetComponentInChildren<ChuongScript>().TrangTriUp();
			isAdd=false;
			MainCameraScript.isAddNew=false;

		}
	}
	
	void OnMouseDrag(){
		// tl_w and tl_h are how far the camera centre may pan from the origin, using a fixed
		// factor of 1.68 for width. With MapHalfHeight 10 and orthographicSize 6, tl_h is 4 and
		// tl_w is 6.72.
		tl_w=1.68f*(MainCameraScript.MapHalfHeight - Camera.main.orthographicSize);
		tl_h=MainCameraScript.MapHalfHeight - Camera.main.orthographicSize;
		
		if(MainCameraScript.isMove||isAdd){
			BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Moves the item by the pointer delta since the last event, then makes the new point
			// the base so deltas never add up twice.
			transform.localPosition += (newPos - oldPos);
			oldPos = newPos;

			// height and width are the view's half-height and half-width (half-height times aspect).
			float height=Camera.main.orthographicSize;
			float width=height*Camera.main.aspect;
			
			// The else-if chain pans at most one edge per drag event, in 0.05-unit steps, and
			// clamps the camera to plus or minus tl_w or tl_h. The left test runs first, so it
			// wins over the others.
			if(transform.localPosition.x-widthkc < Camera.main.transform.localPosition.x-width){
				Camera.main.transform.localPosition= new Vector3(Camera.main.transform.localPosition.x-0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.x<-tl_w)
				{
					Camera.main.transform.localPosition= new Vector3(-tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
			}else if(transform.localPosition.x+widthkc > Camera.main.transform.localPosition.x+width){
				Camera.main.transform.localPosition= new Vector3(Camera.main.transform.localPosition.x+0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.x>tl_w)
				{
					Camera.main.transform.localPosition= new Vector3(tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
			}else if(transform.localPosition.y < Camera.main.transform.localPosition.y-height){
				Camera.main.transform.localPosition= new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y-0.05f, Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.y<-tl_h)
				{
					Camera.main.transform.localPosition= new Vector3(Camera.main.transform.localPosition.x, -tl_h, Camera.main.transform.localPosition.z);
				}
			}else if(transform.localPosition.y+2*heightkc > Camera.main.transform.localPosition.y+height){
				Camera.main.transform.localPosition= new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y+0.05f, Camera.main.transform.localPosition.z);
				if(Camera.main.transform.localPosition.y>tl_h)
				{
					Camera.main.transform.localPosition= new Vector3(Camera.main.transform.localPosition.x, tl_h, Camera.main.transform.localPosition.z);
				}
			}
		}

	}
}
