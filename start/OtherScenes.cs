// The more-games scene ("Moregame" and "MoreGameScene") and the scene for the prototypes and
// examples that no farm object uses.
using System.Collections.Generic;
using UnityEngine;
using static FarmStart.Make;

namespace FarmStart
{
	static class MoreGamesScene
	{
		public static void Build()
		{
			GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>().orthographicSize = 5f;
			List<GameInfor> games = new List<GameInfor>();
			for (int i = 0; i < 5; i++)
			{
				GameObject g = Spr("Game" + (i + 1), null, -6 + 3 * i, 0, null);
				games.Add(g.AddComponent<GameInfor>());
			}
			Obj("MoreGames").AddComponent<MoreGameLoad>().Games = games;
			Spr("Back", null, -7.5f, 4.3f, "back").AddComponent<QuitButtonScript>().SceneCallBack = Scenes.Farm;
		}
	}

	static class ExamplesScene
	{
		public static void Build()
		{
			GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>().orthographicSize = 5f;
		}
	}
}
