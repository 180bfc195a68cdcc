/*
 * Checks buying and placing from the shop, refusals for lack of coins, layout mode, decorations,
 * and the warehouse screens and upgrade. Shop starts a returning game at a given level and opens
 * one shop tab. The returning farm starts with 2000 coins and 20 gems, and the expected balances
 * below count from those numbers.
 */
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class ShopTests : FarmTest
	{

		static Game Shop(string tab, int level = 1)
		{
			Game g = Game.Returning();
			MC.LEVEL = level;
			return g.Do("tap BtnShop", "wait 0.5", "tap Shop/" + tab);
		}

		[Fact]
		public void ABoughtPlotIsChargedOnlyWhenReleasedOnFreeGround()
		{
			Game g = Shop("Tab1").Do("tap ListCote/ShopItem[1]", "wait 0.5");
			// Picking the plot charges nothing yet.
			Assert.Equal(2000, MC.COIN);
			g.Do("drag Soil 0.5 -1");
			// The plot is charged 1 coin only when it is dropped on free ground.
			Assert.Equal(1999, MC.COIN);
			Assert.Contains(Game.Obj("Soil"), ListSoilScript.ListMay);
			Assert.True(MainCameraScript.isClick);

			// A second plot dropped onto Soil2 lands on taken ground. Neither coins nor the plot
			// count change: 6 plots plus the first one bought make 7.
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab1", "tap ListCote/ShopItem[1]", "wait 0.5", "drag Soil to Soil2", "wait 0.1");
			Assert.Equal(1999, MC.COIN);
			Assert.Equal(7, ListSoilScript.ListMay.Count);
		}

		[Fact]
		public void AnItemBeyondThePurseSaysSoAndTheShopCloses()
		{
			Game g = Game.Returning();
			MC.COIN = 100;
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab2", "tap ListAni/ShopItem[1]");
			Assert.Equal("You don't have enough coin.", Game.Text("ThongBao"));
			Assert.Null(Game.Maybe("Chicken"));
			g.Do("wait 0.5");
			Assert.False(MainCameraScript.isShop);
			Assert.True(MainCameraScript.isClick);
		}

		[Fact]
		public void WaterIsBoughtOnceForThreeThousand()
		{
			Game g = Game.Returning();
			MC.COIN = 3500;
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab3", "tap ListMayMoc/Water");
			// 3500 - 500 = 3000 coins paid, and the Water pref records the purchase.
			Assert.Equal(500, MC.COIN);
			Assert.True(MainCameraScript.isWater);
			Assert.Equal(1, PlayerPrefs.GetInt("Water"));
			g.Do("wait 0.1");
			Assert.Null(Game.Maybe("ListMayMoc/Water"));

			// A fresh returning start is expected to refuse the water for lack of coins and to
			// leave isWater off.
			g = Game.Returning();
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab3", "tap ListMayMoc/Water");
			Assert.Equal("You don't have enough coin.", Game.Text("ThongBao"));
			Assert.False(MainCameraScript.isWater);
		}

		[Fact]
		public void LayoutModeMovesAPlotToFreeGroundAndBackFromAnother()
		{
			Game g = Game.Returning().Do("tap BtnMove");
			Assert.True(MainCameraScript.isMove);
			g.Do("drag Soil1 0.5 -1");
			Assert.Equal(new Vector3(0.5f, -1f, 0), Flat(Game.Obj("Soil1")));
			// Dropped on Soil3, Soil2 goes back to (-5.3, 1.2) instead of moving.
			g.Do("drag Soil2 to Soil3", "wait 0.1");
			Assert.Equal(new Vector3(-5.3f, 1.2f, 0), Flat(Game.Obj("Soil2")));
			g.Do("drag Kho1 0 -3.5", "tap BtnMove");
			Assert.False(MainCameraScript.isMove);
			OpenKho1Script.mKho.SaveData();
			// The saved Kho1 entry starts with the new x and y, joined by ':'.
			Assert.StartsWith("0:-3.5", PlayerPrefs.GetString("Kho1"));
		}

		/// <summary>
		/// Drops z, so only x and y are compared.
		/// </summary>
		static Vector3 Flat(GameObject go) { Vector3 p = go.transform.position; return new Vector3(p.x, p.y, 0); }

		[Fact]
		public void ADecorationTurnedIntoAnotherTurnsBackAndSellsForFourFifths()
		{
			// The decoration costs 20. Removing it gives back 16, four fifths of the price.
			Game g = Shop("Tab5", 10).Do("tap ListTrangTri/ShopItem[1]", "wait 0.5", "drag Decoration0 -3.1 1.2");
			GameObject deco = Game.Obj("Decoration0");
			Assert.Equal(2000 - 20, MC.COIN);
			Assert.Contains(deco, TrangTriScript.ListMay);
			// Rotate flips the sprite by the sign of localScale.x.
			g.Do("tap BoardTrangTri/Rotate", "wait 0.4");
			Assert.Equal(1f, deco.transform.localScale.x);
			g.Do("tap BoardTrangTri/Remove", "wait 0.1");
			Assert.Equal(2000 - 20 + 16, MC.COIN);
			Assert.DoesNotContain(deco, TrangTriScript.ListMay);
			Assert.Null(Game.Maybe("Decoration0"));

			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab5", "tap ListTrangTri/ShopItem[1]", "wait 0.5", "drag Decoration0 1 -1", "tap BoardTrangTri/Rotate", "wait 0.4");
			Assert.Equal(-1f, Game.Obj("Decoration0").transform.localScale.x);
			MC.SaveData();
			// Moving a placed decoration in layout mode charges nothing more; the balance still
			// shows one purchase of 20.
			g.Do("tap BtnMove", "tap Decoration0", "drag Decoration0 1 -1.5");
			Assert.Equal(2000 - 20 + 16 - 20, MC.COIN);
			Assert.Single(TrangTriScript.ListMay);
			g.Do("tap BoardTrangTri/Remove", "wait 0.1");
			MC.SaveData();
			// The refund and the removal are saved, so they are still there after the restart.
			g.Restart();
			Assert.Equal(2000 - 20 + 16 - 20 + 16, MC.COIN);
			Assert.Empty(TrangTriScript.ListMay);
		}

		[Fact]
		public void TheWarehousesListWhatTheyHoldAndRecountTheirLoad()
		{
			Game g = Game.Returning();
			// Kho1 counts ThuHoachs and CayLauNams, 4 + 3 = 7, while Bos[0] stays out of its
			// count. The grid shows 2 rows, one per good held.
			Kho.ThuHoachs[2] = 4;
			Kho.CayLauNams[1] = 3;
			Kho.Bos[0] = 5;
			g.Do("tap Kho1");
			Assert.Equal("7/50", Game.Text("Kho/Load"));
			Assert.Equal(7, MC.SLK1);
			Assert.Equal(2, Game.Obj("Kho/Grid").transform.childCount);
			g.Do("tap Kho/Close", "wait 0.5");
			Assert.Null(Game.Maybe("Kho"));
			g.Do("tap Kho2");
			Assert.Equal("17/50", Game.Text("Kho/Load"));
			Assert.Equal("Storage", Game.Text("Kho/Name"));
		}

		[Fact]
		public void AnUpgradeTakesToolsAndGemsOrNothingWhenGemsAreShort()
		{
			Game g = Game.Returning();
			MC.LEVEL = 5;
			g.Do("tap Kho1", "tap Kho/Upgrade", "wait 0.5");
			// Without the tools the upgrade asks 24 gems, more than the 20 held, so it is refused
			// and NUMK1 stays 1.
			Assert.Equal("Enlarge capacity to 100 with 24 Gems", Game.Text("SubKC/Info"));
			g.Do("tap SubKC/Upgrade");
			Assert.Equal("You don't have enough Gems", Game.Text("ThongBao"));
			Assert.Equal(1, MC.NUMK1);

			// With VatPhams[3] and [5] held, the upgrade takes VatPhams[3] and 8 gems (20 to 12),
			// raises NUMK1 to 2 and gives stars.
			Kho.VatPhams[3] = 1; Kho.VatPhams[5] = 1;
			g.Do("wait 0.5", "tap Kho1", "tap Kho/Upgrade", "wait 0.5", "tap SubKC/Upgrade");
			Assert.Equal(2, MC.NUMK1);
			Assert.Equal(20 - 8, MC.RUBI);
			Assert.Equal(0, Kho.VatPhams[3]);
			Assert.Equal(10, MC.STAR);
			Assert.Equal("Upgrade successful!", Game.Text("ThongBaoSuccess"));
		}
	}
}
