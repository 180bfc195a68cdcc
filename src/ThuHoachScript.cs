/*
 * Holds the game's sprite tables and price tables behind the static ListThuHoach, so other scripts
 * read them without a reference. The sprite arrays come from the Inspector. Awake builds the price
 * and time tables, overwriting any Inspector values, and getCoin turns a category, item and
 * quantity into coins.
 */
using UnityEngine;
public class ThuHoachScript : MonoBehaviour {
	public Sprite[] VatPhamSprites;
	public Sprite[] ThuHoachSprites;
	public Sprite[] DuongSprites;
	public Sprite[] BapRangSprites;
	public Sprite[] BanhMiSprites;
	public Sprite[] BoSprites;
	public Sprite[] ThucAnSprites;
	public Sprite[] BanhNgotSprites;
	public Sprite[] AoLenSprites;
	public Sprite[] SPGiaSucSprites;
	public Sprite[] CayLauNams;
	public Sprite[] ItemTH;
	/// <summary>
	/// Set in Awake, so readers in Start or later find it assigned. With several instances, the
	/// last one to wake wins.
	/// </summary>
	public static ThuHoachScript ListThuHoach;
	 public int[] PriceCote;
	public int[] PriceTrangTri;
	public int[] PriceMayMoc;
	public int[] PriceAnimal;
	public int[] RubiAnimal;
	public int[] PriceTree;
	public int[] PriceNongSan;
	public int[] PriceBanhMi,PriceDuong,PriceBapRang,PriceBo,PriceBanhNgot,
	PriceSPGiaSuc,PriceAoLen,PriceQua;
	/// <summary>
	/// PriceAnimal, RubiAnimal and TimeAnimal all have six entries.
	/// </summary>
	public int[] TimeAnimal;
	public string[] sxTA=new string[]{string.Empty};
	void Awake(){
		ListThuHoach = this;
		PriceCote = new int[]{1,5,20,150,200,300,1000};
		PriceTrangTri=new int[]{20,50,50,100,100,150,150,200,250,250,300,300,350,350,600,600,850,1000};
		PriceMayMoc=new int[]{1000,2000,2500,3125,4000,4200,5000};
		PriceAnimal= new int[]{140,600,500,650,800,2150};
		RubiAnimal = new int[]{2,3,4,5,7,9};
		PriceTree=new int[]{160,220,530,550,375};
		TimeAnimal = new int[]{1200,3600,14400,18000,21600,25200};
		PriceNongSan = new int[]{1,2,3,4,5,6,7,8,9};
		PriceBanhMi = new int[]{5,15,35};
		PriceDuong = new int[]{15,20,25};
		PriceBapRang = new int[]{5,36};
		PriceBo = new int[]{15,25,38};
		PriceBanhNgot = new int[]{25,27,50};
		PriceSPGiaSuc = new int[]{5,9,13,17,21,25};

		PriceAoLen = new int[]{65,44,22};
		PriceQua = new int[]{11,12,13,14,15};
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// t picks the price table and the result is sl times that table's entry at id. t = 3, or any
	/// value not listed, returns 0. For example, getCoin(4, 2, 3) returns 3 × PriceBanhMi[2] = 3 ×
	/// 35 = 105. An id past the table's end throws.
	/// </summary>
	public int getCoin(int t,int id,int sl)
	{
		switch (t) {
			case 0: return sl*PriceNongSan [id];
			case 1: return sl*PriceSPGiaSuc[id];
			case 2: return sl*PriceQua[id];
			case 4: return sl*PriceBanhMi [id];
			case 5: return sl*PriceBo [id];
			case 6: return sl*PriceDuong [id];
			case 7: return sl*PriceBanhNgot [id];
			case 8: return sl*PriceBapRang [id];
			case 9: return sl*PriceAoLen [id];
		default:
			return 0;
		}
	}
}
