/*
 * Checks a brand-new game: after half a second, the bar shows 2000 coins, 20 gems, level 1 and
 * 0/10 stars, and the tutorial arrow is showing.
 */
using Xunit;

namespace Farm.Tests
{
	public class StartTests : FarmTest
	{
		[Fact]
		public void ANewGameLoadsWithTheStartingBarAndTheTutorialOn()
		{
			Game g = new Game().Do("wait 0.5");
			Assert.Empty(g.Exceptions);
			Assert.Equal("2000", Game.Text("Bar/Coin"));
			Assert.Equal("20", Game.Text("Bar/Rubi"));
			Assert.Equal("1", Game.Text("Bar/Level"));
			Assert.Equal("0/10", Game.Text("Bar/Star"));
			Assert.True(MainCameraScript.IsFirst);
			Assert.True(Game.Obj("Arrow").activeInHierarchy);
		}
	}
}
