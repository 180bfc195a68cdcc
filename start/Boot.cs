// What a fresh start of the player does: a clean engine, the game's statics as a new process has them,
// the PlayerPrefs file, then the first scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace FarmStart
{
	public static class Boot
	{
		/// <summary>Starts the game as a new process would, on the PlayerPrefs file given (or the setting's).</summary>
		public static Player NewGame(string scene = Scenes.Farm, string prefsFile = null)
		{
			Engine.Reset();
			ResetStatics();
			PlayerPrefs.UseFile(prefsFile ?? Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "PlayerPrefs.json");
			Engine.SceneLoader = Scenes.Load;
			Player player = new Player();
			if (!Engine.LoadScene(scene)) Console.WriteLine("No scene named " + scene);
			player.Frame();
			return player;
		}

		/// <summary>The game's statics as a new process starts with them, taken before anything runs.</summary>
		static readonly List<(FieldInfo, object)> initial = Snapshot();

		static List<(FieldInfo, object)> Snapshot()
		{
			List<(FieldInfo, object)> list = new List<(FieldInfo, object)>();
			foreach (Type t in typeof(MainCameraScript).Assembly.GetTypes())
			{
				if (t.IsGenericTypeDefinition) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) list.Add((f, Copy(f.GetValue(null))));
			}
			return list;
		}

		static object Copy(object v)
		{
			Array a = v as Array;
			if (a != null) return a.Clone();
			IList l = v as IList;
			if (l == null) return v;
			IList n = (IList)Activator.CreateInstance(v.GetType());
			foreach (object e in l) n.Add(e);
			return n;
		}

		/// <summary>Every static of the game's scripts back to what a new process starts with.</summary>
		static void ResetStatics()
		{
			foreach ((FieldInfo f, object v) in initial) f.SetValue(null, Copy(v));
		}
	}
}
