/*
 * Runs the game against a local HTTP server for its online features: the name prompt and score
 * post at level-up, the high-score board, the more-games scene and the Android plugin calls. The
 * constructor picks a free port and sets UNITY_WWW_BASE before any test body runs. Each test that
 * needs a reachable server starts GameServer.Server on that port itself, and one test first runs
 * with none listening. Dispose stops the server and clears both environment variables, so they do
 * not carry into later tests in the same process.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Farm.Tests
{
	/// <summary>Each test starts the game-server stand-in on a free loopback port and points the game's WWW at it.</summary>
	public sealed class OnlineTests : FarmTest
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own port, known before
		/// any server is created.
		/// </summary>
		readonly int port = FreePort();
		/// <summary>
		/// Stays null in a test that never starts a server, which Dispose allows for.
		/// </summary>
		GameServer.Server server;

		public OnlineTests() { Environment.SetEnvironmentVariable("UNITY_WWW_BASE", "http://127.0.0.1:" + port); }

		public override void Dispose()
		{
			if (server != null) server.Dispose();
			Environment.SetEnvironmentVariable("UNITY_WWW_BASE", null);
			// Set only by the Android test.
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
			base.Dispose();
		}

		static int FreePort()
		{
			// Port 0 makes the OS assign an unused loopback port; the listener is stopped at once
			// so the server can bind that port later.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		[Fact]
		public void ANameGivenAtALevelUpPostsTheScoreAndTheBoardListsIt()
		{
			server = new GameServer.Server(port);
			Game g = Game.Returning();
			MC.STAR = 9;
			g.Do("tap Soil1", "drag BoardTH/Basket to Soil1");
			Assert.True(Game.Obj("GetName").activeInHierarchy);
			g.Do("tap GetName/Ok", "wait 0.3");
			Assert.False(MainCameraScript.isSave);
			MC.STAR = 30;
			g.Do("tap Soil2", "drag BoardTH/Basket to Soil2", "type GetName/Name  ann  lee", "tap GetName/Ok");
			// Waits on the stored name rather than a fixed time, since the post goes over the
			// network.
			g.Until(() => PlayerPrefs.GetString("Name") != "");
			Assert.True(MainCameraScript.isSave);
			Assert.Equal("Ann+lee", PlayerPrefs.GetString("Name"));
			g.Do("tap BtnHigh").Until(() => Game.Maybe("HighScore/Grid/ScoreRow") != null);
			Assert.Equal("1. Ann lee", Game.Text("HighScore/Grid/ScoreRow/Ten"));
			Assert.Equal("3", Game.Text("HighScore/Grid/ScoreRow/Diem"));
			g.Do("tap HighScore/Back", "wait 0.5");
			Assert.Null(Game.Maybe("HighScore"));
		}

		[Fact]
		public void TheHighScoreBoardSaysWhenTheServerIsDownOrTheListIsEmpty()
		{
			Game g = Game.Returning().Until(() => Game.Text("HighScore/Message") != "Loading...");
			Assert.Equal("Error. Check connect internet", Game.Text("HighScore/Message"));
			server = new GameServer.Server(port);
			g = Game.Returning().Until(() => Game.Text("HighScore/Message") != "Loading...");
			Assert.Equal("Error load data, please try again", Game.Text("HighScore/Message"));
		}

		[Fact]
		public void TheMoreGamesSceneFillsItsListFromTheFeedAndOpensAGame()
		{
			server = new GameServer.Server(port);
			Game g = Game.Returning().Do("key Escape").Until(() => Game.Maybe("Game4") != null && Game.Obj("Game4").GetComponent<BoxCollider2D>() != null);
			Assert.True(QuitButtonScript.isQuit);
			Assert.Contains("LoadLevel: Moregame", g.Log);
			GameInfor first = Game.Obj("Game1").GetComponent<GameInfor>();
			Assert.Equal("Harvest Valley", first.NameGame);
			Assert.NotNull(first.GetComponent<BoxCollider2D>());
			g.Do("tap Game1");
			Assert.Contains("OpenURL: http://www.windowsphone.com/s?appid=7a1e44c0-0001", g.Log);
			g.Do("key Escape");
			Assert.True(g.Player.Done);
		}

		[Fact]
		public void BackFromTheMoreGamesSceneTheFarmLoadsAndSavesAsBefore()
		{
			server = new GameServer.Server(port);
			Game g = Game.Returning().Do("key Escape", "wait 0.2");
			g = g.Restart().Do("tap ButtonMore", "wait 0.3");
			Assert.Contains("LoadLevel: MoreGameScene", g.Log);
			Assert.False(QuitButtonScript.isQuit);
			g.Do("tap Back", "wait 0.3");
			Assert.NotNull(Game.Maybe("Kho1"));
			Assert.Equal(6, ListSoilScript.ListMay.Count);
			g.Do("tap BtnSetting", "tap Settings/Quit");
			Assert.Empty(g.Exceptions);
			Assert.Equal(6, PlayerPrefs.GetString("ListSoil").Split('@').Length);
		}

		[Fact]
		public void OnAndroidShareRateAndAdClicksGoThroughThePlugin()
		{
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
			Game g = Game.Returning().Do("tap ButtonShare", "tap ButtonRate");
			Assert.Empty(g.Exceptions);
			Assert.Contains("Android: com.alrinex.androidunity.MainActivity.ShowBannerAds()", g.Log);
			Assert.Contains("Android: com.alrinex.androidunity.MainActivity.ShareText()", g.Log);
			Assert.Contains("Android: com.alrinex.androidunity.MainActivity.RateApp()", g.Log);
			for (int i = 0; i < 6; i++) g.Do("send AlrinexPlugin AdsClick");
			// Six ad clicks pay only five times, 5 gems each, on top of the starting 20: 20 + 25 =
			// 45, and NUMCLICK stops at 5.
			Assert.Equal(20 + 5 * 5, MC.RUBI);
			Assert.Equal(5, MC.NUMCLICK);
		}
	}
}
