/*
 * Runs a prize wheel. Update turns it by goc degrees each frame, and a stop press lowers goc step
 * by step until the wheel halts. Check then grants a reward picked by the sector the z angle falls
 * in. A prize press readies the next spin and raises its gem cost, which a paid spin takes from
 * the shared gem count before restarting at full speed.
 */
using UnityEngine;

public class WheelScript : MonoBehaviour {

	public GameObject btnStop;
	public GameObject btnKC;
	public GameObject btnPrize;
	public GameObject Star;
	public GameObject btnClose;
	public GameObject Image;
	public GameObject text;

	public Sprite stop1;
	public Sprite stop2;
	public Sprite star;
	public Sprite kc;
	public Sprite coin;
	public Sprite kc1;
	public Sprite kc2;

	private bool isStop;
	/// <summary>
	/// Degrees the wheel turns each frame, subtracted from the z angle in Update; 0 means at rest.
	/// </summary>
	private int goc = 20;
	/// <summary>
	/// Gem cost of the next paid spin; 0 means no paid spin is offered.
	/// </summary>
	private int KC;
	/// <summary>
	/// Seconds since the last slowdown step or stop press.
	/// </summary>
	private double time;
	private UI2DSprite stopSprite;
	private UI2DSprite Img;
	private UI2DSprite btnKCSprite;

	private Transform Trans;

	private int id;


	void Awake(){
		Trans = transform;
	}
	// Use this for initialization
	void Start () {
		UIEventListener.Get(btnStop).onClick += BtStopOnClick;
		UIEventListener.Get(btnKC).onClick += BtKCOnClick;
		UIEventListener.Get(btnClose).onClick += BtCloseClick;
		UIEventListener.Get(btnPrize).onClick += BtPrizeClick;

		stopSprite = btnStop.GetComponent<UI2DSprite> ();
		Img = Image.GetComponent<UI2DSprite> ();
		btnKCSprite = btnKC.GetComponent<UI2DSprite> ();

		// The stored wheel count picks the starting cost and leaves the wheel at rest; any other
		// count keeps goc at 20, so the wheel spins from the start.
		if (MainCameraScript.Instance.NUMWHEEL == 1) {
			KC = 3;
			stopSprite.sprite2D = stop1;
			btnKCSprite.sprite2D = kc2;
			goc = 0;
			text.GetComponent<UILabel> ().text = "" + KC;
		} else if (MainCameraScript.Instance.NUMWHEEL == 2) {
			KC = 4;
			stopSprite.sprite2D = stop1;
			btnKCSprite.sprite2D = kc2;
			goc = 0;
			text.GetComponent<UILabel> ().text = "" + KC;
		} else if (MainCameraScript.Instance.NUMWHEEL == 3) {
			KC = 5;
			stopSprite.sprite2D = stop1;
			btnKCSprite.sprite2D = kc2;
			goc = 0;
			text.GetComponent<UILabel> ().text = "" + KC;
		} else if (MainCameraScript.Instance.NUMWHEEL == 4) {
			KC = 0;
			stopSprite.sprite2D = stop1;
			btnKCSprite.sprite2D = kc1;
			goc = 0;
		}
	}
	#region
	void BtStopOnClick(GameObject go){
		// Stopping needs a moving wheel and no stop already under way; each stop raises the wheel
		// count and saves it under NumWheel.
		if (!isStop && goc != 0) {
			goc = 18;
			time = 0;
			isStop = true;
			stopSprite.sprite2D = stop1;

			MainCameraScript.Instance.NUMWHEEL += 1;
			PlayerPrefs.SetInt ("NumWheel",MainCameraScript.Instance.NUMWHEEL);

		
		}
	}
	void BtKCOnClick(GameObject go){
		// A paid spin starts only from rest and only when the gems cover its cost.
		if (KC > 0 && goc == 0 && MainCameraScript.Instance.RUBI >= KC) {
			stopSprite.sprite2D = stop2;
			btnKCSprite.sprite2D = kc1;
			goc = 20;
			MainCameraScript.Instance.RUBI -= KC;
			barScript.mBar.updateValue ();

		}
	}

	void BtCloseClick(GameObject go){
		BoardWheelScript.mBoard.setBoard (false);
		MainCameraScript.isClick = true;
	}

	void BtPrizeClick(GameObject go){
		btnKCSprite.sprite2D = kc2;
		Star.SetActive (false);
		isStop = false;

		// Each claimed prize raises the next cost 0 to 3 to 4 to 5; after 5 the cost drops to 0
		// and paid spins end.
		if (KC == 0) {
			KC = 3;
			text.GetComponent<UILabel> ().text = "" + KC;
		} else if (KC == 3) {
			KC = 4;
			text.GetComponent<UILabel> ().text = "" + KC;
		} else if (KC == 4) {
			KC = 5;
			text.GetComponent<UILabel> ().text = "" + KC;
		} else {
			btnKCSprite.sprite2D = kc1;
			KC = 0;
		}
	}
	#endregion
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		// Starting from 18, goc drops by 1 each time more than a second has built up, so the wheel
		// slows for at least 18 seconds before halting.
		if (isStop && goc > 0) {
			if (time > 1) {
				goc--;
				time = 0;
			}
		}else if(isStop && goc <= 0){
			isStop = false;
			Star.SetActive (true);
			goc = 0;
			Check ();
		}
		Trans.eulerAngles -= new Vector3 (0, 0, goc);
	}
	void Check(){
		// eulerAngles.z lies in [0, 360) and is split into eight 45-degree sectors; for example, z
		// = 200 falls in 180–225 and adds 5 gems.
		float gocZ = Trans.eulerAngles.z;
		print (gocZ);
		if (gocZ >= 0 && gocZ < 45) {
			Img.sprite2D = ThuHoachScript.ListThuHoach.VatPhamSprites [4];
			KhoScript.mKho.VatPhams [4] += 3;
		} else if (gocZ >= 45 && gocZ < 90) {
			Img.sprite2D = star;
			MainCameraScript.Instance.COIN += Random.Range (20, 50);
			barScript.mBar.updateValue ();
		} else if (gocZ >= 90 && gocZ < 135) {
			Img.sprite2D = ThuHoachScript.ListThuHoach.VatPhamSprites [5];
			KhoScript.mKho.VatPhams [5] += 3;
		} else if (gocZ >= 135 && gocZ < 180) {
			Img.sprite2D = ThuHoachScript.ListThuHoach.VatPhamSprites [3];
			KhoScript.mKho.VatPhams [3] += 3;
		} else if (gocZ >= 180 && gocZ < 225) {
			Img.sprite2D = kc;
			MainCameraScript.Instance.RUBI += 5;
			barScript.mBar.updateValue ();
		} else if (gocZ >= 225 && gocZ < 270) {
			Img.sprite2D = ThuHoachScript.ListThuHoach.VatPhamSprites [9];
			KhoScript.mKho.VatPhams [9] += 3;
		} else if (gocZ >= 270 && gocZ < 315) {
			Img.sprite2D = ThuHoachScript.ListThuHoach.VatPhamSprites [10];
			KhoScript.mKho.VatPhams [10] += 3;
		} else if (gocZ >= 315 && gocZ < 360) {
			Img.sprite2D = coin;
			MainCameraScript.Instance.COIN += Random.Range (300, 500);
			barScript.mBar.updateValue ();
		}
	}
}
