/*
 * Runs the Examples scene instead of the farm: one test fills the 8x8 BoardScript items by hand
 * and presses Space twice, the other checks what EquipItems logged on the Hero and that the
 * component removed itself.
 */
using System.Collections.Generic;
using FarmStart;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	public class ExampleTests : FarmTest
	{
		[Fact]
		public void SpaceMarksAndHidesRunsOfThreeOrMoreThenShowsThemAgain()
		{
			Game g = new Game(Scenes.Examples);
			List<Item> items = Game.Obj("Board").GetComponent<BoardScript>().Items;
			for (int i = 0; i < 8; i++)
				for (int j = 0; j < 8; j++) items[i * 8 + j].Type = (i * 3 + j) % 5;
			// Indexes are i * 8 + j: a row run of three in row 2, columns 3 to 5, and a column run
			// of four in column 7, rows 4 to 7; types 9 and 8 appear nowhere else on the board.
			int[] run = { 2 * 8 + 3, 2 * 8 + 4, 2 * 8 + 5, 4 * 8 + 7, 5 * 8 + 7, 6 * 8 + 7, 7 * 8 + 7 };
			for (int k = 0; k < 3; k++) items[run[k]].Type = 9;
			for (int k = 3; k < 7; k++) items[run[k]].Type = 8;
			g.Do("key Space");
			for (int n = 0; n < 64; n++)
			{
				bool inRun = System.Array.IndexOf(run, n) >= 0;
				Assert.Equal(inRun, items[n].IsMatched);
				Assert.Equal(!inRun, items[n].ItemChild.activeSelf);
			}
			g.Do("key Space");
			Assert.All(items, it => Assert.True(it.ItemChild.activeSelf));
		}

		[Fact]
		public void EquipItemsEquipsKnownIdsWarnsOfUnknownOnesAndRemovesItself()
		{
			Game g = new Game(Scenes.Examples);
			GameObject hero = Game.Obj("Hero");
			Assert.Contains(g.Log, l => l.StartsWith("Equipped ") && l.Contains(" Sword (level "));
			Assert.Contains(g.Log, l => l.StartsWith("Equipped ") && l.Contains(" Helmet (level "));
			Assert.Contains("Warning: Can't resolve the item ID of 9", g.Log);
			Assert.Null(hero.GetComponent<EquipItems>());
		}
	}
}
