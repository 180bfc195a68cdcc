// The farm scene's interface (NGUI panels and buttons), as the scene holds it.
using System;
using UnityEngine;
using static FarmStart.Make;

namespace FarmStart
{
	static partial class FarmScene
	{
		/// <summary>A notice banner: its label, and an animation that ends by calling endRun.</summary>
		static GameObject Notice(string name, Transform u, float x, float y)
		{
			GameObject n = Label(name, u, x, y);
			// The banner's clip runs on isRun and lasts Designer.NoticeSeconds.
			Anim(n, "isRun", true, Designer.NoticeSeconds, "endRun");
			return n;
		}

		/// <summary>A panel whose closing animation ends by calling the given message.</summary>
		static GameObject Panel(string name, Transform u, string param, object closed, string end)
		{
			GameObject p = Obj(name, u);
			// Every panel's clip lasts Designer.PanelSeconds. param and closed go straight to
			// Anim, so closed can be an int state such as 2 or a bool such as false, as the
			// callers below show.
			Anim(p, param, closed, Designer.PanelSeconds, end);
			return p;
		}

		static void Settings(Transform u)
		{
			GameObject panel = Obj("Settings", u, 6, 2);
			// The settings panel gets an animator with no parameter steps, unlike the panels built
			// with Panel.
			Anim(panel);
			Ui("Sound", panel.transform, 0, 1, "sound on").With<SoundScript>(s => { s.On = Art("sound on"); s.Off = Art("sound off"); });
			Ui("Music", panel.transform, 0, 0, "music on").With<ButtonMusicScript>(s => { s.On = Art("music on"); s.Off = Art("music off"); });
			Ui("Share", panel.transform, 0, -1, "share").AddComponent<ShareGameScript>();
			Ui("Quit", panel.transform, 0, -2, "quit").AddComponent<btnQuitScript>();
			// The settings button sits outside the panel and holds it as CaiDat.
			Ui("BtnSetting", u, 7.5f, 4.3f, "settings").AddComponent<btnCaiDatScript>().CaiDat = panel;
		}

		static void Shop(Transform u, GameObject btnShop, GameObject btnMove)
		{
			GameObject shop = Obj("Shop", u, 0, 0);
			// Two clips on ShopState: state 1 sends EndBroadIn and state 2 sends EndBroadOut, each
			// after Designer.PanelSeconds.
			Animator a = Anim(shop, "ShopState", 1, Designer.PanelSeconds, "EndBroadIn", "ShopState", 2, Designer.PanelSeconds, "EndBroadOut");
			GameObject item = ShopItemPrefab();
			GameObject[] on = new GameObject[5];
			// Highlight i sits at x = -6 + 1.5 × i, the same x as tab i + 1 below; for example, i
			// = 2 gives -3, the machines tab.
			for (int i = 0; i < 5; i++) on[i] = Ui("Tab" + (i + 1) + "On", shop.transform, -6 + 1.5f * i, 3.4f, "tab selected");
			GameObject cote = Grid("ListCote", shop.transform), ani = Grid("ListAni", shop.transform), may = Grid("ListMayMoc", shop.transform);
			GameObject tree = Grid("ListTree", shop.transform), deco = Grid("ListTrangTri", shop.transform);
			// The water tile lives in the machine grid with a fixed name label, a price label
			// reading 3000, and its own buy script.
			GameObject water = Ui("Water", may.transform, 0, 0, "water");
			Label("Name", water.transform, 0, -0.6f, "Water");
			Label("Price", water.transform, 0, -0.9f, "3000");
			water.AddComponent<BuyWaterScript>();
			GameObject arr = Ui("ArrShop", shop.transform, 0, 2.6f, "arrow");
			arr.AddComponent<ArrShopScript>();
			// The shop arrow starts hidden, and the machines tab is the only script here that
			// holds it.
			arr.SetActive(false);
			Ui("Tab1", shop.transform, -6, 3.4f, "tab pens").AddComponent<Shop1Script>();
			Ui("Tab2", shop.transform, -4.5f, 3.4f, "tab animals").AddComponent<Shop2Script>();
			Ui("Tab3", shop.transform, -3, 3.4f, "tab machines").AddComponent<Shop3Script>().arr = arr;
			// Tabs 4 and 5 also hold their own grids, in a field named ListItemCote.
			Ui("Tab4", shop.transform, -1.5f, 3.4f, "tab trees").AddComponent<Shop4Script>().ListItemCote = tree;
			Ui("Tab5", shop.transform, 0, 3.4f, "tab decorations").AddComponent<Shop5Script>().ListItemCote = deco;
			Ui("Close", shop.transform, 6, 3.4f, "close").AddComponent<BtnCloseScript>();
			shop.With<ShopScript>(s =>
			{
				s.item11 = on[0]; s.item21 = on[1]; s.item31 = on[2]; s.item41 = on[3]; s.item51 = on[4];
				s.ListItemCote = cote; s.ListAni = ani; s.ListMayMoc = may; s.ListTree = tree; s.ListTrangTri = deco;
				s.ItemPref = item; s.btnShop = btnShop; s.btnMove = btnMove; s.ItemWater = water;
			});
		}

		static GameObject Grid(string name, Transform parent)
		{
			GameObject g = Obj(name, parent, -6, 2);
			// Shop grids use 2 by 2 cells, seven per row, starting at (-6, 2).
			g.With<UIGrid>(x => { x.cellWidth = 2f; x.cellHeight = 2f; x.maxPerLine = 7; });
			return g;
		}

		static GameObject ShopItemPrefab()
		{
			GameObject i = Ui("ShopItem", prefabs, 0, 0, "shop tile");
			Transform t = i.transform;
			i.With<ItemScript>(s =>
			{
				// The tile has an image, a name, a first price row with a coin icon at y -0.5, a
				// second price row at -0.6, a time row at -0.8, and a Lock cover over the image.
				s.image = Ui("Image", t, 0, 0.2f, null);
				s.name = Label("Name", t, 0, 0.7f);
				s.barCoin1 = Ui("BarCoin1", t, -0.4f, -0.5f, "coin");
				s.price = Label("Price", t, 0, -0.5f);
				s.barTime = Ui("BarTime", t, -0.4f, -0.8f, "clock");
				s.time = Label("Time", t, 0, -0.8f);
				s.barCoin2 = Ui("BarCoin2", t, -0.4f, -0.6f, "coin");
				s.price2 = Label("Price2", t, 0, -0.6f);
				s.close = Ui("Lock", t, 0, 0, "locked");
			});
			return i;
		}

		static GameObject KhoItemPrefab(string name, Transform parent)
		{
			// Used both as the warehouse grid's template and for SubKC's three fixed items.
			GameObject i = Obj(name, parent);
			GameObject image = Ui("Image", i.transform, 0, 0, null);
			GameObject count = Label("Count", i.transform, 0, -0.5f);
			i.With<ItemKhoScript>(k => { k.image = image; k.soluong = count; });
			return i;
		}

		/// <summary>
		/// Shares its name with the building builder, but takes only the UI root, so a call with
		/// one Transform argument resolves here.
		/// </summary>
		static void Warehouse(Transform u)
		{
			// The warehouse panel's clip runs on KhoState 2 and sends EndKho.
			GameObject kho = Panel("Kho", u, "KhoState", 2, "EndKho");
			Transform t = kho.transform;
			GameObject grid = Obj("Grid", t, -5, 2);
			// Eight items per row, in 1.4 by 1.4 cells.
			grid.With<UIGrid>(g => { g.cellWidth = 1.4f; g.cellHeight = 1.4f; g.maxPerLine = 8; });
			GameObject item = KhoItemPrefab("KhoItem", prefabs);
			Ui("Close", t, 6, 3.4f, "close").AddComponent<KhoCloseScript>();
			kho.With<KhoScript>(k =>
			{
				k.ItemPref = item; k.ListItem = grid;
				k.kho1 = Ui("GranaryTab", t, -5, 3.4f, "granary");
				k.kho2 = Ui("StorageTab", t, -3.5f, 3.4f, "storage");
				k.btnNangCap = Ui("Upgrade", t, 5, -3.4f, "upgrade");
				// Both this panel and SubKC put a NangCapScript on their own upgrade button.
				k.btnNangCap.AddComponent<NangCapScript>();
				k.soluong = Label("Load", t, 0, -3.4f);
				k.name = Label("Name", t, 0, 3.4f);
			});
		}

		static void SubKC(Transform u)
		{
			GameObject p = Panel("SubKC", u, "mState", 2, "EndOut");
			Transform t = p.transform;
			GameObject pay = Label("Pay", t, 0, -1.5f);
			pay.AddComponent<SubRubiScript>();
			// The upgrade button shares its spot with the pay label.
			GameObject up = Ui("Upgrade", t, 0, -1.5f, "upgrade");
			up.AddComponent<NangCapScript>();
			Ui("Close", t, 3, 2, "close").AddComponent<CloseSubKCScript>();
			p.With<SubKCScript>(s =>
			{
				// Each item is built at the panel's origin and then moved, to x -1.5, 0 and 1.5 at
				// y 0.5.
				s.item1 = KhoItemPrefab("Item1", t); s.item1.transform.localPosition = new Vector3(-1.5f, 0.5f, 0);
				s.item2 = KhoItemPrefab("Item2", t); s.item2.transform.localPosition = new Vector3(0, 0.5f, 0);
				s.item3 = KhoItemPrefab("Item3", t); s.item3.transform.localPosition = new Vector3(1.5f, 0.5f, 0);
				s.tbNangCap = Label("Info", t, 0, -0.7f);
				s.Name = Label("Name", t, 0, 2);
				s.btnSub = pay; s.btnNangCap = up;
			});
		}

		static void Orders(Transform u, XeVeScript xeVe)
		{
			// The cards come first, so their Start has run before the board hides itself.
			GameObject[] cards = new GameObject[9];
			for (int i = 0; i < 9; i++)
			{
				// Cards start without a parent in a 3 by 3 grid at x = -6 + 1.5 × (i % 3) and y =
				// 2 - 1.5 × (i / 3); for example, card 5 (i = 4) is at (-4.5, 0.5).
				GameObject c = Ui("Order" + (i + 1), null, -6 + 1.5f * (i % 3), 2 - 1.5f * (i / 3), "order card");
				// The loop index is copied so that each card's lambda sees its own id rather than
				// the shared loop variable.
				int id = i;
				GameObject coin = Label("Coin", c.transform, -0.3f, -0.5f), star = Label("Star", c.transform, 0.3f, -0.5f);
				GameObject check = Ui("Check", c.transform, 0.5f, 0.5f, "check");
				c.With<DonHangScript>(d => { d.ID = id; d.Coin = coin; d.Star = star; d.Check = check; });
				cards[i] = c;
			}
			GameObject board = Panel("BoardOrder", u, "mState", 2, "EndOut");
			// Only once the board exists are the cards moved under it.
			foreach (GameObject c in cards) { c.transform.parent = board.transform; }
			GameObject list = Obj("Items", board.transform, 2, 2);
			GameObject[] items = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				// Six order items, three per row, 1.2 apart.
				GameObject it = Obj("Item" + (i + 1), list.transform, 1.2f * (i % 3), -1.2f * (i / 3));
				GameObject img = Ui("Image", it.transform, 0, 0, null), count = Label("Count", it.transform, 0, -0.5f);
				GameObject check = Ui("Check", it.transform, 0.4f, 0.4f, "check");
				it.With<ItemOrderScript>(o => { o.image = img; o.soluong = count; o.check = check; });
				items[i] = it;
			}
			list.With<ListItemOrderScript>(l => { l.item1 = items[0]; l.item2 = items[1]; l.item3 = items[2]; l.item4 = items[3]; l.item5 = items[4]; l.item6 = items[5]; });
			GameObject ship = Ui("Ship", board.transform, 4, -2.5f, "ship");
			ship.AddComponent<ChuyenHangScript>();
			// The returning truck's script gets the ship button, which ties the truck to the order
			// board.
			xeVe.btnChuyen = ship;
			Ui("Close", board.transform, 6, 3.4f, "close").AddComponent<OrderCloseScript>();
			board.With<BoardOrderScript>(b =>
			{
				// Cards go to o1 to o9 in creation order, row by row.
				b.o1 = cards[0]; b.o2 = cards[1]; b.o3 = cards[2]; b.o4 = cards[3]; b.o5 = cards[4];
				b.o6 = cards[5]; b.o7 = cards[6]; b.o8 = cards[7]; b.o9 = cards[8];
			});
		}

		static void Chest(Transform u, GameObject chest)
		{
			GameObject p = Panel("RuongRB", u, "mState", 2, "EndOut");
			// The open button gets the chest that sits in the world.
			Ui("Open", p.transform, 0, -1, "gem open").AddComponent<SubRuongScript>().Ruong = chest;
			Ui("Close", p.transform, 2, 1, "close").AddComponent<CloseRuongScript>();
			p.AddComponent<RuongRBScript>();
		}

		static void Wheel(Transform u)
		{
			// The wheel panel's closed value is a bool, not an int state.
			GameObject board = Panel("Wheel", u, "mState", false, "EndOut");
			Transform t = board.transform;
			GameObject disc = Ui("Disc", t, 0, 0, "wheel");
			GameObject kc = Ui("BtnKC", t, 2.5f, -1, "paid spin");
			GameObject text = Label("Cost", kc.transform, 0, -0.4f);
			disc.With<WheelScript>(w =>
			{
				w.btnStop = Ui("BtnStop", t, 2.5f, 0, "stop");
				w.btnKC = kc; w.text = text;
				w.btnPrize = Ui("BtnPrize", t, 0, -2.5f, "take prize");
				w.Star = Ui("Prize", t, 0, 2.5f, "prize");
				w.Image = Ui("PrizeImage", w.Star.transform, 0, 0, null);
				// The prize display starts hidden.
				w.Star.SetActive(false);
				w.btnClose = Ui("Close", t, 3, 3, "close");
				w.stop1 = Art("stop"); w.stop2 = Art("stop pressed");
				w.star = Art("star"); w.kc = Art("gem"); w.coin = Art("coin");
				w.kc1 = Art("paid spin off"); w.kc2 = Art("paid spin");
			});
			BoardWheelScript wheel = board.AddComponent<BoardWheelScript>();
			// The button that opens the wheel, wired as an NGUI button's click event would be in the scene.
			UIEventListener.Get(Ui("BtnWheel", u, 7.5f, 1.5f, "wheel button")).onClick += go =>
			{
				// The board is made active first, so it is already active when setBoard(true) runs
				// on it.
				wheel.gameObject.SetActive(true);
				wheel.setBoard(true);
			};
		}

		static void GetName(Transform u)
		{
			GameObject p = Panel("GetName", u, "mState", false, "EndOut");
			p.With<GetNameScript>(g =>
			{
				// The name field is stored as the label's UILabel component rather than as its
				// object.
				g.Name = Label("Name", p.transform, 0, 0).GetComponent<UILabel>();
				g.btnOk = Ui("Ok", p.transform, -1, -1.5f, "ok");
				g.btnCancel = Ui("Cancel", p.transform, 1, -1.5f, "cancel");
			});
		}

		static void HighScores(Transform u)
		{
			GameObject btnHigh = Ui("BtnHigh", u, 7.5f, 0.3f, "high scores");
			GameObject p = Panel("HighScore", u, "mState", 2, "EndOut");
			// The template for one score row, kept with the other templates, with a name label and
			// a score label.
			GameObject row = Obj("ScoreRow", prefabs);
			GameObject name = Label("Ten", row.transform, -1, 0), score = Label("Diem", row.transform, 2, 0);
			row.With<ItemDiemCaoScripts>(r => { r.Ten = name.GetComponent<UILabel>(); r.Diem = score.GetComponent<UILabel>(); });
			GameObject grid = Obj("Grid", p.transform, -2, 3);
			// One row per line, each row 0.6 high.
			grid.With<UIGrid>(g => { g.cellHeight = 0.6f; g.maxPerLine = 1; });
			p.With<DiemCaoScripts>(d =>
			{
				// The high-score button is made before the panel and handed to it as BtHigh.
				d.ItemDiemCao = row; d.Grid = grid; d.BtHigh = btnHigh;
				d.BtBack = Ui("Back", p.transform, 3, 3.4f, "back");
				d.LbThongBao = Label("Message", p.transform, 0, 0).GetComponent<UILabel>();
			});
		}
	}
}
