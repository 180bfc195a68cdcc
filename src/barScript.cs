/*
 * Shows star, level, coin and ruby values on UILabels and applies level-ups. updateValue compares
 * STAR with the current level's cost and, when reached, subtracts the cost and grants the reward
 * through check. It then raises LEVEL, plays the notice, refreshes the shop orders and spawns a
 * Hoa effect. Last, it saves the score and shows a full ad.
 */
using UnityEngine;

public class barScript : MonoBehaviour {

    public static barScript mBar;
	public GameObject Star;
	public GameObject Coin;
	public GameObject Rubi;
	public GameObject Level;
    public GameObject Hoa;
	
	void Awake(){
		mBar = this;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Applies at most one level-up per call and refreshes all labels. LEVELDATA holds the rewards
	/// up to level 44; from level 45 on, the cost and reward of the other branch apply.
	/// </summary>
	public void updateValue(){
		
		if(MainCameraScript.Instance.LEVEL < 45){
			if(MainCameraScript.Instance.STAR >= MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL]){
				MainCameraScript.Instance.STAR -= MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL];
				
				// The reward is read at LEVEL - 1, before LEVEL is raised, and any stars in it are
				// added after the cost was taken.
				check(MainCameraScript.LEVELDATA[MainCameraScript.Instance.LEVEL - 1]);
			
				MainCameraScript.Instance.LEVEL ++;
                LevelUpScript.mThongBao.setRun("LEVEL UP");
                ImageItemShopScript.mItem.UpdateDonHang();
                GameObject hoa = (GameObject)GameObject.Instantiate(Hoa, new Vector3(0f,0f,0f), Quaternion.identity);
                // Parented to the camera so the effect follows the view, and destroyed after 5
                // seconds.
                hoa.transform.parent = Camera.main.transform;
                Destroy(hoa, 5.0f);
               
                MainCameraScript.Instance.CheckSaveScore();
                AdsController.Instance.ShowFull();
			}
			
			Star.GetComponent<UILabel>().text = string.Empty + MainCameraScript.Instance.STAR + "/" + MainCameraScript.LEVELSTAR[MainCameraScript.Instance.LEVEL];
			
		}else{
			// Past level 45 the cost grows by 5000 per level. At LEVEL 47 it is LEVELSTAR[45] +
			// 10000.
			if(MainCameraScript.Instance.STAR >= MainCameraScript.LEVELSTAR[45] + 5000 * (MainCameraScript.Instance.LEVEL - 45)){
				MainCameraScript.Instance.STAR -= MainCameraScript.LEVELSTAR[45] + 5000 * (MainCameraScript.Instance.LEVEL - 45);
				
				MainCameraScript.Instance.LEVEL ++;
                LevelUpScript.mThongBao.setRun("LEVEL UP");
                ImageItemShopScript.mItem.UpdateDonHang();
                GameObject hoa = (GameObject)GameObject.Instantiate(Hoa, new Vector3(0f, 0f, 0f), Quaternion.identity);
                hoa.transform.parent = Camera.main.transform;
                Destroy(hoa, 5.0f);
                // Each level-up in this branch grants 100 rubies and nothing else.
                check("0#0#100");
                MainCameraScript.Instance.CheckSaveScore();
                AdsController.Instance.ShowFull();
			}
			Star.GetComponent<UILabel>().text = string.Empty + MainCameraScript.Instance.STAR + "/" + (MainCameraScript.LEVELSTAR[45] + 5000 * (MainCameraScript.Instance.LEVEL - 45));
		}
		
		Level.GetComponent<UILabel>().text = string.Empty + MainCameraScript.Instance.LEVEL;
		Coin.GetComponent<UILabel>().text = string.Empty + MainCameraScript.Instance.COIN;
		Rubi.GetComponent<UILabel>().text = string.Empty + MainCameraScript.Instance.RUBI;
		
	}
	
	/// <summary>
	/// Parses coin#star#ruby, then optional fields of ':'-separated entries "kind,index,amount".
	/// For example, "50#0#5#0,2,3" adds 50 coins, 5 rubies and 3 to ThuHoachs[2].
	/// </summary>
	private void check(string value){
		string[] arrStr = value.Split('#');
		
		if(arrStr[0] != string.Empty){
			MainCameraScript.Instance.COIN += System.Convert.ToInt32(arrStr[0]);
		}
		if(arrStr[1] != string.Empty){
			MainCameraScript.Instance.STAR += System.Convert.ToInt32(arrStr[1]);
		}
		// Item fields are read only when the ruby field is non-empty, so a reward with items needs
		// it filled, for example with 0.
		if (arrStr[2] != string.Empty){
			MainCameraScript.Instance.RUBI += System.Convert.ToInt32(arrStr[2]);
			
			for(int i = 3;i<arrStr.Length;i++){
				if(arrStr[i] != string.Empty){
					
					string[] arrStr1 = arrStr[i].Split(':');
					for(int j = 0;j<arrStr1.Length;j++){
						if(arrStr1[j] != string.Empty){
							
							string[] arrStr2 = arrStr1[j].Split(',');
							// Kind 10 adds to VatPhams, 0 adds to ThuHoachs and 3 adds to ThucAns,
							// each also adding to SLK2 or SLK1. Other kinds are ignored.
							switch(System.Convert.ToInt32(arrStr2[0])){
							case 10:
                                KhoScript.mKho.VatPhams[System.Convert.ToInt32(arrStr2[1])] += System.Convert.ToInt32(arrStr2[2]);
                                    MainCameraScript.Instance.SLK2 += System.Convert.ToInt32(arrStr2[2]);
								break;
							case 0:
                                KhoScript.mKho.ThuHoachs[System.Convert.ToInt32(arrStr2[1])] += System.Convert.ToInt32(arrStr2[2]); 
                                    MainCameraScript.Instance.SLK1 += System.Convert.ToInt32(arrStr2[2]);
								break;
							case 3:
                                KhoScript.mKho.ThucAns[System.Convert.ToInt32(arrStr2[1])] += System.Convert.ToInt32(arrStr2[2]); 
                                    MainCameraScript.Instance.SLK2 += System.Convert.ToInt32(arrStr2[2]);
								break;
							default:
								break;
							}
						}
					}
				}
			}
		}
		
		
	}
}
