/*
 * Drives one requirement card that holds up to six slots, each a triple of category, index and
 * count, plus a coin and a star reward. Start builds a PlayerPrefs key from ID, and SetData
 * restores the slots from that key. If nothing is stored, isChuyen stays true, so the next
 * setDisplay rolls new slots through RandomType, RandomValue1 and the CheckValue chain.
 * checkEnough compares every slot with the KhoScript stock and toggles Check. When all slots are
 * met, setChuyen hands the rewards to the vehicle scripts and deducts the stock through Sub.
 */
using UnityEngine;

public class DonHangScript : MonoBehaviour {

	public GameObject Coin;
	public GameObject Star;
	public GameObject Check;

	/// <summary>
	/// Set only by checkEnough. setChuyen reads it, so it reflects the stock as of the last
	/// setDisplay or checkEnough call.
	/// </summary>
	public bool isEnough;
	[HideInInspector]
	public int coin=0;
	[HideInInspector]
	public int star=0;

	/// <summary>
	/// Static, so all cards share it. It holds the last card clicked or listed, so that card's
	/// enlarged scale can be reset when another card is chosen.
	/// </summary>
	public static GameObject ObjTrc = null;

    public int ID;
	public bool isChuyen = true;

	/// <summary>
	/// A first element of -1 marks an unused slot: check counts it as met, Sub skips it and
	/// SaveData writes nothing while value1 is unused.
	/// </summary>
	[HideInInspector]
	public int[] value1 = { -1, -1, -1 };//type0;index1;count2
	[HideInInspector]
	public int[] value2 = { -1, -1, -1 };
	[HideInInspector]
	public int[] value3 = { -1, -1, -1 };
	[HideInInspector]
	public int[] value4 = { -1, -1, -1 };
	[HideInInspector]
	public int[] value5 = { -1, -1, -1 };
	[HideInInspector]
	public int[] value6 = { -1, -1, -1 };

	/// <summary>
	/// RandomType sets the category for each slot. Entries past the requested count stay -1, and
	/// RandomValue1 turns these into empty slots.
	/// </summary>
	[HideInInspector]
	public int[] type = { -1, -1, -1, -1, -1, -1 };

	/// <summary>
	/// Start appends ID, so a card with ID 3 reads and writes the entry "DH3". Each card needs its
	/// own ID to keep a separate save.
	/// </summary>
	string key = "DH";
	

	// Use this for initialization
	void Start () {

		key = key + ID;

		// Fresh arrays replace any serialized values, so every card starts with empty slots before
		// SetData loads a save.
		value1 = new int[] { -1, -1, -1 };
		value2 = new int[] { -1, -1, -1 };
		value3 = new int[] { -1, -1, -1 };
		value4 = new int[] { -1, -1, -1 };
		value5 = new int[] { -1, -1, -1 };
		value6 = new int[] { -1, -1, -1 };

		type = new int[] { -1, -1, -1, -1, -1, -1 };

		coin = 0;
		// Every card's Start clears the shared selection, so no earlier selection carries over.
		ObjTrc = null;

		SetData();
	}

	public void SetData()
	{
		// The expected format is coin#star# followed by six groups of three ':'-joined numbers, as
		// SaveData writes it. For example, coin 120, star 80 and value1 {0,2,5} begin
		// "120#80#0:2:5#".
		var str = PlayerPrefs.GetString(key);
		if(str != null && str!=string.Empty)
		{
			string[] strarr1 = str.Split('#');
			// int.Parse throws on a non-numeric field, and the indexing needs all eight '#' fields
			// to be present.
			coin = int.Parse(strarr1[0]);
			star = int.Parse(strarr1[1]);

			string[] strarr2 = strarr1[2].Split(':');		
			for(int i = 0; i < 3; i++)
			{
				value1[i] = int.Parse(strarr2[i]);
			}
			strarr2 = strarr1[3].Split(':');
			for (int i = 0; i < 3; i++)
			{
				value2[i] = int.Parse(strarr2[i]);
			}
			strarr2 = strarr1[4].Split(':');
			for (int i = 0; i < 3; i++)
			{
				value3[i] = int.Parse(strarr2[i]);
			}
			strarr2 = strarr1[5].Split(':');
			for (int i = 0; i < 3; i++)
			{
				value4[i] = int.Parse(strarr2[i]);
			}
			strarr2 = strarr1[6].Split(':');
			for (int i = 0; i < 3; i++)
			{
				value5[i] = int.Parse(strarr2[i]);
			}
			strarr2 = strarr1[7].Split(':');
			for (int i = 0; i < 3; i++)
			{
				value6[i] = int.Parse(strarr2[i]);
			}
			// A loaded card keeps its saved slots. Clearing the flag stops setDisplay from rolling
			// over them.
			isChuyen = false;
		}
	}

	public void SaveData()
	{
		// While the first slot is unused nothing is written, and any earlier entry under key stays
		// as it is.
		if (value1[0] != -1)
		{
			string str = string.Empty;
			str += coin + "#" + star + "#";
			for(int i = 0; i < 3; i++)
			{
				str += value1[i] + ":";
			}
			// Drops the trailing ':' of the group just added, then opens the next field with '#'.
			str = str.Substring(0, str.Length - 1) + "#";
			for (int i = 0; i < 3; i++)
			{
				str += value2[i] + ":";
			}
			str = str.Substring(0, str.Length - 1) + "#";
			for (int i = 0; i < 3; i++)
			{
				str += value3[i] + ":";
			}
			str = str.Substring(0, str.Length - 1) + "#";
			for (int i = 0; i < 3; i++)
			{
				str += value4[i] + ":";
			}
			str = str.Substring(0, str.Length - 1) + "#";
			for (int i = 0; i < 3; i++)
			{
				str += value5[i] + ":";
			}
			str = str.Substring(0, str.Length - 1) + "#";
			for (int i = 0; i < 3; i++)
			{
				str += value6[i] + ":";
			}
			// The last group drops its ':' without adding '#', which leaves the eight fields that
			// SetData splits on.
			str = str.Substring(0, str.Length - 1);
			PlayerPrefs.SetString(key, str);
		}
		
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// New slots are rolled only when isChuyen is set, which happens after setChuyen completes the
	/// card or when no save was found.
	/// </summary>
	public void setDisplay(){
		if(isChuyen)
		{
			if (MainCameraScript.Instance.LEVEL <= 10)
			{
				// The integer Random.Range excludes its upper bound, so a card gets 1 or 2 slots
				// up to level 10 and 1 to 6 slots after that.
				setValue(Random.Range(1, 3));
			}
			else
			{
				setValue(Random.Range(1, 7));
			}
			isChuyen = false;
		}
		
		Coin.GetComponent<UILabel> ().text = coin.ToString ();
		// The star reward is redrawn on every call from [coin/2, coin), replacing any loaded
		// value. Coin 30 gives 15 to 29. Coin 1 makes both bounds 0, so the result is 0.
		star = Random.Range (coin/2, coin);
		Star.GetComponent<UILabel> ().text = star.ToString ();
		checkEnough ();
	}

	public void setList(){
        // Does the same selection as OnClick: it publishes ID to the board, enlarges this card and
        // shows its slots in the list.
        BoardOrderScript.mBoard.ID = ID;
		transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		ListItemOrderScript.mList.setValue (value1, value2, value3, value4, value5, value6);
		// Only the last selected card stays enlarged; the one before it is scaled back to 1 before
		// the reference moves; this card itself stays enlarged.
		if (ObjTrc == null){
			ObjTrc = transform.gameObject;
		}
		else if (ObjTrc != transform.gameObject)
		{
			ObjTrc.transform.localScale = new Vector3(1f, 1f, 1f);
			ObjTrc = transform.gameObject;
		}
	}

	/// <summary>
	/// The nested ifs stop at the first unmet slot and fall through to hiding the marker. Only six
	/// passing slots reach the early return.
	/// </summary>
	public void checkEnough(){
		if(check(value1)){
			if(check(value2)){
				if(check(value3)){
					if(check(value4)){
						if(check(value5)){
							if(check(value6)){
								isEnough = true;
								Check.SetActive(true);
								return;
							}
						}
					}
				}
			}
		}
		Check.SetActive(false);
		isEnough = false;
	}

	/// <summary>
	/// Picks the KhoScript stock array for category v[0] and compares the amount held at v[1] with
	/// the required v[2]. Category 3 and unknown categories fall to default and fail.
	/// </summary>
	bool check(int[] v){
		if(v[0] == -1){
			return true;
		}
		switch(v[0]){
			case 0:
				if(KhoScript.mKho.ThuHoachs[v[1]]>=v[2]){
					return true;
				}
				return false;			
				
			case 1:
				if(KhoScript.mKho.SPGiaSucs[v[1]]>=v[2]){
					return true;
				}
				return false;		
				

			case 2:
				if(KhoScript.mKho.CayLauNams[v[1]]>=v[2]){
					return true;
				}
				return false;			

			case 4:
				if(KhoScript.mKho.BanhMis[v[1]]>=v[2]){
					return true;
				}
				return false;			
				

			case 5:
				if(KhoScript.mKho.Bos[v[1]]>=v[2]){
					return true;
				}
				return false;			
				

			case 6:
				if(KhoScript.mKho.Duongs[v[1]]>=v[2]){
					return true;
				}
				return false;			
				

			case 7:
				if(KhoScript.mKho.BanhNgots[v[1]]>=v[2]){
					return true;
				}
				return false;			
				

			case 8:
				if(KhoScript.mKho.BapRangs[v[1]]>=v[2]){
					return true;
				}
				return false;			
				
			case 9:
				if(KhoScript.mKho.AoLens[v[1]]>=v[2]){
					return true;
				}
				return false;			
				
			default:
				return false;	
		}
	}

	/// <summary>
	/// Deducts v[2] from the matching stock array. It also lowers SLK1 for categories 0 and 2 and
	/// SLK2 for 1, 4, 5, 6, 8 and 9. Category 7 changes only its stock array. No stock check is
	/// done here.
	/// </summary>
	void Sub(int[] v){
		if(v[0] == -1){
			return;
		}
		switch(v[0]){
			case 0:
				KhoScript.mKho.ThuHoachs[v[1]] -= v[2];
				MainCameraScript.Instance.SLK1 -= v[2];
				break;
			
			case 1:
				KhoScript.mKho.SPGiaSucs[v[1]] -= v[2];
				MainCameraScript.Instance.SLK2 -= v[2];
				break;

			case 2:
				KhoScript.mKho.CayLauNams[v[1]] -= v[2];
				MainCameraScript.Instance.SLK1 -= v[2];
				break;

			case 4:
				KhoScript.mKho.BanhMis[v[1]] -= v[2];
				MainCameraScript.Instance.SLK2 -= v[2];
				break;
			
			case 5:
				KhoScript.mKho.Bos[v[1]] -= v[2];
				MainCameraScript.Instance.SLK2 -= v[2];
				break;

			case 6:
				KhoScript.mKho.Duongs[v[1]] -= v[2];
				MainCameraScript.Instance.SLK2 -= v[2];
				break;

			case 7:
				KhoScript.mKho.BanhNgots[v[1]] -= v[2];
				break;

			case 8:
				KhoScript.mKho.BapRangs[v[1]] -= v[2];
				MainCameraScript.Instance.SLK2 -= v[2];
				break;

			case 9:
				KhoScript.mKho.AoLens[v[1]] -= v[2];
				MainCameraScript.Instance.SLK2 -= v[2];
				break;

			default:
				
				break;
		}
	}

	/// <summary>
	/// Builds one slot for category t and adds its getCoin price to the running coin total. A t of
	/// -1 returns an empty slot and adds nothing.
	/// </summary>
	public int[] RandomValue1(int t){
		int[] tmp = { -1, -1, -1 };
		if(t != -1)
		{
			if (t <= 2)
			{
				tmp[0] = t;
				// Categories 0-2 draw an index up to and including their DonHang entry, so
				// DonHang[1] = 2 gives index 0, 1 or 2. Counts are 1 to 9 in both branches.
				tmp[1] = Random.Range(0, ImageItemShopScript.mItem.DonHang[t] + 1);
				tmp[2] = Random.Range(1, 10);
			}
			else
			{
				tmp[0] = t;
				// Higher categories use fixed index ranges: 0-2, or 0-1 for category 8.
				if (tmp[0] != 8)
					tmp[1] = Random.Range(0, 3);
				else
					tmp[1] = Random.Range(0, 2);
				tmp[2] = Random.Range(1, 10);
			}
			coin += ThuHoachScript.ListThuHoach.getCoin(tmp[0], tmp[1], tmp[2]);
		}
		return tmp;
	}

	/// <summary>
	/// coin is reset first because each RandomValue1 call adds to it.
	/// </summary>
	public void setValue(int sl){
		coin = 0;
		RandomType (sl);
		value1 = RandomValue1 (type[0]);
		value2 = RandomValue1 (type[1]);
		value3 = RandomValue1 (type[2]);
		value4 = RandomValue1 (type[3]);
		value5 = RandomValue1 (type[4]);
		value6 = RandomValue1 (type[5]);
		CheckValue ();
	}

	/// <summary>
	/// Removes repeats of the same type and index by shifting the later slots up and clearing slot
	/// 6; each pass looks at one slot and shifts until it no longer repeats an earlier one.
	/// </summary>
	void CheckValue(){
		// Slots are filled from the front, so an empty second slot means that no later slot is set
		// either.
		if (value2[0] != -1)
		{
			// The loop ends at the latest when slot 2 becomes empty, because -1 never equals a
			// rolled category.
			while (value1[0] == value2[0] && value1[1] == value2[1])
			{
				value2 = value3;
				value3 = value4;
				value4 = value5;
				value5 = value6;
				value6 = new int[] { -1, -1, -1 };
			}
			CheckValue3();
		}
	}

	void CheckValue3()
	{
		if (value2[0] != -1 && value3[0] != -1)
		{
			// Example: with slots (0,1), (0,2), (0,1), (4,0), slot 3 repeats slot 1. One shift
			// moves (4,0) into slot 3, and slot 6 is cleared.
			while ((value3[0] == value2[0] && value3[1] == value2[1])|| (value3[0] == value1[0] && value3[1] == value1[1]))
			{
				value3 = value4;
				value4 = value5;
				value5 = value6;
				value6 = new int[] { -1, -1, -1 };
			}
			CheckValue4();
		}
	}

	void CheckValue4()
	{
		if(value4[0] != -1 && value3[0] != -1)
		{
			while ((value3[0] == value4[0] && value3[1] == value4[1])|| (value4[0] == value2[0] && value4[1] == value2[1]) || (value4[0] == value1[0] && value4[1] == value1[1]))
			{
				value4 = value5;
				value5 = value6;
				value6 = new int[] { -1, -1, -1 };
			}
			CheckValue5();
		}
	}

	void CheckValue5()
	{
		if(value4[0] != -1 && value5[0] != -1)
		{
			while ((value5[0] == value4[0] && value5[1] == value4[1]) || (value3[0] == value5[0] && value3[1] == value5[1]) || (value5[0] == value2[0] && value5[1] == value2[1]) || (value5[0] == value1[0] && value5[1] == value1[1]))
			{
				value5 = value6;
				value6 = new int[] { -1, -1, -1 };
			}
			CheckValue6();
		}
	}

	void CheckValue6()
	{
		if(value6[0] != -1 && value5[0] != -1)
		{
			// No later slot can move into slot 6, so a repeat there is simply cleared.
			if ((value5[0] == value6[0] && value5[1] == value6[1]) || (value6[0] == value4[0] && value6[1] == value4[1]) || (value3[0] == value6[0] && value3[1] == value6[1]) || (value6[0] == value2[0] && value6[1] == value2[1]) || (value6[0] == value1[0] && value6[1] == value1[1]))
			{
				value6 = new int[] { -1, -1, -1 };
			}
		}
	}

	public void RandomType(int t){
		type = new int[] { -1, -1, -1, -1, -1, -1 };
		for(int i = 0; i < t; i++){
			// Casting truncates a float from [0, 3.9]. Each of 0, 1 and 2 gets a span of 1.0, and
			// 3 gets only the span from 3.0 to 3.9.
			int tmp = (int)Random.Range(0, 3.9f);
			if (tmp == 3)
			{
				if (ImageItemShopScript.mItem.DonHang[tmp] >= 0){
					// With DonHang[3] = 2, t1 is 1 or 2 plus 3, so category 4 or 5.
					int t1 = Random.Range(1, ImageItemShopScript.mItem.DonHang[tmp] + 1)+3;
					// Loops until it finds a type not yet used; once every allowed type is taken,
					// the slot falls back to type 0 like a category with a negative DonHang.
					bool free = false;
					// Scans categories 4 to DonHang[3]+3 for one not yet in type. The while loop
					// below runs only when such a category exists.
					for (int k = 4; k <= ImageItemShopScript.mItem.DonHang[tmp] + 3; k++) free |= !CheckContain(k, type);
					while(free && CheckContain(t1, type)){
						t1 = Random.Range(1, ImageItemShopScript.mItem.DonHang[tmp] + 1) + 3;
					}
					type[i] = free ? t1 : 0; //neu co thi bang
				}
				else{
					type[i] = 0;
				}
			}
			else
				if (ImageItemShopScript.mItem.DonHang[tmp] >= 0)
				{
					// Categories 0-2 may repeat across slots. CheckValue later removes slots that
					// repeat both category and index.
					type[i] = tmp; //neu co thi bang
				}
				else
				{
					type[i] = 0;
				}
		}
	}

	public bool CheckContain(int t, int[] arr){
		for(int i = 0; i < arr.Length; i++){
			if(arr[i] == t){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The rewards are passed on before isChuyen is set and before Sub changes any stock, so the
	/// next setDisplay rolls a new card.
	/// </summary>
	public void setChuyen(){
		if(isEnough){
			XeVeScript.mXeVe.setCoin(coin, star);
			XeDiScript.mXeDi.setIn();
			XeScript.mXe.transform.gameObject.SetActive(false);

			isChuyen = true;
		
			Sub(value1);
			Sub(value2);
			Sub(value3);
			Sub(value4);
			Sub(value5);
			Sub(value6);
		}
		else
		{
			ThongBaoScript.mThongBao.setRun("You don't have enough resource!");
		}
	}

	/// <summary>
	/// Unlike setList, this resets ObjTrc's scale even when ObjTrc is this card. The card is
	/// enlarged again a few lines below.
	/// </summary>
	void OnClick(){
		if (ObjTrc == null){
			ObjTrc = transform.gameObject;
		}
		else
		{
			ObjTrc.transform.localScale = new Vector3(1f, 1f, 1f);
			ObjTrc = transform.gameObject;
		}
        BoardOrderScript.mBoard.ID = ID;
        transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		ListItemOrderScript.mList.setValue (value1, value2, value3, value4, value5, value6);
	}
}
