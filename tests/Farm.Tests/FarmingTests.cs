/*
 * Plays the crop side of the farm: the tutorial harvest and planting, the basket and seed boards,
 * paying gems for missing seeds, crop growth and its timer, a full granary, watering, and a fruit
 * tree over its whole life. Growth is sped up by moving TimePlant back instead of waiting,
 * followed by a short wait so the game acts on it. Plot reads the DatScript of a soil object,
 * whose Crop holds the planted CropScript.
 */
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class FarmingTests : FarmTest
	{
		static DatScript Plot(string name) { return Game.Obj(name).GetComponent<DatScript>(); }

		[Fact]
		public void TutorialHarvestAddsTwoOfTheCropAndAStar()
		{
			// In the tutorial Soil1 holds a ripe crop; the basket brings in 2 of crop 0, counted
			// in SLK1, plus one star, and the bar reads 1/10.
			new Game().Do("tap Soil1", "drag BoardTH/Basket to Soil1");
			Assert.Equal(2, Kho.ThuHoachs[0]);
			Assert.Equal(2, MC.SLK1);
			Assert.Equal(1, MC.STAR);
			Assert.False(Plot("Soil1").isPlant);
			Assert.Equal("1/10", Game.Text("Bar/Star"));
		}

		[Fact]
		public void TheBasketAtRestHarvestsOnlyThePlotItWasOpenedFor()
		{
			// Tapping the basket instead of dragging it harvests only Soil2, the plot whose board
			// is open, while Soil1 keeps its crop.
			Game.Returning().Do("tap Soil2", "tap BoardTH/Basket");
			Assert.False(Plot("Soil2").isPlant);
			Assert.True(Plot("Soil1").isPlant);
			Assert.Equal(2, Kho.ThuHoachs[0]);
		}

		[Fact]
		public void TutorialPlantingUsesASeedAndGivesTwoOfCropOne()
		{
			// Harvest and replant: the seed uses one crop 0, leaving 1, crop 1 stands at 2, and
			// SLK1 is 1 + 2 = 3; the tutorial then moves the arrow onto the shop button.
			new Game().Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "drag BoardSX/Item1 to Soil1");
			Assert.True(Plot("Soil1").isPlant);
			Assert.Equal(0, Plot("Soil1").Crop.GetComponent<CropScript>().IdCrop);
			Assert.Equal(1, Kho.ThuHoachs[0]);
			Assert.Equal(2, Kho.ThuHoachs[1]);
			Assert.Equal(3, MC.SLK1);
			Assert.True(MainCameraScript.HDShop);
			Assert.Equal(Game.Obj("BtnShop").transform.position, ArrowScript.mArrow.transform.position);
		}

		[Fact]
		public void SeedPagesShowCropsThreeToFiveThenSixToEight()
		{
			// BtnRight pages the seed board: the second page starts at crop 3 in Item1 and the
			// third ends at crop 8 in Item3; BtnLeft brings pos back to 1.
			Game g = Game.Returning().Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "tap BoardSX/BtnRight");
			Assert.Equal("crop 3", Game.Obj("BoardSX/Item1").GetComponent<SpriteRenderer>().sprite.name);
			g.Do("tap BoardSX/BtnRight");
			Assert.Equal("crop 8", Game.Obj("BoardSX/Item3").GetComponent<SpriteRenderer>().sprite.name);
			g.Do("tap BoardSX/BtnLeft");
			Assert.Equal(1, BoardSXScript.mBoardSXScript.pos);
		}

		[Fact]
		public void PlantingWithoutSeedsCostsTwoGemsOrSaysThereAreTooFew()
		{
			// No seed for Item2 is in stock, so SubKC opens and nothing is planted until 2 gems
			// are paid, which plants crop 1.
			Game g = Game.Returning().Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "drag BoardSX/Item2 to Soil1");
			Assert.True(Game.Obj("SubKC").activeInHierarchy);
			Assert.False(Plot("Soil1").isPlant);
			g.Do("tap SubKC/Pay");
			Assert.Equal(18, MC.RUBI);
			Assert.Equal(1, Plot("Soil1").Crop.GetComponent<CropScript>().IdCrop);

			// A second game with the gems cut to 1: payment is refused with a message, RUBI stays
			// 1 and Soil1 stays empty.
			g = Game.Returning().Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "drag BoardSX/Item2 to Soil1");
			MC.RUBI = 1;
			g.Do("tap SubKC/Pay");
			Assert.Equal("You don't have enough Gems", Game.Text("ThongBao"));
			Assert.Equal(1, MC.RUBI);
			Assert.False(Plot("Soil1").isPlant);
		}

		[Fact]
		public void ACropGrowsThroughItsStagesAndTheTimerCountsDown()
		{
			Game g = Game.Returning().Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "drag BoardSX/Item1 to Soil1", "tap Ground", "tap Ground");
			CropScript crop = Plot("Soil1").Crop.GetComponent<CropScript>();
			g.Do("wait 0.1");
			Assert.Equal("crop 0 stage 0", crop.GetComponent<SpriteRenderer>().sprite.name);
			// Moving TimePlant back by half of TimeCrop plus half a second shows stage 2; a
			// further full TimeCrop later the crop is ripe at stage 4.
			crop.TimePlant -= crop.TimeCrop / 2 + 0.5;
			g.Do("tap Soil1");
			Assert.Equal("crop 0 stage 2", crop.GetComponent<SpriteRenderer>().sprite.name);
			Assert.True(Game.Obj("Timer").activeInHierarchy);
			string first = Game.Text("Timer");
			g.Do("wait 1.1");
			// The Timer text is compared as a string, so after 1.1 seconds the countdown must sort
			// before its first reading, such as a lower count of seconds in the same format.
			Assert.True(string.CompareOrdinal(Game.Text("Timer"), first) < 0, first + " then " + Game.Text("Timer"));
			crop.TimePlant -= crop.TimeCrop;
			g.Do("wait 0.1");
			Assert.True(crop.isHarv);
			Assert.Equal("crop 0 stage 4", crop.GetComponent<SpriteRenderer>().sprite.name);
		}

		[Fact]
		public void AHarvestThatWouldOverfillTheGranaryChangesNothing()
		{
			Game g = Game.Returning();
			// SLK1 at 49 plus the 2 a harvest brings would overfill the granary, so the harvest is
			// refused: no crop, SLK1 unchanged, the plot still planted.
			MC.SLK1 = 49;
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1");
			Assert.Equal("Granary is full!", Game.Text("ThongBao"));
			Assert.Equal(0, Kho.ThuHoachs[0]);
			Assert.Equal(49, MC.SLK1);
			Assert.True(Plot("Soil1").isPlant);
		}

		[Fact]
		public void WateringAGrowingCropBringsInItsHarvest()
		{
			Game g = Game.Returning();
			MC.COIN = 5000;
			// 5000 coins buy Water from the machine tab, which sets isWater; a growing crop's
			// board then offers the WaterCan.
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab3", "tap ListMayMoc/Water", "wait 0.5");
			Assert.True(MainCameraScript.isWater);
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1", "tap Soil1", "drag BoardSX/Item1 to Soil1", "tap Ground", "tap Ground", "tap Soil1");
			Assert.True(Game.Obj("BoardTH/WaterCan").activeInHierarchy);
			int star = MC.STAR;
			// Watering brings the harvest in at once: 2 from the first harvest, less 1 for the
			// seed, plus 2 gives 3, with one star more.
			g.Do("drag BoardTH/WaterCan to Soil1");
			Assert.False(Plot("Soil1").isPlant);
			Assert.Equal(3, Kho.ThuHoachs[0]);
			Assert.Equal(star + 1, MC.STAR);
			Assert.False(MainCameraScript.isAddNew);
		}

		[Fact]
		public void ARipeFruitTreeGivesThreeFruitAndFifteenStarsUntilItDies()
		{
			Game g = Game.Returning();
			// The level is set to 15 before buying; the tree is expected to cost 160 coins and to
			// be listed in ListMay.
			MC.LEVEL = 15;
			g.Do("tap BtnShop", "wait 0.5", "tap Shop/Tab4", "tap ListTree/ShopItem[1]", "wait 0.5", "drag Tree0 1 -1");
			Assert.Equal(2000 - 160, MC.COIN);
			CayLauNamScript tree = Game.Obj("Tree0").GetComponent<CayLauNamScript>();
			Assert.Contains(tree.gameObject, ListCayLNScript.ListMay);
			g.Do("wait 0.1", "tap Tree0");
			// A fresh tree's timer reads 15 hours, or up to ten seconds less to allow for time
			// already passed.
			Assert.Matches("^(15:00:00|14:59:5[0-9])$", Game.Text("Timer"));
			// Each pass makes one picking due and taps the tree to collect it; each picking gives
			// 3 fruit and 15 stars, so if numTH were 3 the totals would be 9 fruit and 45 stars.
			for (int i = 0; i < tree.numTH; i++)
			{
				tree.TimePlant -= tree.time;
				g.Do("wait 0.1", "tap Tree0");
			}
			Assert.Equal(3 * tree.numTH, Kho.CayLauNams[0]);
			Assert.Equal(15 * tree.numTH, MC.STAR);
			// One more tap after the last picking finds the tree dead, and its board offers the
			// Tool.
			g.Do("wait 0.1", "tap Tree0");
			Assert.True(tree.isDie);
			Assert.True(Game.Obj("BoardTH/Tool").activeInHierarchy);
			// Saving around the Tool use, with VatPhams[6] set to 1, lets a restart on the same
			// prefs file find no trees left.
			MC.SaveData();
			Kho.VatPhams[6] = 1;
			g.Do("tap BoardTH/Tool", "wait 0.1");
			MC.SaveData();
			g.Restart();
			Assert.Empty(ListCayLNScript.ListMay);
		}

		[Fact]
		public void OnceTheTutorialIsDoneANewStartSkipsIt()
		{
			// A returning player's start must show no tutorial: IsFirst is false and the arrow is
			// hidden.
			Game g = Game.Returning().Do("wait 0.2");
			Assert.False(MainCameraScript.IsFirst);
			Assert.False(ArrowScript.mArrow.gameObject.activeSelf);
		}
	}
}
