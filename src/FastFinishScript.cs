using UnityEngine;

/// <summary>
/// Spends 3 gems to finish the machine set by setObj at once; type selects which machine
/// component's check is called.
/// </summary>
public class FastFinishScript : MonoBehaviour {

	public static FastFinishScript mFinish;

	GameObject objGame;

	int type;//0: may trong tot; 1: may banh my; 2: may san xuat bo; 3: may san xuat duong; 4: may banh ngot; 5: mat ba rang; 6: mat ao len;

	void Awake()
	{
		mFinish = this;
	}

	public void setObj(GameObject obj, int t)
	{
		objGame = obj;
		type = t;
	}

	void OnMouseDown()
	{
		if(MainCameraScript.Instance.RUBI >= 3)
		{
			// Gems are taken before the switch, so a type outside 0..6 still costs 3 gems and
			// finishes nothing.
			MainCameraScript.Instance.RUBI -= 3;
			switch (type)
			{
			case 0:
				objGame.GetComponent<MayTronTAScript> ().check ();
				break;
			case 1:
				objGame.GetComponent<MaySXBanhMyScript> ().check ();
				break;
			case 2:
				objGame.GetComponent<MaySXBoScript> ().check ();
				break;
			case 3:
				objGame.GetComponent<MaySXDuong> ().check ();
				break;
			case 4:
				objGame.GetComponent<MaySXBanhNgotScript> ().check ();
				break;
			case 5:
				objGame.GetComponent<MaySXBapRangScript> ().check ();
				break;
			case 6:
				objGame.GetComponent<MaySXAoLenScript> ().check ();
				break;
			default:
				break;
			}
			// The bar is refreshed after the deduction so it shows the new gem count.
			barScript.mBar.updateValue();
			MainCameraScript.isBoardSX = false;
			BoardSXScript.mBoardSXScript.transform.gameObject.SetActive(true);
		}
		else
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough Gems");
		}
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
