/*
 * Plays the animal side of the farm through typed commands: placing pens bought in the shop,
 * buying animals into a pen, feeding them, and collecting what they produce. Each test starts a
 * game on its own PlayerPrefs file, mostly as a returning player so the tutorial is skipped, then
 * checks coins, gems, stars, the Kho arrays and the animals' flags. Where a production timer must
 * run out, the test moves the animal's TimeBg back by the production time and waits 0.1 seconds
 * rather than waiting it out.
 */
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class AnimalTests : FarmTest
	{
		static AnimalScript Chicken(int n) { return Game.Obj("Coop/Chicken" + n).GetComponent<AnimalScript>(); }

		/// <summary>
		/// Starts a returning player, opens the shop and selects a tab; in these tests Tab1 holds
		/// the pens (ListCote) and Tab2 the animals (ListAni).
		/// </summary>
		static Game Shop(string tab)
		{
			return Game.Returning().Do("tap BtnShop", "wait 0.5", "tap Shop/" + tab);
		}

		[Fact]
		public void APenPlacedOnFreeGroundIsChargedAndListed()
		{
			// The new pen is dropped at an offset of -1 -2 from its Bottom, which the test expects
			// to be free ground; 5 coins are taken from 2000, the pen joins ListMay and isAdd is
			// cleared.
			Game g = Shop("Tab1").Do("tap ListCote/ShopItem[2]", "wait 0.5", "drag ChickenCoop/Bottom -1 -2");
			GameObject pen = Game.Obj("ChickenCoop");
			Assert.Equal(2000 - 5, MC.COIN);
			Assert.Contains(pen, ListAnimalCoteScript.ListMay);
			Assert.False(pen.GetComponent<AnimalCoteScript>().isAdd);
		}

		[Fact]
		public void APenDroppedOnAnotherBuildingIsRemovedFree()
		{
			// Dropped on Kho1 instead, the pen is removed 0.1 seconds later with the coins back at
			// 2000, so only the existing pen stays listed, its numHT still 2.
			Game g = Shop("Tab1").Do("tap ListCote/ShopItem[2]", "wait 0.5", "drag ChickenCoop/Bottom to Kho1");
			g.Do("wait 0.1");
			Assert.Equal(2000, MC.COIN);
			Assert.Single(ListAnimalCoteScript.ListMay);
			Assert.Equal(2, ListAnimalCoteScript.ListMay[0].GetComponent<AnimalCoteScript>().numHT);
		}

		[Fact]
		public void AnAnimalDroppedOnItsPenJoinsItUntilThePenIsFull()
		{
			// One chicken costs 140 coins; it fills the third slot, Chicken3, which is shown and
			// hungry, and the dragged Chicken object is gone after a further 0.1 seconds.
			Game g = Shop("Tab2").Do("tap ListAni/ShopItem[1]", "wait 0.5", "drag Chicken to Coop");
			Assert.Equal(2000 - 140, MC.COIN);
			Assert.Equal(1, Kho.ThucAns[0]);
			Assert.True(Chicken(3).gameObject.activeSelf);
			Assert.True(Chicken(3).isHungry);
			g.Do("wait 0.1");
			Assert.Null(Game.Maybe("Chicken"));

			// A second chicken is refused because the coop is full, and its price is not taken:
			// the balance stays 2000 - 140.
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab2", "tap ListAni/ShopItem[1]", "wait 0.5", "drag Chicken to Coop", "wait 0.1");
			Assert.Equal("Chicken Coop is full!", Game.Text("ThongBao"));
			Assert.Equal(2000 - 140, MC.COIN);
			Assert.Null(Game.Maybe("Chicken"));
		}

		[Fact]
		public void FeedingAHungryAnimalUsesFeedAndStartsItsTimer()
		{
			Game g = Game.Returning();
			// Two units of feed, so a single feeding leaves exactly 1.
			Kho.ThucAns[0] = 2;
			g.Do("tap Coop/Bottom", "drag BoardAnimal/Feed to Coop/Chicken1");
			Assert.Equal(1, Kho.ThucAns[0]);
			Assert.False(Chicken(1).isHungry);
			Assert.True(Chicken(1).TimeBg > 0);
			Assert.Contains("Sound: play chicken sound", g.Log);
		}

		[Fact]
		public void FeedingWithoutFeedAsksForGems()
		{
			// With no feed in ThucAns[0], the gem prompt SubKC opens at a price of 2; paying takes
			// the gems from 20 to 18 and feeds the chicken.
			Game g = Game.Returning().Do("tap Coop/Bottom", "drag BoardAnimal/Feed to Coop/Chicken1");
			Assert.True(Game.Obj("SubKC").activeInHierarchy);
			Assert.Equal("2", Game.Text("SubKC/Pay"));
			g.Do("tap SubKC/Pay");
			Assert.Equal(18, MC.RUBI);
			Assert.False(Chicken(1).isHungry);
		}

		[Fact]
		public void TheFirstFeedingEndsTheTutorialAndSaves()
		{
			// A new Game without First in its prefs file counts as a first run; the test expects
			// the first feeding to clear IsFirst, write First = 1 and store a non-empty MAINVALUE.
			Game g = new Game();
			MainCameraScript.HDAni = true;
			g.Do("tap Coop/Bottom", "drag BoardAnimal/Feed to Coop/Chicken1");
			Assert.False(MainCameraScript.IsFirst);
			Assert.Equal(1, PlayerPrefs.GetInt("First"));
			Assert.NotEqual("", PlayerPrefs.GetString("MAINVALUE"));
		}

		[Fact]
		public void AFedAnimalProducesAndTheHandCollectsIt()
		{
			Game g = Game.Returning();
			Kho.ThucAns[0] = 1;
			g.Do("tap Coop/Bottom", "drag BoardAnimal/Feed to Coop/Chicken1", "tap Coop/Chicken1");
			Assert.True(Game.Obj("Timer").activeInHierarchy);
			// Subtracting one full TimeAnimal[0] from TimeBg makes production due, and the
			// 0.1-second wait lets the game mark the chicken isHarvs and show Ready.
			Chicken(1).TimeBg -= ThuHoachScript.ListThuHoach.TimeAnimal[0];
			g.Do("wait 0.1");
			Assert.True(Chicken(1).isHarvs);
			Assert.True(Game.Obj("Coop/Chicken1/ThongBao/Ready").activeInHierarchy);
			// Collecting with the Hand adds one SPGiaSucs[0] and one star and leaves the chicken
			// hungry again.
			g.Do("tap Coop/Chicken1", "drag BoardAnimal/Hand to Coop/Chicken1");
			Assert.Equal(1, Kho.SPGiaSucs[0]);
			Assert.Equal(1, MC.STAR);
			Assert.True(Chicken(1).isHungry);
		}

		[Fact]
		public void CollectingIntoAFullStorageChangesNothing()
		{
			Game g = Game.Returning();
			Kho.ThucAns[0] = 1;
			g.Do("tap Coop/Bottom", "drag BoardAnimal/Feed to Coop/Chicken1");
			Chicken(1).TimeBg -= ThuHoachScript.ListThuHoach.TimeAnimal[0];
			// SLK2 at 50 counts as a full storage, so the collection is refused and the product
			// stays on the chicken.
			MC.SLK2 = 50;
			g.Do("wait 0.1", "tap Coop/Chicken1", "drag BoardAnimal/Hand to Coop/Chicken1");
			Assert.Equal("Storage is full!", Game.Text("ThongBao"));
			Assert.Equal(0, Kho.SPGiaSucs[0]);
			Assert.True(Chicken(1).isHarvs);
		}
	}
}
