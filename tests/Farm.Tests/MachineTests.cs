using System;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class MachineTests : FarmTest
	{
		static readonly string[] Names = { "Mill", "Bakery", "Dairy", "SugarMill", "PieOven", "Popcorn", "Loom" };

		/// <summary>A returning player at level 32 buys machine k in the shop and places it.</summary>
		static Game Buy(int k)
		{
			Game g = Game.Returning();
			MC.LEVEL = 32;
			MC.COIN = 10000;
			return g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab3", "tap ListMayMoc/ShopItem[" + (k + 1) + "]", "wait 0.5", "drag " + Names[k] + "/Bottom 0.5 -1");
		}

		static void Stock(int n)
		{
			foreach (int[] a in new[] { Kho.ThuHoachs, Kho.SPGiaSucs, Kho.Duongs, Kho.Bos }) for (int i = 0; i < a.Length; i++) a[i] = n;
		}

		static int[] Output(int k)
		{
			return new[] { Kho.ThucAns, Kho.BanhMis, Kho.Bos, Kho.Duongs, Kho.BanhNgots, Kho.BapRangs, Kho.AoLens }[k];
		}

		static Func<int> Ready(GameObject m, int k)
		{
			switch (k)
			{
				case 0: return () => m.GetComponent<MayTronTAScript>().thuhoach[0];
				case 1: return () => m.GetComponent<MaySXBanhMyScript>().thuhoach[0];
				case 2: return () => m.GetComponent<MaySXBoScript>().thuhoach[0];
				case 3: return () => m.GetComponent<MaySXDuong>().thuhoach[0];
				case 4: return () => m.GetComponent<MaySXBanhNgotScript>().thuhoach[0];
				case 5: return () => m.GetComponent<MaySXBapRangScript>().thuhoach[0];
				default: return () => m.GetComponent<MaySXAoLenScript>().thuhoach[0];
			}
		}

		[Theory]
		[InlineData(0)]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		[InlineData(4)]
		[InlineData(5)]
		[InlineData(6)]
		public void AMachineQueuesFinishesFastAndIsCollected(int k)
		{
			Game g = Buy(k);
			GameObject m = Game.Obj(Names[k]);
			Assert.Equal(10000 - ThuHoachScript.ListThuHoach.PriceMayMoc[k], MC.COIN);
			Stock(10);
			g.Do("tap " + Names[k], "drag BoardSX/Item1 to " + Names[k]);
			Assert.True(Array.Exists(Kho.ThuHoachs, n => n < 10) || Array.Exists(Kho.SPGiaSucs, n => n < 10));
			Assert.True(m.GetComponentInChildren<Animator>().GetBool("isRun") || m.GetComponent<Animator>().GetBool("isRun"));
			Assert.True(Game.Obj("BoardSX/Queue/Running/FastFinish").activeInHierarchy);
			g.Do("tap BoardSX/Queue/Running/FastFinish", "wait 0.1");
			Assert.Equal(17, MC.RUBI);
			Assert.Equal(1, Ready(m, k)());
			int before = Output(k)[0], star = MC.STAR;
			g.Do("tap " + Names[k]);
			Assert.Equal(before + (k == 0 ? 3 : 1), Output(k)[0]);
			Assert.True(MC.STAR > star);
			Assert.Equal(0, Ready(m, k)());
			Assert.Empty(g.Exceptions);
		}

		[Fact]
		public void QueueingWithoutTheInputsTakesNothing()
		{
			Game g = Buy(0).Do("tap Mill", "drag BoardSX/Item1 to Mill");
			Assert.Equal("You don't have enough resource.", Game.Text("ThongBao"));
			Assert.Equal(-1, Game.Obj("Mill").GetComponent<MayTronTAScript>().idRun);
		}

		[Fact]
		public void AFullQueueRefusesAndAnUnlockedSlotTakesOneMore()
		{
			Game g = Buy(0);
			Stock(20);
			g.Do("tap Mill", "drag BoardSX/Item1 to Mill", "drag BoardSX/Item1 to Mill", "drag BoardSX/Item1 to Mill");
			MayTronTAScript mill = Game.Obj("Mill").GetComponent<MayTronTAScript>();
			Assert.Equal("The queue is full.", Game.Text("ThongBao"));
			Assert.Equal(new[] { 0, -2, -2 }, mill.idWait);
			g.Do("tap BoardSX/Queue/Wait2/Unlock");
			Assert.Equal(20 - 9, MC.RUBI);
			Assert.Equal(-1, mill.idWait[1]);
			g.Do("drag BoardSX/Item2 to Mill");
			Assert.Equal(1, mill.idWait[1]);
		}

		[Fact]
		public void FastFinishNeedsThreeGems()
		{
			Game g = Buy(0);
			Stock(10);
			g.Do("tap Mill", "drag BoardSX/Item1 to Mill");
			MC.RUBI = 2;
			g.Do("tap BoardSX/Queue/Running/FastFinish");
			Assert.Equal("You don't have enough Gems", Game.Text("ThongBao"));
			Assert.Equal(0, Game.Obj("Mill").GetComponent<MayTronTAScript>().idRun);
		}

		[Fact]
		public void CollectingIntoAFullStorageLeavesTheProductOnTheMachine()
		{
			Game g = Buy(2);
			Stock(10);
			g.Do("tap Dairy", "drag BoardSX/Item1 to Dairy", "tap BoardSX/Queue/Running/FastFinish", "wait 0.1");
			MC.SLK2 = 50;
			g.Do("tap Dairy");
			Assert.Equal("Storage is full!", Game.Text("ThongBao"));
			Assert.Equal(1, Game.Obj("Dairy").GetComponent<MaySXBoScript>().thuhoach[0]);
		}

		[Fact]
		public void ThePopcornBoardShowsItsTwoRecipesAndTheNextBoardAllThree()
		{
			Game g = Buy(5).Do("tap Popcorn");
			Assert.Null(Game.Maybe("BoardSX/Item2"));
			Assert.Equal("popcorn 1", Game.Obj("BoardSX/Item3").GetComponent<SpriteRenderer>().sprite.name);
			Stock(10);
			g.Do("drag BoardSX/Item3 to Popcorn");
			Assert.Equal(1, Game.Obj("Popcorn").GetComponent<MaySXBapRangScript>().idRun);
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1");
			Assert.True(Game.Obj("BoardSX/Item2").activeInHierarchy);
		}

		[Fact]
		public void TheMillBoardPagesBetweenFeedsZeroToTwoAndThreeToFive()
		{
			Game g = Buy(0).Do("tap Mill", "tap BoardSX/BtnRight");
			Assert.Equal("feed 3", Game.Obj("BoardSX/Item1").GetComponent<SpriteRenderer>().sprite.name);
			g.Do("tap BoardSX/BtnLeft");
			Assert.Equal("feed 0", Game.Obj("BoardSX/Item1").GetComponent<SpriteRenderer>().sprite.name);
		}
	}
}
