/*
 * Checks what survives a save on Escape and a restart: the whole farm, a truck payout still
 * waiting, and the daily counters. Buy drives the shop to place an item at a world position. Farm
 * turns what a player sees into a list of strings: the balances, the stores, every plot, pen,
 * tree, decoration and machine queue, the obstacles and the warehouse position. Two starts can
 * then be compared with a single Assert.Equal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class SaveTests : FarmTest
	{

		static void Buy(Game g, string tab, string list, int item, string drag, float x, float y)
		{
			// InvariantCulture writes the coordinates with a dot, so the drag command reads the
			// same under any locale.
			g.Do("tap BtnShop", "wait 0.4", "tap Shop/" + tab, "tap " + list + "/ShopItem[" + item + "]", "wait 0.4",
				string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1} {2}", drag, x, y));
		}

		/// <summary>A machine's saved queue, times and output, and where it stands.</summary>
		static string Machine(GameObject m, string data) { return data.Substring(0, data.LastIndexOf('#')) + " " + Where(m); }

		/// <summary>
		/// Rounded to two decimals, so positions compare as text at that precision.
		/// </summary>
		static string Where(GameObject go) { Vector3 p = go.transform.position; return p.x.ToString("F2") + "," + p.y.ToString("F2"); }

		/// <summary>What a player would see of the farm, listed so two starts can be compared.</summary>
		static List<string> Farm()
		{
			List<string> s = new List<string>();
			s.Add(MC.COIN + ":" + MC.STAR + ":" + MC.RUBI + ":" + MC.LEVEL + ":" + MC.NUMK1 + ":" + MC.NUMK2);
			s.Add(string.Join(",", Kho.ThuHoachs) + "|" + string.Join(",", Kho.ThucAns) + "|" + string.Join(",", Kho.VatPhams) + "|" + string.Join(",", Kho.Bos));
			foreach (GameObject d in ListSoilScript.ListMay)
			{
				DatScript dat = d.GetComponent<DatScript>();
				// Each plot shows its crop id and plant time rounded to whole units, or "-" when
				// empty.
				s.Add("soil " + Where(d) + " " + (dat.isPlant ? dat.Crop.GetComponent<CropScript>().IdCrop + "@" + dat.Crop.GetComponent<CropScript>().TimePlant.ToString("F0") : "-"));
			}
			foreach (GameObject p in ListAnimalCoteScript.ListMay)
				s.Add("pen " + p.GetComponent<AnimalCoteScript>().ID + " " + Where(p) + " " + p.GetComponent<AnimalCoteScript>().GetData());
			foreach (GameObject t in ListCayLNScript.ListMay)
				s.Add("tree " + Where(t) + " " + t.GetComponent<CayLauNamScript>().TimePlant.ToString("F0") + " " + t.GetComponent<CayLauNamScript>().num);
			foreach (GameObject d in TrangTriScript.ListMay) s.Add("decoration " + Where(d) + " " + d.transform.localScale.x);
			// Each machine type gives one line, with its machines joined by " / " in list order.
			s.Add("mill " + string.Join(" / ", ListMayThucAn.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MayTronTAScript>().GetData()))));
			s.Add("bakery " + string.Join(" / ", ListBanhMyScript.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MaySXBanhMyScript>().GetData()))));
			s.Add("dairy " + string.Join(" / ", ListMayBo.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MaySXBoScript>().GetData()))));
			s.Add("sugar " + string.Join(" / ", ListMayDuong.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MaySXDuong>().GetData()))));
			s.Add("pie " + string.Join(" / ", ListBanhNgotScript.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MaySXBanhNgotScript>().GetData()))));
			s.Add("popcorn " + string.Join(" / ", ListMayBapRang.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MaySXBapRangScript>().GetData()))));
			s.Add("loom " + string.Join(" / ", ListMayAoLenScript.ListMay.ConvertAll(m => Machine(m, m.GetComponent<MaySXAoLenScript>().GetData()))));
			// True or False tells whether the rock and the pond are still there.
			s.Add("rock " + (Game.Maybe("DaNho") != null) + " pond " + (Game.Maybe("HoNuoc") != null) + " kho1 " + Where(Game.Obj("Kho1")));
			return s;
		}

		[Fact]
		public void AFarmSavedWithEscapeComesBackTheSameOnTheNextStart()
		{
			Game g = Game.Returning();
			// Level, coins and gems are raised so every shop item below can be unlocked and paid
			// for.
			MC.LEVEL = 32;
			MC.COIN = 40000;
			MC.RUBI = 100;
			Buy(g, "Tab1", "ListCote", 1, "Soil", -2, 2);
			Buy(g, "Tab1", "ListCote", 2, "ChickenCoop/Bottom", -2.5f, 3.6f);
			Buy(g, "Tab2", "ListAni", 1, "Chicken", -2.5f, 3.6f);
			string[] machines = { "Mill", "Bakery", "Dairy", "SugarMill", "PieOven", "Popcorn", "Loom" };
			float[,] at = { { -2, -0.5f }, { 0, -0.5f }, { 2, -0.5f }, { -2, -2.2f }, { 0, -2.2f }, { 2, -2.2f }, { 3.9f, -2.2f } };
			for (int k = 0; k < 7; k++) Buy(g, "Tab3", "ListMayMoc", k + 1, machines[k] + "/Bottom", at[k, 0], at[k, 1]);
			Buy(g, "Tab4", "ListTree", 1, "Tree0", 4, -0.5f);
			Buy(g, "Tab5", "ListTrangTri", 1, "Decoration0", 4.5f, 1.2f);
			// Stocks the stores so the planting, feeding and machine steps have goods to use.
			foreach (int[] a in new[] { Kho.ThuHoachs, Kho.SPGiaSucs, Kho.ThucAns }) for (int i = 0; i < a.Length; i++) a[i] = 20;
			// Two taps on Ground close the board that is open. A single tap leaves it open, as
			// WorldTests shows.
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "drag BoardSX/Item1 to Soil1", "tap Ground", "tap Ground");
			g.Do("tap Coop/Bottom", "drag BoardAnimal/Feed to Coop/Chicken1", "tap Ground", "tap Ground");
			g.Do("tap Mill", "drag BoardSX/Item1 to Mill", "drag BoardSX/Item2 to Mill", "tap Ground", "tap Ground");
			// FastFinish and Unlock put a finished item and an unlocked queue slot into the
			// dairy's saved data.
			g.Do("tap Dairy", "drag BoardSX/Item1 to Dairy", "tap BoardSX/Queue/Running/FastFinish", "tap BoardSX/Queue/Wait2/Unlock", "tap Ground", "tap Ground");
			g.Do("tap DaNho", "tap BoardTH/Tool", "tap HoNuoc", "tap BoardTH/Tool", "tap BtnMove", "drag Kho1 -6.5 -4", "tap BtnMove", "wait 0.3");
			Assert.Empty(g.Exceptions);
			List<string> before = Farm();
			g.Do("key Escape", "wait 0.2");
			// Escape saves the farm and leaves it. The Back object shows the next scene has
			// loaded.
			Assert.NotNull(Game.Maybe("Back"));

			g = g.Restart().Do("wait 0.2");
			Assert.Equal(before, Farm());
			Assert.Empty(g.Exceptions);
		}

		[Fact]
		public void ATruckPayoutWaitingAtEscapeIsPaidAfterARestart()
		{
			Game g = Game.Returning();
			// Level 5 and 50 of each good let Order1 be shipped.
			MC.LEVEL = 5;
			foreach (int[] a in new[] { Kho.ThuHoachs, Kho.SPGiaSucs, Kho.CayLauNams }) for (int i = 0; i < a.Length; i++) a[i] = 50;
			g.Do("tap Xe", "tap BoardOrder/Order1");
			int pay = BoardOrderScript.mBoard.o1.GetComponent<DonHangScript>().coin;
			// The wait lets the truck leave before Escape saves, so the payout is saved while
			// still pending.
			g.Do("tap BoardOrder/Ship", "wait 2.5", "key Escape");
			// The saved XeVe entry starts with the pending coin payout followed by "#".
			Assert.Equal(pay + "#", PlayerPrefs.GetString("XeVe").Substring(0, (pay + "#").Length));
			g = g.Restart().Do("wait 0.1");
			int coin = MC.COIN;
			// The truck is still away after the restart, so only XeVe can be tapped.
			Assert.Null(Game.Maybe("Xe"));
			g.Do("tap XeVe");
			Assert.Equal(coin + pay, MC.COIN);
			Assert.NotNull(Game.Maybe("Xe"));
		}

		[Fact]
		public void DailyCountersStartAgainOnANewDay()
		{
			Game g = Game.Returning();
			MC.NUMRUONG = 3;
			MC.NUMCLICK = 5;
			g.Do("key Escape");
			g = g.Restart();
			Assert.Equal(3, MC.NUMRUONG);
			Assert.Equal(5, MC.NUMCLICK);
			// Sets the saved day to yesterday, so the next start treats it as a new day and zeroes
			// both counters.
			PlayerPrefs.SetString("DAY", DateTime.Now.AddDays(-1).ToShortDateString());
			g = g.Restart();
			Assert.Equal(0, MC.NUMRUONG);
			Assert.Equal(0, MC.NUMCLICK);
		}
	}
}
