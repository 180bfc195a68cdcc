/*
 * Exercises the world around the plots: clearing obstacles, the chest, the wheel, level-ups, the
 * sound setting, camera panning and zoom, and closing boards. Wealth adds coins, stars, gems and
 * every VatPhams count, so a reward of any of these kinds shows as a rise.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class WorldTests : FarmTest
	{

		[Fact]
		public void AnObstacleClearedWithATool()
		{
			// Clearing the small rock with its tool leaves VatPhams[4] at 2 and gives 4 stars.
			Game g = Game.Returning().Do("tap DaNho", "tap BoardTH/Tool", "wait 0.1");
			Assert.Equal(2, Kho.VatPhams[4]);
			Assert.Equal(4, MC.STAR);
			Assert.Null(Game.Maybe("DaNho"));
		}

		[Fact]
		public void AnObstacleWithoutItsToolAsksThreeGems()
		{
			// Without the tool, the big rock asks 3 gems. Paying takes RUBI from 20 to 17 and
			// gives 8 stars.
			Game g = Game.Returning().Do("tap DaTo", "tap BoardTH/Tool");
			Assert.NotNull(Game.Maybe("DaTo"));
			Assert.Equal("3", Game.Text("SubKC/Pay"));
			g.Do("tap SubKC/Pay", "wait 0.1");
			Assert.Equal(17, MC.RUBI);
			Assert.Equal(8, MC.STAR);
			Assert.Null(Game.Maybe("DaTo"));
		}

		[Fact]
		public void ABigTreeIsSawnDownThroughItsAnimationsAndGivesWood()
		{
			Game g = Game.Returning().Do("tap CayTo", "tap BoardTH/Tool");
			// The tool is taken at once, but the tree stays until its animations finish, after
			// about 2.5 seconds.
			Assert.Equal(1, Kho.VatPhams[8]);
			Assert.NotNull(Game.Maybe("CayTo"));
			g.Do("wait 2.5");
			Assert.Null(Game.Maybe("CayTo"));
		}

		[Fact]
		public void TheChestGivesThreeTimesADayThenOffersAPaidOpening()
		{
			Game g = Game.Returning();
			int total = Wealth();
			g.Do("tap Ruong");
			Assert.Equal(1, MC.NUMRUONG);
			Assert.True(Wealth() > total);

			g = Game.Returning();
			// After three openings, a tap shows the paid offer instead of opening. The bound total
			// - 3 leaves room for what the paid opening costs.
			MC.NUMRUONG = 3;
			g.Do("tap Ruong");
			Assert.Equal(3, MC.NUMRUONG);
			Assert.True(Game.Obj("RuongRB").activeInHierarchy);
			total = Wealth();
			g.Do("tap RuongRB/Open", "wait 0.5");
			Assert.Equal(4, MC.NUMRUONG);
			Assert.True(Wealth() > total - 3);
			Assert.Null(Game.Maybe("RuongRB"));
		}

		static int Wealth()
		{
			int w = MC.COIN + MC.STAR + MC.RUBI;
			foreach (int n in Kho.VatPhams) w += n;
			return w;
		}

		[Fact]
		public void AWheelSpinPaysTheSectorItStopsOn()
		{
			Game g = Game.Returning().Do("tap BtnWheel", "wait 0.2", "tap Wheel/BtnStop");
			Assert.Equal(1, MC.NUMWHEEL);
			Assert.Equal(1, PlayerPrefs.GetInt("NumWheel"));
			WheelScript wheel = Game.Obj("Wheel/Disc").GetComponent<WheelScript>();
			// goc is private, so it is set through reflection. Setting it to 0 with the disc at
			// 200 degrees lands the wheel on the gem sector, which pays 5.
			FieldInfo goc = typeof(WheelScript).GetField("goc", BindingFlags.NonPublic | BindingFlags.Instance);
			goc.SetValue(wheel, 0);
			wheel.transform.eulerAngles = new Vector3(0, 0, 200);
			int rubi = MC.RUBI;
			g.Do("wait 0.1");
			Assert.Equal(rubi + 5, MC.RUBI);
			Assert.True(Game.Obj("Wheel/Prize").activeInHierarchy);
			Assert.Equal("gem", Game.Obj("Wheel/Prize/PrizeImage").GetComponent<UI2DSprite>().sprite2D.name);
			// A paid spin is charged once, however often the button is pressed while it turns, and not without the gems.
			g.Do("tap Wheel/BtnPrize", "tap Wheel/BtnKC", "wait 0.1", "tap Wheel/BtnKC");
			Assert.Equal(rubi + 5 - 3, MC.RUBI);
			g.Do("tap Wheel/BtnStop");
			goc.SetValue(wheel, 0);
			g.Do("wait 0.1", "tap Wheel/BtnPrize");
			// With 3 gems the paid spin is refused, so RUBI is unchanged and goc stays 0.
			MC.RUBI = 3;
			g.Do("tap Wheel/BtnKC");
			Assert.Equal(3, MC.RUBI);
			Assert.Equal(0, goc.GetValue(wheel));
		}

		[Fact]
		public void ALevelUpTakesTheStarsAndGivesTheLevelReward()
		{
			Game g = Game.Returning();
			// Level 1 needs 10 stars, so 12 gives level 2 with 2 stars left over, 85 coins (2000
			// to 2085) and 4 of ThuHoachs[1]. The bar then shows the level-2 target of 25.
			MC.STAR = 12;
			barScript.mBar.updateValue();
			Assert.Equal(2, MC.LEVEL);
			Assert.Equal(2, MC.STAR);
			Assert.Equal(2085, MC.COIN);
			Assert.Equal(4, Kho.ThuHoachs[1]);
			Assert.Equal("LEVEL UP", Game.Text("LevelUp"));
			Assert.Equal("2/25", Game.Text("Bar/Star"));
		}

		[Fact]
		public void LevelFortyFiveIsPassedForAHundredGems()
		{
			Game g = Game.Returning();
			MC.LEVEL = 45;
			// Exactly the level-45 target takes the farm to level 46 with 100 gems (20 to 120).
			// The next target shows as LEVELSTAR[45] + 5000.
			MC.STAR = MainCameraScript.LEVELSTAR[45];
			barScript.mBar.updateValue();
			Assert.Equal(46, MC.LEVEL);
			Assert.Equal(0, MC.STAR);
			Assert.Equal(120, MC.RUBI);
			Assert.Equal("0/" + (MainCameraScript.LEVELSTAR[45] + 5000), Game.Text("Bar/Star"));
			Assert.Empty(g.Exceptions);
		}

		[Fact]
		public void SoundTurnedOffStaysOffAfterARestart()
		{
			Game g = Game.Returning().Do("tap BtnSetting", "tap Settings/Sound");
			Assert.False(FarmAudios.OnSound);
			Assert.Contains("Sound: stop farm music", g.Log);
			// The setting is saved, so after the restart both sound and music start off and the
			// farm music is not played.
			g = g.Restart().Do("tap BtnSetting");
			Assert.False(FarmAudios.OnSound);
			Assert.False(FarmAudios.OnMusic);
			Assert.DoesNotContain("Sound: play farm music (loop)", g.Log);
			Assert.Equal("sound off", Game.Obj("Settings/Sound").GetComponent<UI2DSprite>().sprite2D.name);
		}

		[Fact]
		public void DraggingTheGroundPansWithinTheBoundsAndAPinchZooms()
		{
			Game g = Game.Returning().Do("drag Ground 30 0");
			Transform cam = Game.Obj("Main Camera").transform;
			Assert.True(cam.position.x < 0);
			for (int i = 0; i < 5; i++) g.Do("drag Ground 300 0");
			// Panning stops at -1.68 * (15.5 - 5) = -17.64, give or take 0.5.
			Assert.InRange(cam.position.x, -1.68f * (15.5f - 5f) - 0.5f, -1.68f * (15.5f - 5f) + 0.5f);
			g.Do("pinch 40");
			// A pinch of 40 zooms to size 4. A pinch of 400 stops at the smallest size, 2.
			Assert.Equal(4f, Camera.main.orthographicSize, 3);
			g.Do("pinch 400");
			Assert.Equal(2f, Camera.main.orthographicSize, 3);
		}

		[Fact]
		public void ASecondTapOnEmptyGroundClosesTheOpenBoard()
		{
			// The first tap on Ground leaves BoardTH open; only the second tap closes it.
			Game g = Game.Returning().Do("tap Soil1", "tap Ground");
			Assert.NotNull(Game.Maybe("BoardTH"));
			g.Do("tap Ground");
			Assert.Null(Game.Maybe("BoardTH"));
		}
	}
}
