/*
 * Drives each of the seven production machines through one shared path: a returning player at
 * level 32 with 10000 coins buys machine k from the machine tab and places it, Stock fills the
 * input arrays, and batches are queued by dragging board items onto the machine. The machine
 * classes differ, so the helpers reach their fields timeBg, thuhoach, star, idWait and timesx by
 * reflection on the type for k. Timers are skipped either with FastFinish or by moving timeBg
 * back.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class MachineTests : FarmTest
	{
		/// <summary>
		/// Object names in the scene, indexed by k; the same k picks ShopItem[k + 1] in the shop
		/// list.
		/// </summary>
		static readonly string[] Names = { "Mill", "Bakery", "Dairy", "SugarMill", "PieOven", "Popcorn", "Loom" };

		/// <summary>
		/// Feeds each theory the machine indexes 0 to 6, one run each.
		/// </summary>
		public static TheoryData<int> EachMachine = new TheoryData<int> { 0, 1, 2, 3, 4, 5, 6 };

		/// <summary>A returning player at level 32 buys machine k in the shop and places it.</summary>
		static Game Buy(int k)
		{
			Game g = Game.Returning();
			MC.LEVEL = 32;
			return Place(g, k, "0.5 -1");
		}

		/// <summary>With 10000 coins, machine k is bought in the shop and placed at the world point "X Y".</summary>
		static Game Place(Game g, int k, string at)
		{
			MC.COIN = 10000;
			return g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab3", "tap ListMayMoc/ShopItem[" + (k + 1) + "]", "wait 0.5", "drag " + Names[k] + "/Bottom " + at);
		}

		static void Stock(int n)
		{
			// Sets every slot of the four input arrays to n, so the batches these tests queue find
			// n of each input.
			foreach (int[] a in new[] { Kho.ThuHoachs, Kho.SPGiaSucs, Kho.Duongs, Kho.Bos }) for (int i = 0; i < a.Length; i++) a[i] = n;
		}

		static int[] Output(int k)
		{
			// The product array for machine k, for example ThucAns for k = 0, the Mill, and AoLens
			// for k = 6, the Loom.
			return new[] { Kho.ThucAns, Kho.BanhMis, Kho.Bos, Kho.Duongs, Kho.BanhNgots, Kho.BapRangs, Kho.AoLens }[k];
		}

		/// <summary>
		/// Script type per machine; Names, Kinds and Output must keep the same order, index by
		/// index.
		/// </summary>
		static readonly Type[] Kinds = { typeof(MayTronTAScript), typeof(MaySXBanhMyScript), typeof(MaySXBoScript), typeof(MaySXDuong), typeof(MaySXBanhNgotScript), typeof(MaySXBapRangScript), typeof(MaySXAoLenScript) };

		static object Machine(GameObject m, int k)
		{
			// Calls the parameterless generic GetComponent<T>() with T set to Kinds[k], since the
			// type is chosen only at run time.
			return typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(Kinds[k]).Invoke(m, null);
		}

		static object Field(GameObject m, int k, string name)
		{
			// Looks up public or private instance fields, so one field name works on each machine
			// class.
			return Kinds[k].GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Machine(m, k));
		}

		static void SetStart(GameObject m, int k, double t) { Kinds[k].GetField("timeBg").SetValue(Machine(m, k), t); }

		static int Ready(GameObject m, int k) { return ((int[])Field(m, k, "thuhoach"))[0]; }

		[Theory]
		[MemberData(nameof(EachMachine))]
		public void AMachineQueuesFinishesFastAndIsCollected(int k)
		{
			Game g = Buy(k);
			GameObject m = Game.Obj(Names[k]);
			// The price comes from PriceMayMoc[k], taken from the 10000 coins.
			Assert.Equal(10000 - ThuHoachScript.ListThuHoach.PriceMayMoc[k], MC.COIN);
			Stock(10);
			g.Do("tap " + Names[k], "drag BoardSX/Item1 to " + Names[k]);
			// Queueing must take some input: at least one crop or animal product falls below the
			// stocked 10.
			Assert.True(Array.Exists(Kho.ThuHoachs, n => n < 10) || Array.Exists(Kho.SPGiaSucs, n => n < 10));
			// The Animator may sit on a child or on the machine itself, and either must report
			// isRun.
			Assert.True(m.GetComponentInChildren<Animator>().GetBool("isRun") || m.GetComponent<Animator>().GetBool("isRun"));
			Assert.True(Game.Obj("BoardSX/Queue/Running/FastFinish").activeInHierarchy);
			// FastFinish costs 3 gems, 20 down to 17, and leaves one product ready in thuhoach[0].
			g.Do("tap BoardSX/Queue/Running/FastFinish", "wait 0.1");
			Assert.Equal(17, MC.RUBI);
			Assert.Equal(1, Ready(m, k));
			int before = Output(k)[0], star = MC.STAR;
			g.Do("tap " + Names[k]);
			// The Mill gives 3 feed per batch and the other machines 1.
			Assert.Equal(before + (k == 0 ? 3 : 1), Output(k)[0]);
			Assert.True(MC.STAR > star);
			Assert.Equal(0, Ready(m, k));
			Assert.Empty(g.Exceptions);
		}

		static int Stocked() { return new[] { Kho.ThuHoachs, Kho.SPGiaSucs, Kho.Duongs, Kho.Bos }.Sum(a => a.Sum()); }

		/// <summary>Every slot filled, each with its storage totals; then a long absence finishes the whole queue and the collection pays stars per unit.</summary>
		[Theory]
		[MemberData(nameof(EachMachine))]
		public void AQueueKeepsTheRunningTimerTakesTheStorageTotalsAndFinishesWhileAway(int k)
		{
			Game g = Buy(k);
			GameObject m = Game.Obj(Names[k]);
			Stock(20);
			MC.RUBI = 100;
			// With 100 gems, waiting slots 2 and 3 are unlocked, so four batches fit: one running
			// and three waiting.
			g.Do("tap " + Names[k], "tap BoardSX/Queue/Wait2/Unlock", "tap BoardSX/Queue/Wait3/Unlock");
			double started = -1;
			// The Popcorn board has no Item2, so its four batches alternate Item1 and Item3.
			foreach (string item in k == 5 ? new[] { "Item1", "Item3", "Item1", "Item3" } : new[] { "Item1", "Item2", "Item3", "Item3" })
			{
				int crops = Kho.ThuHoachs.Sum(), goods = Stocked() - crops, slk1 = MC.SLK1, slk2 = MC.SLK2;
				g.Do("drag BoardSX/" + item + " to " + Names[k]);
				// Crops taken must equal the drop in SLK1 and other inputs the drop in SLK2; using
				// 2 crops and 1 product lowers SLK1 by 2 and SLK2 by 1.
				Assert.Equal(crops - Kho.ThuHoachs.Sum(), slk1 - MC.SLK1);
				Assert.Equal(goods - Stocked() + Kho.ThuHoachs.Sum(), slk2 - MC.SLK2);
				// timeBg of the running batch is read at the first drag and must not change as
				// more batches are queued.
				if (started < 0) started = (double)Field(m, k, "timeBg");
				Assert.Equal(started, (double)Field(m, k, "timeBg"));
				if (k == 4) Assert.NotNull(Game.Maybe("Sub/Slot1"));
			}
			Assert.DoesNotContain(-1, (int[])Field(m, k, "idWait"));
			// Moving the start back a whole day lets the queued batches finish during the wait, so
			// 4 products are waiting in thuhoach.
			SetStart(m, k, started - 86400);
			g.Do("wait 0.2");
			int[] done = (int[])Field(m, k, "thuhoach"), star = (int[])Field(m, k, "star");
			Assert.Equal(4, done.Sum());
			// Expected stars add each product count times its star value, for example 3 of recipe
			// 0 at 2 stars and 1 of recipe 2 at 5 stars add 11.
			int expected = MC.STAR + done.Select((n, i) => n * star[i]).Sum();
			g.Do("tap " + Names[k]);
			Assert.Equal(expected, MC.STAR);
		}

		/// <summary>Two machines of one kind: the idle one leaves the timer and the board of the running one, and the
		/// running one leaves the board of the idle one.</summary>
		[Theory]
		[MemberData(nameof(EachMachine))]
		public void TwoMachinesOfAKindKeepToTheirOwnTimerAndBoard(int k)
		{
			Game g = Buy(k);
			GameObject first = Game.Obj(Names[k]);
			Place(g, k, "4.5 -1");
			GameObject second = Game.Obj(Names[k]);
			Assert.NotSame(first, second);
			Stock(10);
			// Both machines share a name, so the first is reached through its GameObject and
			// position rather than a path.
			g.Player.Tap(first);
			g.Player.Drag(Game.Obj("BoardSX/Item1"), first.transform.position);
			g.Player.Drag(Game.Obj("BoardSX/Item1"), first.transform.position);
			g.Player.Tap(first);
			g.Do("wait 0.1");
			Assert.True(Game.Obj("Timer").activeInHierarchy);
			g.Player.Tap(second);
			// Makes the first machine's batch due by moving timeBg back one timesx[0] plus a
			// second, while the board belongs to the idle second machine.
			SetStart(first, k, (double)Field(first, k, "timeBg") - ((int[])Field(first, k, "timesx"))[0] - 1);
			g.Do("wait 0.1");
			// The first machine still finishes its batch, but the second machine's board must show
			// no running image.
			Assert.Equal(1, ((int[])Field(first, k, "thuhoach")).Sum());
			Assert.Null(Game.Maybe("BoardSX/Queue/Running/Image"));
		}

		[Fact]
		public void FeedDraggedAcrossTheMixerAndReleasedBeyondItIsNotQueued()
		{
			Game g = Buy(0);
			Stock(10);
			g.Do("tap Mill");
			GameObject mill = Game.Obj("Mill"), item = Game.Obj("BoardSX/Item1");
			// The drop point mirrors the item through the mill, as far beyond it as the item is
			// before it: item at (0, 0) and mill at (3, 1) give (6, 2).
			g.Player.Drag(item, mill.transform.position * 2 - item.transform.position);
			// Nothing is queued: idRun stays -1 and ThuHoachs[0] keeps its 10.
			Assert.Equal(-1, mill.GetComponent<MayTronTAScript>().idRun);
			Assert.Equal(10, Kho.ThuHoachs[0]);
		}

		[Fact]
		public void QueueingWithoutTheInputsTakesNothing()
		{
			// No Stock call, so the inputs stay as a returning player starts with them.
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
			// The first drag runs, the second waits in slot 1 as recipe 0, and the third is
			// refused; -2 marks a locked slot.
			Assert.Equal(new[] { 0, -2, -2 }, mill.idWait);
			g.Do("tap BoardSX/Queue/Wait2/Unlock");
			// Unlocking slot 2 costs 9 gems, 20 - 9 = 11 left, and turns the slot to -1, an open
			// empty slot.
			Assert.Equal(20 - 9, MC.RUBI);
			Assert.Equal(-1, mill.idWait[1]);
			g.Do("drag BoardSX/Item2 to Mill");
			// Item2 takes the unlocked slot as recipe 1.
			Assert.Equal(1, mill.idWait[1]);
		}

		[Fact]
		public void FastFinishNeedsThreeGems()
		{
			Game g = Buy(0);
			Stock(10);
			g.Do("tap Mill", "drag BoardSX/Item1 to Mill");
			// Two gems, one short of the three FastFinish needs, so the batch keeps running as
			// recipe 0.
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
			// The Dairy delivers into storage; SLK2 at 50 is full, so the product stays and
			// thuhoach[0] is still 1.
			MC.SLK2 = 50;
			g.Do("tap Dairy");
			Assert.Equal("Storage is full!", Game.Text("ThongBao"));
			Assert.Equal(1, Game.Obj("Dairy").GetComponent<MaySXBoScript>().thuhoach[0]);
		}

		[Fact]
		public void AGranaryPickupAfterAStoragePickupShowsTheGranaryBannerAgain()
		{
			Game g = Buy(2);
			Stock(10);
			g.Do("tap Dairy", "drag BoardSX/Item1 to Dairy", "tap BoardSX/Queue/Running/FastFinish", "wait 0.1");
			// A granary harvest, then a storage pickup, shows StorageBanner; after 3.2 seconds a
			// second harvest must bring GranaryBanner back.
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Dairy");
			Assert.True(Game.Obj("StorageBanner").activeInHierarchy);
			g.Do("wait 3.2", "tap Soil2", "drag BoardTH/Basket to Soil2");
			Assert.True(Game.Obj("GranaryBanner").activeInHierarchy);
		}

		[Fact]
		public void ThePopcornBoardShowsItsTwoRecipesAndTheNextBoardAllThree()
		{
			Game g = Buy(5).Do("tap Popcorn");
			// The Popcorn board hides Item2 and shows its two recipes in Item1 and Item3, Item3
			// being popcorn 1, which queues as idRun 1.
			Assert.Null(Game.Maybe("BoardSX/Item2"));
			Assert.Equal("popcorn 1", Game.Obj("BoardSX/Item3").GetComponent<SpriteRenderer>().sprite.name);
			Stock(10);
			g.Do("drag BoardSX/Item3 to Popcorn");
			Assert.Equal(1, Game.Obj("Popcorn").GetComponent<MaySXBapRangScript>().idRun);
			// A plot's board opened afterwards must show Item2 again.
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1");
			Assert.True(Game.Obj("BoardSX/Item2").activeInHierarchy);
		}

		[Fact]
		public void TheMillBoardPagesBetweenFeedsZeroToTwoAndThreeToFive()
		{
			// The Mill board's second page starts at feed 3, and BtnLeft returns Item1 to feed 0.
			Game g = Buy(0).Do("tap Mill", "tap BoardSX/BtnRight");
			Assert.Equal("feed 3", Game.Obj("BoardSX/Item1").GetComponent<SpriteRenderer>().sprite.name);
			g.Do("tap BoardSX/BtnLeft");
			Assert.Equal("feed 0", Game.Obj("BoardSX/Item1").GetComponent<SpriteRenderer>().sprite.name);
		}
	}
}
