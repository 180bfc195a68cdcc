/*
 * Displays one machine slot with the same id convention as ItemMay1Script. setRun also shows
 * morong and places it at this slot's x and y, 3 units lower in z. Awake caches the Transform and
 * the image SpriteRenderer that setRun uses.
 */
using UnityEngine;

public class ItemMayScript : MonoBehaviour {

	public GameObject image;
	public GameObject morong;
	public GameObject empty;

    /// <summary>
    /// Static and reassigned in every instance's Awake, so with several slots it points to the last
    /// one woken.
    /// </summary>
    public static ItemMayScript iMay1;

    Transform Trans;
    SpriteRenderer mSprite;

	// Use this for initialization
    void Awake()
    {
        iMay1 = this;
        Trans = transform;
        mSprite = image.GetComponent<SpriteRenderer>();
    }

	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void setId(int id, int type){
		// -2 hides the slot, -1 empties it, and otherwise id indexes the sprite array for type.
		// Unknown types change nothing.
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
	}

	public void setRun(Sprite sp){
        image.SetActive(true);
        mSprite.sprite = sp;
        
        morong.SetActive(true);
        // Only z is offset, so morong stays centred on the slot.
        morong.transform.position = new Vector3(Trans.position.x, Trans.position.y, -3f+Trans.position.z);
        empty.SetActive(false);
    }
}
