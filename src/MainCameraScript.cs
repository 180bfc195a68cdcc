/*
 * Holds the player's main counters, loads them from PlayerPrefs in Awake and saves them with every
 * placed-object list, both on a five-minute wall-clock timer and before Escape leaves the scene.
 * Three daily counters reset when the stored date differs from today's. It also submits LEVEL as a
 * score under a cleaned player name, asking for a name first when none is set, and schedules a
 * full-screen ad three minutes after start. Other scripts reach it through the static Instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MainCameraScript : MonoBehaviour {
	public static MainCameraScript Instance;
	public static int Line;
	public int STAR = 0;
	public int SLK1 = 0;
	public int SLK2 = 0;
	public int SLK1O = 0;
	public int SLK2O = 0;
	public int NUMCLICK = 0;
	public int NUMRUONG = 0;
	public int NUMWHEEL = 0;
	public static float HeightLine;

	public static bool isShop = false;
	public static bool isAddNew = false;
	public static bool isMove = false;
	public static bool MoveItem = false;

	public static bool isBoardSX = false;
	public static bool isBoardTH = false;
	public static bool isBoardAni = false;
	public static bool isBoardTT = false;

	public static bool isClick = true;
	public static bool isCD = false;
	public int COIN = 2000;
	public int RUBI = 100;
	public int NUMK1 = 1;
	public int NUMK2 = 1;
	public int LEVEL = 1;
	public static bool IsFirst = true;
	public static bool HDShop = false;
	public static bool HDAni = false;
	public static bool HDSoil = true;

	public static int SAVE;
	public static bool isTimer = false;
	public static bool isWater = false;
	public static bool isSave = false;

	/// <summary>
	/// Minutes since the Unix epoch when the component was created; Update compares against it to
	/// autosave.
	/// </summary>
	private double timeSave = (DateTime.UtcNow - Jan1st1970).TotalMinutes;
	public static string Name = string.Empty;
	public static DateTime Jan1st1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static int[] LEVELSTAR = new int[]{0,10,25,50,70,100,160,210,270,340,450,600,850,1150,1380,1850,2430,3100,4250,5300,
		6520,7000,8130,9170,10320,11450,12000,12920,13600,14250,15100,16350,17150,18300,19450,20600,21750,22930,24000,25350,26450,27630,28050,29500,31000,35000};
	public static ArrayList UPLEVEL = new ArrayList();
	public static List<GameObject> ListMaySXBanhMy = new List<GameObject>();
	public static float MapHalfHeight = 15.5f;
	public static string[] LEVELDATA = new string[]{"85#0#0#0,1,4:0,2,3","0#0#2","0#0#2#10,6,1","0#0#2#0,4,3","0#0#2#3,1,5","0#0#2#0,3,3:10,2,1","0#0#2#10,1,1",
		"0#0#2#0,5,3:10,4,1","0#0#0#10,9,1:10,3,1","0#0#4#10,6,2","0#0#0#0,6,3:10,4,1","0#0#0#10,5,1:10,3,2",
		"100#0#0#10,9,1","0#0#10#10,3,2:10,9,1:3,4,5","0#0#4#10,1,2:10,3,1","200#0#0#10,2,1","0#0#4#10,3,3:0,8,3","0#0#0#10,0,2:3,5,3",
		"150#0#0#10,5,2:10,4,1","0#0#0#10,4,2:10,1,1:10,6,1","0#0#5#10,9,2:10,2,1","100#0#0#10,1,2:10,6,2","0#0#0#10,2,2:10,4,2","0#0#5#10,9,2:10,10,2",
		"0#50#0#10,5,2:10,3,2","0#0#3#10,10,2:10,6,2","0#0#5#10,10,2:10,1,2","50#0#0#10,0,2:10,4,1","0#100#0#10,2,3:10,3,2",
		"0#0#10#10,9,3:10,4,3","100#0#0#10,1,3:10,5,2","0#50#0#10,10,3:10,1,2","0#0#10#10,5,2:10,0,1","100#0#0#10,6,1:10,4,2",
		"0#0#0#10,5,2:10,3,2","0#0#0#10,2,2:10,9,2:10,10,2","0#300#0#3,3,5","0#0#0#10,4,2:10,0,2:3,5,3",
		"0#0#20#","100#0#0#10,3,3","0#0#0#10,3,2:3,4,3","0#500#0#10,4,3","300#0#50#0,9,3","0#0#100#10,10,3:10,1,2"};

	void Awake(){
		Instance = this;
		// Instance must be assigned before GetData, which reads and writes counters through it.
		SAVE = PlayerPrefs.GetInt ("SAVE1");
		GetData ();
	}


	// Use this for initialization
	void Start () {
		UPLEVEL = new ArrayList();

		int first = PlayerPrefs.GetInt("First");
		// A stored "First" of 1 ends the first-run state: the guide arrow is hidden and Escape
		// will save.
		if(first == 1) {
			IsFirst = false;
			ArrowScript.mArrow.transform.gameObject.SetActive(false);
		}
		barScript.mBar.updateValue ();
		AdsController.Instance.ShowBanner ();
		// Invoke runs ShowFull once, 180 seconds after Start; it does not repeat.
		Invoke("ShowFull",180);
	}

	void ShowFull(){
		AdsController.Instance.ShowFull ();
	}







	void GetData(){
		// The date is compared as a culture-formatted short date string, so a stored "DAY" from
		// yesterday resets NumRuong, NumClick and NumWheel to 0 on the first wake of a new day.
		if(PlayerPrefs.GetString("DAY") != System.DateTime.Now.ToShortDateString()){
			PlayerPrefs.SetString("DAY", System.DateTime.Now.ToShortDateString());
			Instance.NUMRUONG = 0;
			PlayerPrefs.SetInt("NumRuong", 0);
			Instance.NUMCLICK = 0;
			PlayerPrefs.SetInt("NumClick", 0);
			Instance.NUMWHEEL = 0;
			PlayerPrefs.SetInt("NumWheel", 0);
		} else {
			Instance.NUMRUONG= PlayerPrefs.GetInt("NumRuong");
			Instance.NUMCLICK = PlayerPrefs.GetInt("NumClick");
			Instance.NUMWHEEL = PlayerPrefs.GetInt("NumWheel");
		}
		if(PlayerPrefs.GetInt("Water") == 1) isWater = true;
		Name = PlayerPrefs.GetString("Name");
		string vl = PlayerPrefs.GetString("MAINVALUE");
		if (vl != null && vl != string.Empty) {
			// Expects eight colon-separated integers in SaveData's order; the defaults save as
			// "2000:0:20:1:1:0:0:1", and a shorter or non-numeric string makes the index or
			// int.Parse throw.
			string[] value = vl.Split(':');
			COIN = int.Parse(value[0]);
			STAR = int.Parse(value[1]);
			RUBI = int.Parse(value[2]);
			NUMK1 = int.Parse(value[3]);
			NUMK2 = int.Parse(value[4]);
			SLK1 = int.Parse(value[5]);
			SLK2 = int.Parse(value[6]);
			LEVEL = int.Parse(value[7]);
		} else {
			COIN = 2000;
			STAR = 0;
			RUBI = 20;
			NUMK1 = 1;
			NUMK2 = 1;
			SLK1 = 0;
			SLK2 = 0;
			LEVEL = 1;
		}
	}

	public void SaveData(){
		string stringSave = string.Empty;
		// The field order here must match the parse order in GetData.
		stringSave = stringSave+COIN+":"+STAR+":"+RUBI+":"+NUMK1+":"+NUMK2+":"+SLK1+":"+SLK2+":"+LEVEL;
		PlayerPrefs.SetInt ("NumRuong",Instance.NUMRUONG);
		PlayerPrefs.SetInt ("NumClick",Instance.NUMCLICK);
		PlayerPrefs.SetString ("MAINVALUE", stringSave);
		// Each mList or mKho singleton is set in its own Awake, so every one of these components
		// must be in the scene or the call throws.
		ListCayLNScript.mList.SaveData ();
		ListSoilScript.mList.SaveData ();
		ListAnimalCoteScript.mList.SaveData ();
		ListMayBo.mList.SaveData ();
		ListMayBapRang.mList.SaveData ();
		ListMayAoLenScript.mList.SaveData ();
		ListMayDuong.mList.SaveData ();
		ListBanhMyScript.mList.SaveData ();
		ListBanhNgotScript.mList.SaveData ();
		ListMayThucAn.mList.SaveData ();
		TrangTriScript.mList.SaveData ();
		ListVatCanScript.mList.SaveData ();
		ListVatCanScript1.mList.SaveData ();
		KhoScript.mKho.SaveData ();
		OpenKho1Script.mKho.SaveData ();
		OpenKho2Script.mKho.SaveData ();
		BoardOrderScript.mBoard.SaveData ();

	}


	// Update is called once per frame
	void Update () {
		// Wall-clock UTC minutes are used, so a save happens once at least five real minutes pass,
		// however slow the frames are; the baseline then moves to now.
		if ( (DateTime.UtcNow - Jan1st1970).TotalMinutes - timeSave >= 5) {
			timeSave = (DateTime.UtcNow - Jan1st1970).TotalMinutes;
			SaveData();
		} 
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// While still in the first run, the game leaves without saving.
			if(!IsFirst){
				SaveData();
			}
			Application.LoadLevel("Moregame");
			QuitButtonScript.isQuit = true;
		}
	}

	public void AdsClick(string t){

	}
	public void CheckSaveScore(){
				// Without a name the name board opens instead of submitting.
				if (Name == null || Name == string.Empty) {
						GetNameScript.mBoard.gameObject.SetActive (true);
						GetNameScript.mBoard.SetBoardIn ();
		    } else {	
						SaveHighScore ();
				}
	}

	public void SaveHighScore() {
		  // Escaping runs first, so the '%' signs it produces are then turned into '_' along with
		  // the other listed characters.
		  Name = WWW.EscapeURL(Name);
      print("Name is "+Name);
      Name = StandardString(Name); 
	  Name = Name.Replace(" ", "_");
      Name = Name.Replace("?", "_");
      Name = Name.Replace("&", "_");
      Name = Name.Replace(">", "_");
      Name = Name.Replace("<", "_");
      Name = Name.Replace("@", "_");
      Name = Name.Replace("%", "_");
      Name = Name.Replace("*", "_");
      Name = Name.Replace("!", "_");	

      string game_id = "451";
      string mark = Name;

      // LEVEL is sent as the score, and the cleaned name is sent both as name and as mark.
      string sourceURL = "http://score.example:91/sc/score.jsp?partner_id=2&game_id=" + game_id + "&score=" + LEVEL + "&name=" + Name+"&mark="+mark;
      
      WWWForm form = new WWWForm();
      // Giving WWW a form makes it send a POST rather than a GET.
      form.AddField("", "");
      WWW www = new WWW(sourceURL, form);
      StartCoroutine(WaitForRequest(www));
      // Set as soon as the request starts, before any reply arrives.
      isSave = true;
	}
	
	IEnumerator WaitForRequest(WWW www) {
      yield return www;
      // Only a reply without error stores the cleaned name, so a failed send leaves the saved
      // "Name" as it was while the static Name keeps the cleaned form.
      if (www.error == null) {
      	  PlayerPrefs.SetString("Name",Name);
      }
    }
    string StandardString(string strInput) {
      // Trims, lowercases, collapses runs of spaces, then capitalizes each word: "  hELLO   world
      // " becomes "Hello World".
      strInput = strInput.Trim().ToLower();
      while (strInput.Contains("  ")) {
        strInput = strInput.Replace("  ", " ");
      }
      string strOutput = string.Empty;
      string[] words = strInput.Split(' ');
      foreach (string word in words) {
        // Every word must be non-empty, so an empty or all-space input makes Substring(0, 1)
        // throw.
        strOutput += word.Substring(0, 1).ToUpper() + word.Substring(1) + " ";
      }
      return strOutput.TrimEnd();
    }

}
