// Test helper: starts the game through the start's own boot and scene builder, on a PlayerPrefs file
// of the test's own, and plays typed commands; the log of the run is kept for checks.
using System;
using System.Collections.Generic;
using System.IO;
using FarmStart;
using UnityEngine;

namespace Farm.Tests
{
	sealed class Game
	{
		public readonly string Prefs;
		/// <summary>The PlayerPrefs files the tests made; each test deletes its own.</summary>
		internal static readonly List<string> Made = new List<string>();
		public readonly List<string> Log = new List<string>();
		public Player Player;

		public Game(string scene = Scenes.Farm, string prefs = null)
		{
			Prefs = prefs ?? NewPrefs();
			Debug.Output = Log.Add;
			Player = Boot.NewGame(scene, Prefs);
		}

		/// <summary>A returning player: the tutorial was finished before.</summary>
		public static Game Returning()
		{
			string prefs = NewPrefs();
			PlayerPrefs.UseFile(prefs);
			PlayerPrefs.SetInt("First", 1);
			return new Game(Scenes.Farm, prefs);
		}

		static string NewPrefs()
		{
			string prefs = Path.Combine(Path.GetTempPath(), "farm-test-" + Guid.NewGuid().ToString("N") + ".json");
			Made.Add(prefs);
			return prefs;
		}

		/// <summary>A new start of the program on the same PlayerPrefs file.</summary>
		public Game Restart(string scene = Scenes.Farm) { return new Game(scene, Prefs); }

		public Game Do(params string[] lines)
		{
			foreach (string l in lines) Player.Run(l);
			return this;
		}

		/// <summary>Plays on until the condition holds, for at most the seconds given.</summary>
		public Game Until(Func<bool> done, double seconds = 5)
		{
			System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
			while (!done() && sw.Elapsed.TotalSeconds < seconds) Player.Wait(0.1);
			return this;
		}

		public static string Text(string path) { return Player.Find(path).GetComponent<UILabel>().text; }
		public static GameObject Obj(string path) { return Player.Find(path); }

		/// <summary>The object, or null without a word.</summary>
		public static GameObject Maybe(string path)
		{
			TextWriter was = Console.Out;
			Console.SetOut(TextWriter.Null);
			try { return Player.Find(path); } finally { Console.SetOut(was); }
		}

		public IEnumerable<string> Exceptions { get { return Log.FindAll(l => l.StartsWith("Exception")); } }
	}

	/// <summary>The game's warehouse and main values, as the tests read them.</summary>
	public abstract class FarmTest : IDisposable
	{
		protected static KhoScript Kho { get { return KhoScript.mKho; } }
		protected static MainCameraScript MC { get { return MainCameraScript.Instance; } }

		public virtual void Dispose()
		{
			foreach (string f in Game.Made) File.Delete(f);
			Game.Made.Clear();
		}
	}
}
