/*
 * Checks the order board: shipping takes the goods and the returning truck pays coins and stars,
 * an order without the goods is refused, and drawing never puts one good in two slots of an order.
 * Stores lists the warehouse arrays in the order that a slot's first value indexes, with null at
 * index 3. Held reads the count a slot points to.
 */
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class OrderTests : FarmTest
	{

		static int[][] Stores()
		{
			return new[] { Kho.ThuHoachs, Kho.SPGiaSucs, Kho.CayLauNams, null, Kho.BanhMis, Kho.Bos, Kho.Duongs, Kho.BanhNgots, Kho.BapRangs, Kho.AoLens };
		}

		/// <summary>
		/// v[0] picks the store and v[1] the item. A negative v[0] marks an unused slot, which
		/// counts as holding nothing.
		/// </summary>
		static int Held(int[] v) { return v[0] < 0 ? 0 : Stores()[v[0]][v[1]]; }

		[Fact]
		public void AShippedOrderTakesItsGoodsAndTheReturningTruckPaysOut()
		{
			Game g = Game.Returning();
			MC.LEVEL = 40;
			// Fills every stored good with 100, so any drawn order can be shipped.
			foreach (int[] a in Stores()) if (a != null) for (int i = 0; i < a.Length; i++) a[i] = 100;
			g.Do("tap Xe", "tap BoardOrder/Order2");
			DonHangScript card = Game.Obj("BoardOrder/Order2").GetComponent<DonHangScript>();
			Assert.True(card.isEnough);
			int[] v = card.value1;
			// A good can fill more than one slot, so need adds up w[2] over every slot that names
			// it.
			int need = 0;
			foreach (int[] w in new[] { card.value1, card.value2, card.value3, card.value4, card.value5, card.value6 })
				if (w[0] == v[0] && w[1] == v[1]) need += w[2];
			// A known, large payout that is easy to tell apart from the coins already held.
			card.coin = 100000;
			int before = Held(v), coin = MC.COIN, star = MC.STAR, pay = card.coin, stars = card.star;
			g.Do("tap BoardOrder/Ship");
			Assert.Equal(before - need, Held(v));
			Assert.Null(Game.Maybe("Xe"));
			Assert.True(card.isChuyen);
			g.Do("tap XeVe", "wait 2.5", "tap XeVe");
			Assert.Equal(coin + pay, MC.COIN);
			Assert.Equal(star + stars, MC.STAR);
			Assert.NotNull(Game.Maybe("Xe"));
			Assert.Equal(coin + pay + "", Game.Text("Bar/Coin"));
			g.Do("tap Xe");
			// Tapping the truck again draws a new order for the card, with a lower coin value than
			// the one set above.
			Assert.InRange(card.coin, 0, pay - 1);
		}

		[Fact]
		public void AnOrderWithoutTheGoodsIsRefusedAndTakesNothing()
		{
			Game g = Game.Returning().Do("tap BangTin", "tap BoardOrder/Order1", "tap BoardOrder/Ship");
			Assert.Equal("You don't have enough resource!", Game.Text("ThongBao"));
			Assert.NotNull(Game.Maybe("Xe"));
			Assert.All(Kho.ThuHoachs, n => Assert.Equal(0, n));
			g.Do("wait 0.5");
			Assert.Null(Game.Maybe("BoardOrder"));
			g.Do("tap BangTin", "tap BoardOrder/Close", "tap BangTin", "wait 0.5");
			Assert.NotNull(Game.Maybe("BoardOrder"));
			g.Do("tap BoardOrder/Close", "wait 0.5", "tap Soil1");
			Assert.True(Game.Obj("BoardTH").activeInHierarchy);
		}

		[Fact]
		public async Task OrdersAreDrawnToTheEndAtLevelsWithOneMachineGoodsType()
		{
			Game g = Game.Returning();
			MC.LEVEL = 4;
			// At level 4, DonHang[3] is 1, so that type offers a single good to draw from.
			ImageItemShopScript.mItem.UpdateDonHang();
			Assert.Equal(1, ImageItemShopScript.mItem.DonHang[3]);
			DonHangScript card = BoardOrderScript.mBoard.o1.GetComponent<DonHangScript>();
			int repeats = 0;
			Task draws = Task.Run(() =>
			{
				for (int i = 0; i < 300; i++)
				{
					card.setValue(i % 2 == 0 ? 2 : 6);
					int[][] v = { card.value1, card.value2, card.value3, card.value4, card.value5, card.value6 };
					// Counts pairs of used slots that name the same store and item.
					for (int a = 0; a < 6; a++) for (int b = a + 1; b < 6; b++) if (v[a][0] >= 0 && v[a][0] == v[b][0] && v[a][1] == v[b][1]) repeats++;
				}
			});
			// If drawing never ends, the delay wins and the test fails instead of hanging the run.
			Assert.Same(draws, await Task.WhenAny(draws, Task.Delay(5000)));
			// Goods repeated in two slots of one order would be taken twice from one count.
			Assert.Equal(0, repeats);
		}
	}
}
