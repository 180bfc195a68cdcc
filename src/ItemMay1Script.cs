/*
 * Shows one slot of a machine's list by toggling child objects. Depending on the call, it shows an
 * item sprite with the wait marker, the empty marker, or the morong button wired through
 * MoRongScript. setId chooses the state from an id and a type that picks a ThuHoachScript sprite
 * array.
 */
using UnityEngine;

public class ItemMay1Script : MonoBehaviour {

	public GameObject image;
	public GameObject morong;
	public GameObject empty;

	public GameObject wait;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void setId(int id, int type){
		// -2 hides the slot and -1 shows it empty. Any other id indexes the sprite array for type.
		// Types outside 0-6 leave the children as they were, with the object active.
		if(id == -2){
			gameObject.SetActive(false);
		}
		else{
			if(id == -1){
				setEmpty();
			}
			else{
				gameObject.SetActive(true);
				switch(type){
				case 0:
					setRun(ThuHoachScript.ListThuHoach.ThucAnSprites[id]);
					break;
				case 1:
					setRun(ThuHoachScript.ListThuHoach.BanhMiSprites[id]);
					break;
				case 2:
					setRun(ThuHoachScript.ListThuHoach.BoSprites[id]);
					break;
				case 3:
					setRun(ThuHoachScript.ListThuHoach.DuongSprites[id]);
					break;
				case 4:
					setRun(ThuHoachScript.ListThuHoach.BanhNgotSprites[id]);	
					break;
				case 5:
					setRun(ThuHoachScript.ListThuHoach.BapRangSprites[id]);	
					break;
				case 6:
					setRun(ThuHoachScript.ListThuHoach.AoLenSprites[id]);
					break;
				default:
					
					break;
				}
				

			}
		}
	}

	public void setEmpty(){
		gameObject.SetActive(true);
        image.SetActive(false);
        morong.SetActive(false);
        empty.SetActive(true);
        wait.SetActive(false);
	}

	public void setRun(Sprite sp){
		image.GetComponent<SpriteRenderer>().sprite = sp;
        image.SetActive(true);
       
        morong.SetActive(false);
        empty.SetActive(false);
        wait.SetActive(true);
    }

	/// <summary>
	/// obj and t go to the MoRongScript on morong before the button is shown.
	/// </summary>
	public void setNotOpen(GameObject obj, int t){
		morong.GetComponent<MoRongScript>().setObj(obj, t);
		gameObject.SetActive(true);
        image.SetActive(false);
        morong.SetActive(true);
        empty.SetActive(false);
        wait.SetActive(false);
	}
}
