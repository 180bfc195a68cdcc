/*
 * Handles touch and click input on a background object. A two-finger pinch zooms the main
 * orthographic camera within sizes 2 to 5.5. A one-finger drag pans mCamera inside limits derived
 * from MainCameraScript.MapHalfHeight. A tap closes the shop, the settings and any popup board.
 * checkForMultiTouch sets isMul during a pinch, and OnDrag ignores drags until that flag is
 * cleared.
 */
using UnityEngine;

//Script nay để kiểm tra đóng shop và set camera
public class CloseShopScript : MonoBehaviour {
	public GameObject mCamera;
	public GameObject UIRoot;
	private Vector3 oldPos,newPos;
	private bool isMul;
	private Vector2 prevDist = new Vector2 ( 0, 0 );
	private Vector2 curDist = new Vector2 ( 0, 0 );
	private Vector2 midPoint = new Vector2 ( 0, 0 );
	private float tl_w,tl_h,tl;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	checkForMultiTouch ();
	}
	void checkForMultiTouch() {
		//detect only if there are two touches
		if (Input.touchCount == 2) {
			
			//if either touch moved
			if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (1).phase == TouchPhase.Moved) {
				isMul = true;
				//find middle point between two touches
				midPoint = new Vector2 ((Input.GetTouch(0).position.x + Input.GetTouch(1).position.x) / 2, (Input.GetTouch(0).position.y + Input.GetTouch(1).position.y) / 2);
				midPoint=Camera.main.ScreenToWorldPoint(midPoint);
				//find distance between two touches 
				curDist = Input.GetTouch (0).position - Input.GetTouch (1).position;

					// Subtracting each touch's deltaPosition gives its position last frame, so
					// prevDist is last frame's spread and nothing has to be stored between frames.
					prevDist = (Input.GetTouch (0).position - Input.GetTouch (0).deltaPosition) - (Input.GetTouch (1).position - Input.GetTouch (1).deltaPosition);

				// calculate delta(2D distance) (can be negative when zooming out)
				float delta = (curDist.magnitude - prevDist.magnitude);

				// Zoom applies only inside [2, 5.5], at one unit of size per 40 pixels of spread.
				// Example: at size 4, fingers spreading 80 px further apart give size 2, and any
				// further spread is pulled back by the clamp below.
				if(Camera.main.orthographicSize<=5.5f&&Camera.main.orthographicSize>=2f){
					Camera.main.orthographicSize -=delta/40;
				}
				// Clamping after the step catches a single large step that overshoots either
				// limit.
				if(Camera.main.orthographicSize>5.5f){
					Camera.main.orthographicSize=5.5f;
				}
				else if(Camera.main.orthographicSize<2){
					Camera.main.orthographicSize=2;
				}


			} else {
				//put two fingers up again
				if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled || Input.GetTouch (1).phase == TouchPhase.Ended || Input.GetTouch (1).phase == TouchPhase.Canceled) {
					// isMul is cleared only while two touches are still counted, on the frame one
					// of them ends or is cancelled.
					isMul = false;
				}
			}
		}
	}
	void OnClick(){
		oldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if (MainCameraScript.isShop) {
			ShopScript.mShop.SetOnBoardOut();
		}
		if(MainCameraScript.isCD){
			btnCaiDatScript.mCaiDat.SetCaiDat(false);
		}
		// Each board follows a two-tap rule. If its flag is set, the board is hidden and the flag
		// is cleared. If the flag is clear but the board is visible, because a script such as
		// DatScript.Click opened it with the flag cleared, this tap only sets the flag and the
		// next tap closes the board.
		if(MainCameraScript.isBoardSX){
			BoardSXScript.mBoardSXScript.objMayMoc=null;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(false);
			BoardSXScript.mBoardSXScript.oldType=-1;
			MainCameraScript.isBoardSX=false;
		}else if(BoardSXScript.mBoardSXScript!=null&&BoardSXScript.mBoardSXScript.gameObject.activeInHierarchy){
			MainCameraScript.isBoardSX=true;
		}
		if(MainCameraScript.isBoardTH){
			BoardTHScript.mBoardTH.gameObject.SetActive(false);
			MainCameraScript.isBoardTH=false;
		}else if(BoardTHScript.mBoardTH!=null&&BoardTHScript.mBoardTH.gameObject.activeInHierarchy){
			MainCameraScript.isBoardTH=true;
		}
		if(MainCameraScript.isBoardAni){
			BoardAnimalScript.mBoard.Trans.gameObject.SetActive(false);
			MainCameraScript.isBoardAni=false;
		}else if(BoardAnimalScript.mBoard!=null&&BoardAnimalScript.mBoard.Trans.gameObject.activeInHierarchy){
			MainCameraScript.isBoardAni=true;
		}
		if(MainCameraScript.isBoardTT){
			BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			MainCameraScript.isBoardTT=false;
		}else if(BoardTrangTriScript.mBoard!=null&&BoardTrangTriScript.mBoard.gameObject.activeInHierarchy){
			MainCameraScript.isBoardTT=true;
		}
		if(MainCameraScript.isTimer){
			TimerScript.mTime.gameObject.SetActive(false);
			MainCameraScript.isTimer=false;
		}else if(TimerScript.mTime!=null&&TimerScript.mTime.gameObject.activeInHierarchy){
			MainCameraScript.isTimer=true;
		}
	}
	void OnDrag (Vector2 delta){
		// Panning is skipped while an item is being added or moved, when clicks are disabled,
		// during a pinch, or while IsFirst is set.
		if(!MainCameraScript.isAddNew&&!MainCameraScript.MoveItem&&MainCameraScript.isClick&&!isMul&&!MainCameraScript.IsFirst){
			//Tinh giá trị cho max khi kéo camera
			tl_w=1.68f*(MainCameraScript.MapHalfHeight-Camera.main.orthographicSize);
			// tl_h is how far the camera centre may move vertically, MapHalfHeight minus the
			// visible half-height. The horizontal limit is 1.68 times that.
			tl_h=MainCameraScript.MapHalfHeight-Camera.main.orthographicSize;
			// tl turns a drag in pixels into world units. It is piecewise linear in size and
			// continuous at each breakpoint, for example 42 at 4.5 and 37 at 5. Example: at size 3
			// tl is 63, so a 126-pixel drag moves the camera 2 units.
			if(Camera.main.orthographicSize>=5){
				tl=37-(3)*(Camera.main.orthographicSize-5)/0.5f;
			}else if(Camera.main.orthographicSize>=4.5f){
				tl=42-(5)*(Camera.main.orthographicSize-4.5f)/0.5f;
			}else if(Camera.main.orthographicSize>=4f){
				tl=47-(5)*(Camera.main.orthographicSize-4f)/0.5f;
			}else if(Camera.main.orthographicSize>=3.5f){
				tl=53-(6)*(Camera.main.orthographicSize-3.5f)/0.5f;
			}else if(Camera.main.orthographicSize>=3f){
				tl=63-(10)*(Camera.main.orthographicSize-3f)/0.5f;
			}else if(Camera.main.orthographicSize>=2.5f){
				tl=75-(12)*(Camera.main.orthographicSize-2.5f)/0.5f;
			}else if(Camera.main.orthographicSize>=2f){
				tl=95-(20)*(Camera.main.orthographicSize-2f)/0.5f;
			}
			//set camera
			if(mCamera.transform.localPosition.x<=tl_w&&mCamera.transform.localPosition.x>=-tl_w){
				mCamera.transform.localPosition-=new Vector3(delta.x/tl,0,0);
			}
			if(mCamera.transform.localPosition.y<=tl_h&&mCamera.transform.localPosition.y>=-tl_h){
				mCamera.transform.localPosition-=new Vector3(0,delta.y/tl,0);
			}
			if(mCamera.transform.localPosition.x>tl_w){
				mCamera.transform.localPosition=new Vector3(tl_w,mCamera.transform.localPosition.y,mCamera.transform.localPosition.z);
			}
			else if(mCamera.transform.localPosition.x<-tl_w){
				mCamera.transform.localPosition=new Vector3(-tl_w,mCamera.transform.localPosition.y,mCamera.transform.localPosition.z);
			}
			if(mCamera.transform.localPosition.y>tl_h){
				mCamera.transform.localPosition=new Vector3(mCamera.transform.localPosition.x,tl_h,mCamera.transform.localPosition.z);
			}
			else if(mCamera.transform.localPosition.y<-tl_h){
				mCamera.transform.localPosition=new Vector3(mCamera.transform.localPosition.x,-tl_h,mCamera.transform.localPosition.z);
			}
			//Khi di chuyên camera, tắt toàn bộ UI nhỏ xuống
			BoardSXScript.mBoardSXScript.objMayMoc=null;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(false);
			BoardSXScript.mBoardSXScript.oldType=-1;

			BoardTHScript.mBoardTH.gameObject.SetActive(false);
			BoardAnimalScript.mBoard.Trans.gameObject.SetActive(false);
			BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			TimerScript.mTime.gameObject.SetActive(false);
		}
	}
}
