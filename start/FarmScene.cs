// The farm scene, built as the Unity scene and its prefabs would hold it: every object the scripts
// look up or wire, named so a player can tap it, with the designer values of Scenes.cs.
using System;
using System.Collections.Generic;
using UnityEngine;
using static FarmStart.Make;

namespace FarmStart
{
	static partial class FarmScene
	{
		/// <summary>
		/// Root of the templates built in this file. Build creates it first, and the part builders
		/// below parent their templates to it, so it must be set before any of them run.
		/// </summary>
		static Transform prefabs;
		/// <summary>
		/// The one pop-up template that Soil, Machine and BoardItem hand to their scripts' Sub
		/// fields. Build makes it right after the prefab root, before any of those builders read
		/// it.
		/// </summary>
		static GameObject sub;

		/// <summary>
		/// Tags for the seven machine templates, in the same order as MachineNames and as the
		/// machines array that the list managers below take by index.
		/// </summary>
		static readonly string[] MachineTags = { "maytronTA", "lobanhmi", "maylambo", "maylamduong", "lonuongbanh", "xebaprang", "maydet" };
		static readonly string[] MachineNames = { "Mill", "Bakery", "Dairy", "SugarMill", "PieOven", "Popcorn", "Loom" };
		/// <summary>
		/// Index 0 is the soil plot and indexes 1 to 6 are pens. A pen's name therefore sits one
		/// place after its animal in AnimalNames: pen index 1, "ChickenCoop", holds animal id 0,
		/// "Chicken".
		/// </summary>
		static readonly string[] PenNames = { "Soil", "ChickenCoop", "Cowshed", "Pigsty", "RabbitHutch", "SheepShed", "GoatPen" };
		/// <summary>
		/// Animal ids index this array for template names, sprite names and sound clip names, so
		/// its order has to match Designer.PenCapacity and the feed and produce art.
		/// </summary>
		static readonly string[] AnimalNames = { "Chicken", "Cow", "Pig", "Rabbit", "Sheep", "Goat" };

		public static void Build()
		{
			prefabs = Obj("Prefabs").transform;
			// The templates sit under an inactive root, so they stay out of the running scene
			// while the scripts that hold them use them as templates.
			prefabs.gameObject.SetActive(false);
			sub = SubPrefab();
			GameObject fly = FlyPrefab();
			GameObject[] crops = new GameObject[9];
			// One crop template per crop id, 0 to 8. Each template reads its growth time from
			// Designer.CropSeconds at that id.
			for (int i = 0; i < 9; i++) crops[i] = CropPrefab(i);
			GameObject[] cotes = new GameObject[7];
			cotes[0] = Soil("Soil", prefabs, 0, 0, true);
			// Pen index i is built with animal id i - 1; for example, i = 3 gives "Pigsty" with id
			// 2, "Pig". The last argument marks these as bought templates, so none of their
			// animals start shown.
			for (int i = 1; i < 7; i++) cotes[i] = Pen(PenNames[i], prefabs, 0, 0, i - 1, true);
			GameObject[] animals = new GameObject[6];
			for (int i = 0; i < 6; i++) animals[i] = ShopAnimal(i);
			GameObject[] machines = new GameObject[7];
			for (int k = 0; k < 7; k++) machines[k] = Machine(k);
			GameObject[] trees = new GameObject[5];
			for (int i = 0; i < 5; i++) trees[i] = Tree(i);
			GameObject[] decorations = new GameObject[18];
			// These counts (9 crops, 7 pens, 6 animals, 7 machines, 5 trees, 18 decorations) equal
			// the sprite counts handed to ThuHoachScript and ImageItemShopScript below, so a
			// change to one needs the same change to the other.
			for (int i = 0; i < 18; i++) decorations[i] = Decoration(i);

			// The Android plugin's script runs first in the Android build (script execution order).
			Obj("AndroidPlugin").AddComponent<UnityAndroidPlugin>();

			// Camera and the ground that catches taps and drags on empty land.
			GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
			// The camera sits behind the z = 0 plane where the sprites here are placed, and its
			// orthographic size shows 5 world units above and below its centre.
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>().orthographicSize = 5f;
			cam.AddComponent<MainCameraScript>();
			GameObject ui = Obj("UI");
			// The ground script is given the camera and the UI root, which is why the UI object is
			// created here, before the interface section uses it.
			Obj("Ground").With<CloseShopScript>(c => { c.mCamera = cam; c.UIRoot = ui; });

			// Game data and the list managers.
			GameObject data = Obj("GameData");
			// Each Arts count matches the number of items of that kind built above, such as 9 crop
			// sprites for the 9 crop templates and 5 fruit sprites for the 5 trees.
			data.With<ThuHoachScript>(t =>
			{
				t.VatPhamSprites = Arts("tool", 11);
				t.ThuHoachSprites = Arts("crop", 9);
				t.DuongSprites = Arts("sugar", 3);
				t.BapRangSprites = Arts("popcorn", 2);
				t.BanhMiSprites = Arts("bread", 3);
				t.BoSprites = Arts("butter", 3);
				t.ThucAnSprites = Arts("feed", 6);
				t.BanhNgotSprites = Arts("pie", 3);
				t.AoLenSprites = Arts("cloth", 3);
				t.SPGiaSucSprites = Arts("animal produce", 6);
				t.CayLauNams = Arts("fruit", 5);
			});
			// Each object array is paired with a sprite array of the same length (7, 6, 7, 5 and
			// 18), so any index valid in one is valid in the other.
			data.With<ImageItemShopScript>(s =>
			{
				s.ObjectsCote = cotes;
				s.ObjectsItemAni = animals;
				s.ObjectsItemMayMoc = machines;
				s.ObjectsItemTree = trees;
				s.ObjectsItemTrangTri = decorations;
				s.SpritesCote = Arts("pen", 7);
				s.SpritesAni = Arts("animal", 6);
				s.SpritesMayMoc = Arts("machine", 7);
				s.SpritesTree = Arts("tree", 5);
				s.SpritesTrangTri = Arts("decoration", 18);
			});
			data.AddComponent<ListCropScript>().Crops = crops;
			data.AddComponent<AdsController>();
			GameObject audio = Obj("Audio");
			AudioSource music = audio.AddComponent<AudioSource>();
			// A looping background track with a length of 60 seconds.
			music.clip = new AudioClip("farm music") { length = 60f };
			music.loop = true;
			audio.With<FarmAudios>(f =>
			{
				f.bg1Sound = music;
				f.Clips = new List<AudioClip>();
				// One clip per animal, added in AnimalNames order, so a clip's index equals the
				// animal id; the clip name is the lower-cased animal name plus " sound".
				foreach (string a in AnimalNames) f.Clips.Add(new AudioClip(a.ToLower() + " sound"));
			});

			// The farm: plots, the starting pen, warehouses, trucks, notice board, obstacles, chest.
			List<GameObject> plots = new List<GameObject>();
			// Six plots in two rows of three, at x = -6.5 + 1.2 × (i % 3) and y = 1.2 - 1.0 × (i /
			// 3). For example, i = 4 lands at (-5.3, 0.2). Being placed on the farm rather than
			// sold, each plot gets isAddNew false.
			for (int i = 0; i < 6; i++) plots.Add(Soil("Soil" + (i + 1), null, -6.5f + 1.2f * (i % 3), 1.2f - 1.0f * (i / 3), false));
			// The starting pen on the farm: id 0, and not a bought template, so its first
			// Designer.StartingChickens animals start visible.
			GameObject coop = Pen("Coop", null, 1.5f, 2.5f, 0, false);
			GameObject lists = Obj("Lists");
			lists.With<ListSoilScript>(l => l.ListSoilBg = plots);
			lists.AddComponent<ListAnimalCoteScript>().CoteBg = coop;
			lists.AddComponent<ListCayLNScript>();
			lists.AddComponent<TrangTriScript>();
			// Each machine list manager gets the template at its index in MachineNames, from 0
			// (Mill) through 6 (Loom). These lines, MachineNames and MachineTags must stay in the
			// same order.
			lists.AddComponent<ListMayThucAn>().prefMay = machines[0];
			lists.AddComponent<ListBanhMyScript>().prefMay = machines[1];
			lists.AddComponent<ListMayBo>().prefMay = machines[2];
			lists.AddComponent<ListMayDuong>().prefMay = machines[3];
			lists.AddComponent<ListBanhNgotScript>().prefMay = machines[4];
			lists.AddComponent<ListMayBapRang>().prefMay = machines[5];
			lists.AddComponent<ListMayAoLenScript>().prefMay = machines[6];

			// Two warehouse buildings with different tags. Warehouse picks the granary art only
			// for the name "Kho1".
			Warehouse("Kho1", -6.5f, -2.5f, "kholuongthuc").AddComponent<OpenKho1Script>();
			Warehouse("Kho2", -4.5f, -2.5f, "khothucpham").AddComponent<OpenKho2Script>();

			// The trucks' clips drive them on and off the farm; their end events carry the delivery on.
			GameObject xe = Spr("Xe", null, 5.5f, -3f, "truck");
			xe.AddComponent<XeScript>();
			// Three fixed points for the truck clips: the road spot where the truck sprite stands,
			// a parking spot 0.8 below it, and a point well outside the camera's view where idle
			// trucks wait.
			Vector3 road = new Vector3(5.5f, -3f, 0), park = new Vector3(5.5f, -3.8f, 0), away = new Vector3(20f, -20f, 0);
			GameObject xeDi = Spr("XeDi", null, away.x, away.y, "truck leaving");
			// The leaving truck has three steps. On mState 1 it moves to the road with zero
			// seconds. A second mState 1 step sends setBg after Designer.TruckSeconds. On mState 0
			// it goes back to the far point.
			Anim(xeDi, "mState", 1, 0f, (Action<GameObject>)(go => go.transform.position = road), "mState", 1, Designer.TruckSeconds, "setBg",
				"mState", 0, 0f, (Action<GameObject>)(go => go.transform.position = away));
			xeDi.AddComponent<XeDiScript>();
			GameObject xeVe = Spr("XeVe", null, away.x, away.y, "truck returning");
			// The returning truck has four steps. On mState 1 it is put at the parking spot after
			// TruckSeconds, and a second TruckSeconds step sends setVe. mState 2 keeps it parked,
			// and mState 0 sends it to the far point.
			Anim(xeVe, "mState", 1, Designer.TruckSeconds, (Action<GameObject>)(go => go.transform.position = park), "mState", 1, Designer.TruckSeconds, "setVe",
				"mState", 2, 0f, (Action<GameObject>)(go => go.transform.position = park), "mState", 0, 0f, (Action<GameObject>)(go => go.transform.position = away));
			// Kept so Orders can give this script the order board's ship button.
			XeVeScript xeVeScript = xeVe.AddComponent<XeVeScript>();
			Spr("BangTin", null, 3.5f, -3f, "notice board").AddComponent<BangTinScript>();

			// Obstacles come in two groups, each under a parent with its own list script. Every
			// obstacle in them, trees included, is tagged "vatcan".
			GameObject vatCan = Obj("VatCan");
			vatCan.AddComponent<ListVatCanScript>();
			Spr("DaTo", vatCan.transform, 6.5f, 3f, "big rock", "vatcan").AddComponent<DaScript>();
			BigTree("CayTo", vatCan.transform, 4.5f, 3.5f);
			GameObject vatCan1 = Obj("VatCan1");
			vatCan1.AddComponent<ListVatCanScript1>();
			Spr("DaNho", vatCan1.transform, 7.2f, -1f, "small rock", "vatcan").AddComponent<DaNhoScript>();
			SmallTree("CayNho", vatCan1.transform, 6.5f, 0.8f);
			Spr("HoNuoc", vatCan1.transform, 4.5f, 0.3f, "pond", "vatcan").AddComponent<HoNuoc>();

			GameObject chestPos = Obj("ChestPositions");
			GameObject[] spots = new GameObject[11];
			// Eleven possible chest spots along the bottom edge, at x = -7 + 1.4 × i, which runs
			// from -7 to 7 at y -4.3.
			for (int i = 0; i < 11; i++) spots[i] = Obj("ChestPos" + i, chestPos.transform, -7f + 1.4f * i, -4.3f);
			GameObject chest = Spr("Ruong", null, 0, -4.3f, "chest");
			chest.With<RuongScript>(r => { r.sprite = Art("open chest"); r.pos = spots; });

			// Boards shown in the world next to what was tapped.
			GameObject boardSX = BoardSX();
			// The manager holds the production board that BoardSX builds.
			Obj("Manager").AddComponent<ManagerController>().BoardSanXuat = boardSX;
			BoardTH();
			GameObject boardAnimal = Obj("BoardAnimal", null, 0, 0, "boardAnimal");
			GameObject feed = BoardItem("Feed", boardAnimal.transform, 0, 0, "feed 0");
			// The hand sits 0.9 to the right of the feed item and is told apart by the tag string
			// "bantay".
			GameObject hand = BoardItem("Hand", boardAnimal.transform, 0.9f, 0, "hand");
			hand.GetComponent<VatPhamScript>().strTag = "bantay";
			boardAnimal.With<BoardAnimalScript>(b => { b.ThucAn = feed; b.BanTay = hand; });
			GameObject boardTT = Obj("BoardTrangTri");
			boardTT.AddComponent<BoardTrangTriScript>();
			Spr("Rotate", boardTT.transform, -0.5f, 0.8f, "rotate").AddComponent<RotationScript>();
			Spr("Remove", boardTT.transform, 0.5f, 0.8f, "sell").AddComponent<RemoveScript>();
			// The only TimerScript built here, so its Awake makes it TimerScript.mTime, and its
			// Start hides it.
			Label("Timer", null, 0, 0).AddComponent<TimerScript>();

			// The interface.
			Transform u = ui.transform;
			// The top bar at y 4.5. Its four counters sit at x -6, -2, 2 and 6, the same x values
			// AniTH uses below for its star, coin and gem targets.
			GameObject bar = Obj("Bar", u, 0, 4.5f);
			// The fireworks template is kept with the other templates and handed to the bar as
			// Hoa.
			GameObject hoa = Spr("Hoa", prefabs, 0, 0, "fireworks");
			bar.With<barScript>(b =>
			{
				b.Star = Label("Star", bar.transform, -6, 0);
				b.Coin = Label("Coin", bar.transform, -2, 0);
				b.Rubi = Label("Rubi", bar.transform, 2, 0);
				b.Level = Label("Level", bar.transform, 6, 0);
				b.Hoa = hoa;
			});
			GameObject btnShop = Ui("BtnShop", u, 7.5f, -4.3f, "shop button");
			btnShop.AddComponent<BtnOpenShopScript>();
			GameObject btnMove = Ui("BtnMove", u, 6.3f, -4.3f, "move button");
			btnMove.With<btnSapXepScript>(b => { b.sp1 = Art("move button"); b.sp2 = Art("move button pressed"); b.btnShop = btnShop; });
			Settings(u);
			// Each of these three objects carries a UnityEngine.UI.Button and its own script side
			// by side.
			Ui("ButtonMore", u, -7.5f, -3.2f, "more games").AddComponent<UnityEngine.UI.Button>().gameObject.AddComponent<ButtonMore>();
			Ui("ButtonRate", u, -6.5f, -3.2f, "rate").AddComponent<UnityEngine.UI.Button>().gameObject.AddComponent<ButtonRate>();
			Ui("ButtonShare", u, -5.5f, -3.2f, "share").AddComponent<UnityEngine.UI.Button>().gameObject.AddComponent<ButtonShare>();
			// The shop is built after the shop and move buttons, because its script holds both.
			Shop(u, btnShop, btnMove);
			Warehouse(u);
			SubKC(u);
			Notice("ThongBao", u, 0, 2).AddComponent<ThongBaoScript>();
			Notice("ThongBaoSuccess", u, 0, 1.5f).AddComponent<ThongBaoSuccessScript>();
			Notice("LevelUp", u, 0, 1).AddComponent<LevelUpScript>();
			GameObject aniTH = Obj("AniTH", u);
			aniTH.With<AnimationThuHoachScript>(a =>
			{
				// The two banners sit at x -6.5 and -4.5, the same x as the Kho1 and Kho2
				// buildings. The three end points share the bar's y of 4.5 and the x of its Star,
				// Coin and Rubi labels. itemPrf is the Fly template built at the start of Build.
				a.kho1 = Label("GranaryBanner", aniTH.transform, -6.5f, -1.5f, "Granary");
				a.kho2 = Label("StorageBanner", aniTH.transform, -4.5f, -1.5f, "Storage");
				a.endStar = Obj("StarTarget", aniTH.transform, -6, 4.5f);
				a.endCoin = Obj("CoinTarget", aniTH.transform, -2, 4.5f);
				a.endKC = Obj("GemTarget", aniTH.transform, 2, 4.5f);
				a.itemPrf = fly;
			});
			// Orders needs the returning truck's script so it can hand it the ship button.
			Orders(u, xeVeScript);
			Chest(u, chest);
			Wheel(u);
			GetName(u);
			HighScores(u);

			// The tutorial arrow and the places it points to.
			GameObject arrowPos = Obj("ArrowPositions");
			Vector3 c = coop.transform.position;
			// Nine tutorial points: plot 1 twice, plot 2, the shop button, two fixed spots, then
			// the coop, a point 0.7 left of and 0.3 above it, and the coop again.
			Vector3[] at = {
				plots[0].transform.position, plots[0].transform.position, plots[1].transform.position,
				btnShop.transform.position, new Vector3(-1, 3.5f, 0), new Vector3(0.5f, -1f, 0),
				c, c + new Vector3(-0.7f, 0.3f, 0), c };
			GameObject[] marks = new GameObject[at.Length];
			// Each mark is made under the arrow root and then moved to its point in world space.
			for (int i = 0; i < at.Length; i++) { marks[i] = Obj("ArrowPos" + i, arrowPos.transform); marks[i].transform.position = at[i]; }
			GameObject arrow = Spr("Arrow", null, 0, 0, "arrow");
			// The arrow starts 0.8 above the first point.
			arrow.transform.position = at[0] + new Vector3(0, 0.8f, 0);
			arrow.AddComponent<ArrowScript>().ListPos = marks;
		}

		// ---- prefabs and parts ----

		/// <summary>The "-count" pop-up at a place where stock was used; it falls away after a moment.</summary>
		static GameObject SubPrefab()
		{
			GameObject s = Obj("Sub", prefabs);
			// The pop-up has a main row at its origin and two more rows 0.4 and 0.8 below it. Each
			// row is an item sprite with its count 0.4 to the right.
			GameObject item = Spr("Item", s.transform, 0, 0, null);
			GameObject text = Text("Count", s.transform, 0.4f, 0);
			GameObject slot1 = Obj("Slot1", s.transform, 0, -0.4f);
			GameObject slot2 = Obj("Slot2", s.transform, 0, -0.8f);
			GameObject item1 = Spr("Item", slot1.transform, 0, 0, null), text1 = Text("Count", slot1.transform, 0.4f, 0);
			GameObject item2 = Spr("Item", slot2.transform, 0, 0, null), text2 = Text("Count", slot2.transform, 0.4f, 0);
			s.With<SubScript>(x => { x.item = item; x.text = text; x.item1 = item1; x.text1 = text1; x.item2 = item2; x.text2 = text2; });
			GameObject fall = Obj("Fall", s.transform);
			fall.AddComponent<SubAniScript>();
			// The falling part is a separate child with its own script. Its clip lowers its local
			// position by 0.5 after Designer.PopupSeconds.
			Anim(fall, null, null, Designer.PopupSeconds, (Action<GameObject>)(go => go.transform.localPosition -= new Vector3(0, 0.5f, 0)));
			return s;
		}

		static GameObject FlyPrefab()
		{
			GameObject f = Obj("Fly", prefabs);
			GameObject image = Spr("Image", f.transform, 0, 0, null);
			GameObject text = Text("Plus", f.transform, 0.4f, 0);
			// The three sprites are in the order star, coin, gem.
			f.With<MoveFollowCurve>(m => { m.image = image; m.textplus = text; m.sprites = new[] { Art("star"), Art("coin"), Art("gem") }; });
			return f;
		}

		static GameObject CropPrefab(int i)
		{
			GameObject c = Spr("Crop" + i, prefabs, 0, 0, "crop " + i + " stage 0");
			c.With<CropScript>(s =>
			{
				s.IdCrop = i;
				// Designer.CropSeconds needs an entry for each of the nine crop ids.
				s.TimeCrop = Designer.CropSeconds[i];
				s.SpritesCrop = new Sprite[5];
				// Five growth stages, 0 to 4, named from the crop id.
				for (int k = 0; k < 5; k++) s.SpritesCrop[k] = Art("crop " + i + " stage " + k);
			});
			return c;
		}

		static GameObject Soil(string name, Transform parent, float x, float y, bool bought)
		{
			GameObject s = Spr(name, parent, x, y, "soil", "soil");
			Box(s, 1f, 0.8f);
			// The plot and its ChuongScript share one object. isAddNew is true for the shop
			// template and false for the plots placed on the farm.
			s.AddComponent<DatScript>().Sub = sub;
			s.AddComponent<ChuongScript>().isAddNew = bought;
			return s;
		}

		/// <summary>An animal as a pen holds it: hungry until fed, with its notice above it.</summary>
		static GameObject Animal(string name, Transform parent, float x, float y, int id, string tag)
		{
			GameObject a = Spr(name, parent, x, y, AnimalNames[id].ToLower(), tag);
			Box(a, 0.5f, 0.5f);
			Anim(a);
			GameObject tb = Obj("ThongBao", a.transform, 0, 0.5f);
			// The notice floats 0.5 above the animal. It holds a hungry sprite taken from the feed
			// art and a ready sprite taken from the produce art, both chosen by id.
			GameObject hungry = Spr("Hungry", tb.transform, 0, 0, "feed " + id);
			GameObject ready = Spr("Ready", tb.transform, 0, 0, "animal produce " + id);
			tb.With<AnimalTBScript>(t => { t.ThucAn = hungry; t.SanPham = ready; });
			// Every animal built here starts hungry.
			a.With<AnimalScript>(s => { s.ID = id; s.ThongBao = tb; s.isHungry = true; });
			return a;
		}

		static GameObject Pen(string name, Transform parent, float x, float y, int id, bool bought)
		{
			GameObject p = Spr(name, parent, x, y, "pen " + (id + 1), "cote");
			Box(p, 2.4f, 1.4f);
			GameObject bg = Spr("Bg", p.transform, 0, 0, "pen ground");
			// Designer.PenCapacity[id] must be at most 5, the number of slots; slots from n up
			// stay null.
			int n = Designer.PenCapacity[id];
			GameObject[] items = new GameObject[5];
			for (int i = 0; i < n; i++)
			{
				// Up to three animals go in the top row at x -0.7, 0 and 0.7, and the rest 0.45
				// lower; for example, i = 4 goes to (0, -0.45).
				items[i] = Animal(AnimalNames[id] + (i + 1), p.transform, -0.7f + 0.7f * (i % 3), i < 3 ? 0 : -0.45f, id, "animal");
				// Bought templates show no animals, while the farm's starting pen shows its first
				// Designer.StartingChickens.
				items[i].SetActive(!bought && i < Designer.StartingChickens);
			}
			GameObject bottom = Obj("Bottom", p.transform, 0, 0, "bottom");
			Box(bottom, 2.4f, 1.4f);
			bottom.AddComponent<ChuongScript>().isAddNew = bought;
			p.With<AnimalCoteScript>(a =>
			{
				a.ID = id; a.NumAni = n; a.bg = bg; a.Bottom = bottom;
				a.item1 = items[0]; a.item2 = items[1]; a.item3 = items[2]; a.item4 = items[3]; a.item5 = items[4];
				a.isAdd = bought;
				// numHT matches the animals just shown: 0 for bought templates and
				// StartingChickens for the farm pen.
				a.numHT = bought ? 0 : Designer.StartingChickens;
			});
			return p;
		}

		/// <summary>The animal the shop sells: dragged onto a pen of its kind.</summary>
		static GameObject ShopAnimal(int id)
		{
			GameObject a = Animal(AnimalNames[id], prefabs, 0, 0, id, "animal");
			// The shop copy also gets a ChuongScript left at its default settings.
			a.AddComponent<ChuongScript>();
			return a;
		}

		static GameObject Machine(int k)
		{
			GameObject m = Spr(MachineNames[k], prefabs, 0, 0, "machine " + k, MachineTags[k]);
			Box(m, 1.6f, 1.4f);
			GameObject bottom = Obj("Bottom", m.transform, 0, 0, "bottom");
			Box(bottom, 1.6f, 1.4f);
			bottom.AddComponent<ChuongScript>();
			GameObject image = Spr("Image", m.transform, 0, 0, "machine " + k + " working");
			// Machines 3 and 4 (SugarMill and PieOven) animate the whole machine, and their
			// scripts get no image field. The rest animate only the working image.
			if (k == 3 || k == 4) Anim(m); else Anim(image);
			// Output slots: 6 for the Mill, 2 for Popcorn and 3 for the others. The array has six
			// entries in every case, and the unused ones stay null.
			int outputs = k == 0 ? 6 : (k == 5 ? 2 : 3);
			GameObject[] items = new GameObject[6];
			for (int i = 0; i < outputs; i++)
			{
				// Ready icons form a row 0.8 above the machine at x = -0.6 + 0.4 × i, so the
				// Mill's sixth lands at 1.0. They start hidden.
				items[i] = Spr("Ready" + (i + 1), m.transform, -0.6f + 0.4f * i, 0.8f, "ready " + i);
				items[i].SetActive(false);
			}
			// SugarMill and PieOven both take this array as idWait.
			int[] wait = { -1, -2, -2 };
			// Each case wires only the slots its machine uses, and only the Bakery adds an
			// animated smoke child.
			switch (k)
			{
				case 0: m.With<MayTronTAScript>(s => { s.image = image; s.item1 = items[0]; s.item2 = items[1]; s.item3 = items[2]; s.item4 = items[3]; s.item5 = items[4]; s.item6 = items[5]; s.Sub = sub; s.Bottom = bottom; }); break;
				case 1:
					GameObject smoke = Spr("Smoke", m.transform, 0.5f, 0.8f, "smoke");
					Anim(smoke);
					m.With<MaySXBanhMyScript>(s => { s.image = image; s.ongkhoi = smoke; s.item1 = items[0]; s.item2 = items[1]; s.item3 = items[2]; s.Sub = sub; s.Bottom = bottom; });
					break;
				case 2: m.With<MaySXBoScript>(s => { s.image = image; s.item1 = items[0]; s.item2 = items[1]; s.item3 = items[2]; s.Sub = sub; s.Bottom = bottom; s.thuhoach = new int[3]; }); break;
				case 3: m.With<MaySXDuong>(s => { s.item1 = items[0]; s.item2 = items[1]; s.item3 = items[2]; s.Sub = sub; s.Bottom = bottom; s.thuhoach = new int[3]; s.idWait = wait; }); break;
				case 4: m.With<MaySXBanhNgotScript>(s => { s.item1 = items[0]; s.item2 = items[1]; s.item3 = items[2]; s.Sub = sub; s.Bottom = bottom; s.thuhoach = new int[3]; s.idWait = wait; }); break;
				case 5: m.With<MaySXBapRangScript>(s => { s.image = image; s.item1 = items[0]; s.item2 = items[1]; s.Sub = sub; s.Bottom = bottom; }); break;
				default: m.With<MaySXAoLenScript>(s => { s.image = image; s.item1 = items[0]; s.item2 = items[1]; s.item3 = items[2]; s.Sub = sub; s.Bottom = bottom; }); break;
			}
			return m;
		}

		static GameObject Tree(int id)
		{
			GameObject t = Spr("Tree" + id, prefabs, 0, 0, "tree " + id + " young", "caylaunam");
			GameObject bottom = Obj("Bottom", t.transform, 0, 0, "bottom");
			Box(bottom, 1f, 1.2f);
			bottom.AddComponent<ChuongScript>();
			t.With<CayLauNamScript>(c =>
			{
				// The number of harvests comes from Designer.TreeHarvests and the growth time from
				// Designer.TreeSeconds at this id.
				c.ID = id; c.Bottom = bottom; c.numTH = Designer.TreeHarvests; c.time = Designer.TreeSeconds[id];
				// Four stage sprites, in the order young, growing, ripe, dead.
				c.listSprite = new[] { Art("tree " + id + " young"), Art("tree " + id + " growing"), Art("tree " + id + " ripe"), Art("tree " + id + " dead") };
			});
			return t;
		}

		static GameObject Decoration(int id)
		{
			GameObject d = Spr("Decoration" + id, prefabs, 0, 0, "decoration " + id, "trangtri");
			GameObject bottom = Obj("Bottom", d.transform, 0, 0, "bottom");
			// The decoration's footprint box is shifted 0.3 to the right of its centre.
			Box(bottom, 1f, 0.6f).offset = new Vector2(0.3f, 0);
			bottom.AddComponent<ChuongScript>();
			d.With<ItemTrangTriScript>(s => { s.ID = id; s.Bottom = bottom; });
			return d;
		}

		static GameObject Warehouse(string name, float x, float y, string tag)
		{
			// Only the name "Kho1" gets the granary art; any other name gets the storage art.
			GameObject k = Spr(name, null, x, y, name == "Kho1" ? "granary" : "storage", tag);
			Box(k, 1.5f, 1.2f);
			GameObject bottom = Obj("Bottom", k.transform, 0, 0, "bottom");
			Box(bottom, 1.5f, 1.2f);
			// The fixed buildings set isAddNew to false explicitly.
			bottom.AddComponent<ChuongScript>().isAddNew = false;
			return k;
		}

		/// <summary>A tree on the land with its trunk, which falls at the end of its felling clip, and the
		/// prefab of its tool, whose clip ends with message sent from the saw one level below its root or
		/// from the axe at its root.</summary>
		static GameObject Felled(string name, Transform parent, float x, float y, string sprite, string tool, bool atRoot, string message, out GameObject than, out GameObject toolPrefab)
		{
			GameObject t = Obj(name, parent, x, y, "vatcan");
			than = Spr("Than", t.transform, 0, 0, sprite);
			// The trunk's clip runs on isChat and sends endThan after Designer.ToolSeconds.
			Anim(than, "isChat", true, Designer.ToolSeconds, "endThan");
			than.AddComponent<ChatCayToScript>();
			toolPrefab = Obj(tool, prefabs);
			GameObject blade = Spr("Blade", toolPrefab.transform, 0, 0, tool.ToLower());
			// With the saw, only the blade child moves; the axe moves as a whole. Whichever moves
			// gets the isRun clip and its own ChatCayToScript.
			GameObject moving = atRoot ? toolPrefab : blade;
			Anim(moving, "isRun", true, Designer.ToolSeconds, message);
			moving.AddComponent<ChatCayToScript>();
			return t;
		}

		static void BigTree(string name, Transform parent, float x, float y)
		{
			GameObject than, saw;
			// The big tree pairs with the Saw template and the endCua message, and its script gets
			// the trunk and the saw.
			Felled(name, parent, x, y, "big tree", "Saw", false, "endCua", out than, out saw).With<CayToScript>(c => { c.Than = than; c.Cua = saw; });
		}

		static void SmallTree(string name, Transform parent, float x, float y)
		{
			GameObject than, axe;
			// The small tree pairs with the Axe template and the endRiu message, and its script
			// gets the trunk and the axe.
			Felled(name, parent, x, y, "small tree", "Axe", true, "endRiu", out than, out axe).With<CayNhoScript>(c => { c.Than = than; c.Riu = axe; });
		}

		/// <summary>A draggable board item: a sprite with its count below and a collider.</summary>
		static GameObject BoardItem(string name, Transform parent, float x, float y, string sprite)
		{
			GameObject i = Spr(name, parent, x, y, sprite);
			Text("Count", i.transform, 0, -0.4f);
			Box(i, 0.6f, 0.6f);
			// Every board item points at the same Sub pop-up template.
			i.AddComponent<VatPhamScript>().Sub = sub;
			return i;
		}

		static GameObject BoardSX()
		{
			GameObject b = Obj("BoardSX");
			// Three items 1.2 apart at y 0.5, with the pointer 0.6 above their row.
			GameObject s1 = BoardItem("Item1", b.transform, -1.2f, 0.5f, null);
			GameObject s2 = BoardItem("Item2", b.transform, 0, 0.5f, null);
			GameObject s3 = BoardItem("Item3", b.transform, 1.2f, 0.5f, null);
			GameObject muiten = Spr("Pointer", b.transform, 0, 1.1f, "pointer");
			GameObject select = Obj("Select", b.transform);
			Spr("BtnLeft", select.transform, -2f, 0.5f, "left").AddComponent<BtnLeftScript>();
			Spr("BtnRight", select.transform, 2f, 0.5f, "right").AddComponent<BtnRightScript>();
			// The queue row has the running slot at x -1.5, and the loop below adds three waiting
			// slots at -0.5, 0.5 and 1.5, so the slots are one unit apart.
			GameObject queue = Obj("Queue", b.transform, 0, -0.6f);
			GameObject run = Obj("Running", queue.transform, -1.5f, 0);
			GameObject finish = Spr("FastFinish", run.transform, 0, 0, "fast finish");
			finish.AddComponent<FastFinishScript>();
			run.With<ItemMayScript>(m => { m.image = Spr("Image", run.transform, 0, 0, null); m.morong = finish; m.empty = Spr("Empty", run.transform, 0, 0, "empty slot"); });
			GameObject[] waits = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject w = Obj("Wait" + (i + 1), queue.transform, -0.5f + i, 0);
				GameObject unlock = Spr("Unlock", w.transform, 0, 0, "unlock slot");
				int pos = i + 1;
				// The unlock buttons carry positions 1 to 3, one per waiting slot, in order.
				unlock.AddComponent<MoRongScript>().pos = pos;
				w.With<ItemMay1Script>(m => { m.image = Spr("Image", w.transform, 0, 0, null); m.morong = unlock; m.empty = Spr("Empty", w.transform, 0, 0, "empty slot"); m.wait = Spr("Waiting", w.transform, 0, 0, "waiting"); });
				waits[i] = w;
			}
			b.With<BoardSXScript>(x =>
			{
				x.itemSx1 = s1; x.itemSx2 = s2; x.itemSx3 = s3; x.muiten = muiten; x.btnSelect = select; x.boardMay = queue;
				// itemMay1 is the running slot, and itemMay2 to itemMay4 are the waiting slots
				// from left to right.
				x.itemMay1 = run; x.itemMay2 = waits[0]; x.itemMay3 = waits[1]; x.itemMay4 = waits[2];
			});
			return b;
		}

		static void BoardTH()
		{
			GameObject b = Obj("BoardTH");
			// All four tools share the spot (0.4, 0.2) and are told apart by tag: "gio" for the
			// basket and "nuoc" for the water can.
			GameObject i1 = BoardItem("Item1", b.transform, 0.4f, 0.2f, "hand");
			GameObject basket = BoardItem("Basket", b.transform, 0.4f, 0.2f, "basket");
			basket.GetComponent<VatPhamScript>().strTag = "gio";
			GameObject tool = BoardItem("Tool", b.transform, 0.4f, 0.2f, null);
			GameObject can = BoardItem("WaterCan", b.transform, 0.4f, 0.2f, "water can");
			GameObject drops = Spr("Drops", can.transform, 0, -0.3f, "water drops");
			// The water drops start hidden and are handed to the can's script as Chil.
			drops.SetActive(false);
			VatPhamScript water = can.GetComponent<VatPhamScript>();
			water.strTag = "nuoc";
			water.Chil = drops;
			b.With<BoardTHScript>(x => { x.itemSx1 = i1; x.itemSx2 = basket; x.itemSx3 = tool; x.itemSx4 = can; });
		}
	}
}
