/*
 * Holds the shop catalog as parallel arrays of names, unlock levels, sprites and prefabs for each
 * category, reachable through the static mItem set in Awake. Start fills DonHang with, for four
 * categories, the highest table index whose unlock level is at most the player's level plus 3, and
 * UpdateDonHang repeats the same scan later. Awake has to run first, because both scans read the
 * Level arrays it assigns.
 */
using UnityEngine;

public class ImageItemShopScript : MonoBehaviour {
	public static ImageItemShopScript mItem;
	public GameObject[] ObjectsCote;
	public GameObject[] ObjectsItemAni;
	public GameObject[] ObjectsItemMayMoc;
	public GameObject[] ObjectsItemTree;
	public GameObject[] ObjectsItemTrangTri;



	public Sprite[] SpritesCote;
	public Sprite[] SpritesAni;
	public Sprite[] SpritesMayMoc;
	public Sprite[] SpritesTree;
	public Sprite[] SpritesTrangTri;



	public string[] NameCote;
	/// <summary>
	/// Four slots: 0 comes from LevelNS, 1 from LevelAnimal, 2 from LevelTree and 3 from
	/// LevelMayMoc.
	/// </summary>
	public int[] DonHang;
	public string[] NameTrangTri;
	public string[] NameTree;
	public string[] NameAnimal;
	public string[] NameMayMoc;

	public int[] LevelTrangTri;
	public int[] LevelTree;
	public int[] LevelAnimal;
	public int[] LevelCote;
	public int[] LevelMayMoc;
	public int[] LevelNS;

	public int[] TimeTree = { 1000,50,50,20,100,300 };
	public int[] TimeAnimal = { 1200000,3600000,14400000,18000000,21600000,28800000 };
	public string[] TimeAnimalStr={"20'","1h","4h","5h","6h","8h"};
	public string[] TimeTreeStr={"15h","21h","36h","48h","72h"};
	// Use this for initialization
	void Awake () {
		mItem = this;
		// Assigning here replaces any Inspector values for these name and level arrays.
		LevelTrangTri = new int[]{10,10,10,15,15,16,18,22,23,25,28,29,30,33,35,36,40,42};
		NameTrangTri = new string[]{"White Brick","Scarecrow","Sunflower","Bamboo Fence","Gravel Path",
			"Bird Aviary","Wheelbarrow","Garden","Flower Pot","Garden Frame",
			"Round Parterre","Street Light","Wood Path","White Fence","Bench","Fount","Garden Frame","Pavilion"};
		NameTree = new string[]{"Apple Tree","Raspberry Tree","Blacberry Tree","Cocoa Tree","Coffee Tree"};
		NameAnimal = new string[]{"Chicken","Cow","Big","Rabbit","Sheep","Goat"};
		NameMayMoc = new string[]{"Mill","Bakery","Dairy Farm","Candy Processor","Pie Oven","Popcorn Machine","Loom"};
		NameCote = new string[]{"Soil","Chicken Coop","Cowshed","Pigsty","Rabbit Hutch","Sheep Shed","Goat Pen"};
		LevelNS = new int[]{1,2,3,4,5,9,13,15,20};
		LevelMayMoc = new int[]{1,7,10,11,12,16,32};
		LevelTree = new int[]{15,18,22,26,30};
		LevelAnimal = new int[]{1,7,10,12,16,32};
		LevelCote = new int[]{0,1,7,10,12,16,32};
	}

	/// <summary>
	/// Needs the DonHang array created in Start. A slot is only overwritten when a match is found
	/// and is never reset to -1. Example with LEVEL 8, so the threshold is 11: LevelNS scanned from
	/// the end stops at 9, index 5; LevelAnimal stops at 10, index 2; LevelMayMoc stops at 11,
	/// index 3; LevelTree has nothing at or below 11, so slot 2 keeps its old value.
	/// </summary>
	public void UpdateDonHang(){
		for (int i = LevelNS.Length - 1; i >= 0; i--) {
			if (MainCameraScript.Instance.LEVEL +3>= LevelNS [i]) {
				DonHang[0]=i;
				break;
			}
		}
		for (int i = LevelMayMoc.Length - 1; i > 0; i--) {
			if (MainCameraScript.Instance.LEVEL+3 >= LevelMayMoc [i]) {
				DonHang [3]=i;
				break;
			}
		}
		
		for (int i = LevelAnimal.Length - 1; i >= 0; i--) {
			if (MainCameraScript.Instance.LEVEL + 3 >= LevelAnimal[i]) {
				DonHang[1]=i;
				break;
			}
		}
		for (int i = LevelTree.Length - 1; i >= 0; i--) {
			if (MainCameraScript.Instance.LEVEL +3>= LevelTree [i]) {
				DonHang[2]=i;
				break;
			}
		}
	}
	void Start () {
		// Every slot starts at -1, so a category with no qualifying level stays -1. For example,
		// trees stay -1 until LEVEL reaches 12, because the first tree level is 15.
		DonHang =new int[]{-1,-1,-1,-1};
		
		for (int i = LevelNS.Length - 1; i >= 0; i--) {
			if (MainCameraScript.Instance.LEVEL +3>= LevelNS [i]) {
				DonHang[0]=i;
				break;
			}
		}

		for (int i = LevelMayMoc.Length - 1; i > 0; i--) {
			if (MainCameraScript.Instance.LEVEL+3 >= LevelMayMoc [i]) {
				DonHang [3]=i;
				break;
			}
		}
	
		for (int i = LevelAnimal.Length - 1; i >= 0; i--) {
			if (MainCameraScript.Instance.LEVEL + 3 >= LevelAnimal[i]) {
				DonHang[1]=i;
				break;
			}
		}
		for (int i = LevelTree.Length - 1; i >= 0; i--) {
			if (MainCameraScript.Instance.LEVEL +3>= LevelTree [i]) {
				DonHang[2]=i;
				break;
			}
		}

	}
}
