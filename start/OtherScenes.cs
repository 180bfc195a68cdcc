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
			// The MainCamera tag lets Camera.main find this camera, which Player uses to turn
			// world positions into screen points.
			GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
			cam.transform.position = new Vector3(0, 0, -10);
			cam.AddComponent<Camera>().orthographicSize = 5f;
			List<GameInfor> games = new List<GameInfor>();
			for (int i = 0; i < 5; i++)
			{
				// Five tiles named Game1 to Game5 sit at x = -6, -3, 0, 3 and 6, with no sprite.
				GameObject g = Spr("Game" + (i + 1), null, -6 + 3 * i, 0, null);
				games.Add(g.AddComponent<GameInfor>());
			}
			// MoreGameLoad receives the tiles' GameInfor components in left-to-right order.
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
			Transform prefabs = Obj("Prefabs").transform;
			// The inactive parent keeps these templates out of Player.Find and Show, which skip
			// objects that are not active in the hierarchy, while they can still be copied.
			prefabs.gameObject.SetActive(false);

			// The match-three prototype: an 8x8 board of cells, each holding one gem.
			GameObject cell = Obj("Cell", prefabs);
			cell.AddComponent<Item>();
			List<GameObject> gems = new List<GameObject>();
			foreach (string c in new[] { "red", "green", "blue", "yellow", "purple", "white" }) gems.Add(Spr(c + " gem", prefabs, 0, 0, c + " gem"));
			Obj("Board", null, -4, 0).With<BoardScript>(b => { b.Items = new List<Item>(); b.Sprites = gems; b.Temp = cell; });

			// The NGUI inventory example: a database, a hero who equips by ID, and a button for a random item.
			GameObject db = Obj("ItemDatabase");
			db.With<InvDatabase>(d =>
			{
				string[] names = { "Sword", "Shield", "Helmet", "Boots" }, slots = { "hand", "arm", "head", "feet" };
				// Items get IDs 0 to 3, with level ranges of 1-10 (Sword), 6-15 (Shield), 11-20
				// (Helmet) and 16-25 (Boots).
				for (int i = 0; i < names.Length; i++) d.items.Add(new InvBaseItem { id = i, name = names[i], slot = slots[i], minItemLevel = 1 + 5 * i, maxItemLevel = 10 + 5 * i });
			});
			GameObject hero = Spr("Hero", null, 4, 2, "hero");
			InvEquipment equipment = hero.AddComponent<InvEquipment>();
			// ID 9 matches no item in this database, so InvDatabase.FindByID gives null for it.
			hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 9 };
			Ui("EquipRandom", null, 4, 0.5f, "random item").AddComponent<EquipRandomItem>().equipment = equipment;

			GameObject view = Obj("View", null, 6, -2);
			// The view's image field points at its own SpriteRenderer, which starts with no
			// sprite.
			view.AddComponent<ViewImage>().render = view.AddComponent<SpriteRenderer>();
			Spr("Tween", null, 0, 0, "tweened").AddComponent<THScript>();
			Spr("Strip", null, 0, -4, "strip").AddComponent<ListItemScript>();
			Spr("ScaleButton", null, 6, 4, "button").AddComponent<ScaleScript>();
			GameObject rabbit = Spr("Rabbit", null, 2, -3, "rabbit");
			// The first event has a null parameter, so it sends RabbitNext 2 s after the animator
			// wakes. The thoState events send RabbitPre 2 s after thoState becomes 1, and
			// RabbitNext 2 s after it becomes 0. The values are boxed ints, so only SetInteger can
			// match them, not SetBool.
			Anim(rabbit, null, null, 2f, "RabbitNext", "thoState", 1, 2f, "RabbitPre", "thoState", 0, 2f, "RabbitNext");
			rabbit.AddComponent<RabbitScript>();
		}
	}
}
