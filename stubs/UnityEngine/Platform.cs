// Stand-in for Unity's platform services: Application, PlayerPrefs kept in a file, WWW doing real
// HTTP, the Android bridge (prints each call: the Android side is an ad and share service), and the
// yield instructions of coroutines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android, WP8Player }

	public static class Application
	{
		/// <summary>From the setting UNITY_PLATFORM, a RuntimePlatform name; a desktop player by default.</summary>
		public static RuntimePlatform platform
		{
			get
			{
				RuntimePlatform p;
				return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.WindowsPlayer;
			}
		}

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "persistent")).FullName; }
		}

		/// <summary>Set once Quit has been called; the start then ends.</summary>
		public static bool quitRequested { get; set; }

		public static void LoadLevel(string name) { Debug.Log("LoadLevel: " + name); Engine.RequestScene(name); }
		public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void CaptureScreenshot(string filename) { Debug.Log("CaptureScreenshot: " + filename); }
	}

	/// <summary>Kept in the file named by the setting UNITY_PREFS (PlayerPrefs.json in the working folder by default), written on each change.</summary>
	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		static Store store;
		static string file;

		/// <summary>Switches to another file, read now.</summary>
		public static void UseFile(string path)
		{
			file = path;
			store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
		}

		static Store Data
		{
			get
			{
				if (store == null) UseFile(Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "PlayerPrefs.json");
				return store;
			}
		}

		public static int GetInt(string key) { int v; return Data.ints.TryGetValue(key, out v) ? v : 0; }
		public static string GetString(string key) { string v; return Data.strings.TryGetValue(key, out v) ? v : ""; }
		public static void SetInt(string key, int value) { Data.ints[key] = value; Save(); }
		public static void SetString(string key, string value) { Data.strings[key] = value ?? ""; Save(); }
		static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(store)); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { internal bool done; }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>Real HTTP. The setting UNITY_WWW_BASE replaces the scheme, host and port of every URL; unset, it is
	/// http://127.0.0.1:8091, the game-server stand-in, so no request leaves this machine.</summary>
	public sealed class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool done;
		byte[] bytes;
		string err;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			Task.Run(() => Fetch(Rebase(url), form));
		}

		static string Rebase(string url)
		{
			string b = Environment.GetEnvironmentVariable("UNITY_WWW_BASE");
			if (string.IsNullOrEmpty(b)) b = "http://127.0.0.1:8091";
			int start = url.IndexOf("://", StringComparison.Ordinal);
			if (start < 0) return url;
			int path = url.IndexOf('/', start + 3);
			return b.TrimEnd('/') + (path < 0 ? "/" : url.Substring(path));
		}

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage r = form == null ? await http.GetAsync(url)
					: await http.PostAsync(url, new FormUrlEncodedContent(form.fields));
				bytes = await r.Content.ReadAsByteArrayAsync();
				if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { err = e.Message; }
			done = true;
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? err : null; } }
		public string text { get { return done && bytes != null ? Encoding.UTF8.GetString(bytes) : ""; } }

		/// <summary>The size read from the PNG that arrived; 8x8 for anything else, as Unity gives.</summary>
		public Texture2D texture
		{
			get
			{
				byte[] b = done ? bytes : null;
				int w = 8, h = 8;
				if (b != null && b.Length > 24 && b[0] == 0x89 && b[1] == 'P')
				{
					w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
					h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				}
				return new Texture2D(w, h) { name = "download" };
			}
		}

		public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s); }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
