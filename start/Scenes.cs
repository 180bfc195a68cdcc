// The scenes the start can load, by the names the game uses, and the designer values a scene holds
// that the code does not.
namespace FarmStart
{
	public static class Scenes
	{
		public const string Farm = "Farm";
		public const string Examples = "Examples";

		public static bool Load(string name)
		{
			switch (name)
			{
				case Farm: FarmScene.Build(); return true;
				case "Moregame":
				case "MoreGameScene": MoreGamesScene.Build(); return true;
				case Examples: ExamplesScene.Build(); return true;
				default: return false;
			}
		}
	}

	/// <summary>Values a designer sets in the scene and prefabs. The game states no crop times, so these are short;
	/// trees grow in the hours their shop tiles show (ImageItemShopScript.TimeTreeStr).</summary>
	static class Designer
	{
		public static readonly double[] CropSeconds = { 20, 30, 40, 50, 60, 80, 100, 120, 150 };
		public static readonly int[] TreeSeconds = { 15 * 3600, 21 * 3600, 36 * 3600, 48 * 3600, 72 * 3600 };
		public const int TreeHarvests = 3;
		public static readonly int[] PenCapacity = { 3, 3, 3, 5, 5, 5 };
		public const int StartingChickens = 2;
		public const float PanelSeconds = 0.3f;
		public const float NoticeSeconds = 1.5f;
		public const float TruckSeconds = 1f;
		public const float ToolSeconds = 1f;
		public const float PopupSeconds = 1f;
	}
}
