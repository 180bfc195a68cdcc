// The player's commands: tap, drag, key, wait, show, type, send, quit. Each acts as a finger or key
// would on the engine stand-in, on the active object a name or path "A/B/C" names.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace FarmStart
{
	public class Player
	{
		public const float FrameSeconds = 1f / 30f;
		const int DragSteps = 10;
		public bool Done { get { return quit || Application.quitRequested; } }
		bool quit;

		/// <summary>One frame.</summary>
		public void Frame() { Engine.Step(); }

		/// <summary>Runs frames for the given real seconds at the steady rate.</summary>
		public void Wait(double seconds)
		{
			Stopwatch sw = Stopwatch.StartNew();
			do { Frame(); System.Threading.Thread.Sleep((int)(FrameSeconds * 1000)); }
			while (sw.Elapsed.TotalSeconds < seconds && !Done);
		}

		/// <summary>Plays one typed command.</summary>
		public void Run(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			switch (w[0])
			{
				case "tap": Need(w, 2, () => Tap(Find(w[1]))); break;
				case "drag":
					Need(w, 3, () =>
					{
						GameObject go = Find(w[1]);
						if (go == null) return;
						if (w[2] == "to") { GameObject to = Find(w[3]); if (to != null) Drag(go, to.transform.position); }
						else Drag(go, new Vector3(Num(w[2]), Num(w[3]), 0));
					});
					break;
				case "key": Need(w, 2, () => { Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Frame(); }); break;
				case "wait": Need(w, 2, () => Wait(Num(w[1]))); break;
				case "pinch": Need(w, 2, () => Pinch(Num(w[1]))); break;
				case "show":
					GameObject under = w.Length > 1 ? Find(w[1]) : null;
					if (w.Length == 1 || under != null) Console.Write(Show(under));
					break;
				case "type":
					Need(w, 2, () =>
					{
						GameObject go = Find(w[1]);
						if (go != null) go.GetComponent<UILabel>().text = string.Join(" ", w, 2, w.Length - 2);
					});
					break;
				case "send": Need(w, 3, () => { GameObject go = Find(w[1]); if (go != null) { Engine.SendMessage(go, w[2]); Frame(); } }); break;
				case "quit": quit = true; break;
				default: Console.WriteLine("Commands: tap NAME | drag NAME X Y | drag NAME to NAME2 | key KEY | wait S | show [NAME] | pinch D | type NAME TEXT | send NAME METHOD | quit"); break;
			}
		}

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static void Need(string[] w, int n, Action act)
		{
			if (w.Length < n || (w[0] == "drag" && w[2] == "to" && w.Length < 4)) Console.WriteLine("Not enough words: " + string.Join(" ", w));
			else act();
		}

		static Vector3 Screen(Vector3 world)
		{
			Camera cam = Camera.main;
			return cam == null ? Vector3.zero : cam.WorldToScreenPoint(world);
		}

		/// <summary>Press and release on the object: the mouse messages, NGUI's OnClick and a uGUI Button's onClick.</summary>
		public void Tap(GameObject go)
		{
			if (go == null) return;
			Input.mousePosition = Screen(go.transform.position);
			Engine.QueueInput(go, "OnMouseDown");
			Frame();
			if (!go) return;
			Engine.QueueInput(go, "OnMouseUp");
			Engine.QueueInput(go, "OnClick");
			UnityEngine.UI.Button b = go.GetComponent<UnityEngine.UI.Button>();
			if (b != null) b.onClick.Invoke();
			Frame();
		}

		/// <summary>Press on the object, move the finger to the world point over a few frames, hold, release.</summary>
		public void Drag(GameObject go, Vector3 to)
		{
			Vector3 from = Screen(go.transform.position), end = Screen(to);
			end.z = from.z;
			Input.mousePosition = from;
			Engine.QueueInput(go, "OnMouseDown");
			Frame();
			for (int i = 1; i <= DragSteps + 2; i++)
			{
				Vector3 before = Input.mousePosition;
				Input.mousePosition = Vector3.Lerp(from, end, (float)i / DragSteps);
				Engine.QueueInput(go, "OnMouseDrag");
				Engine.QueueInput(go, "OnDrag", (Vector2)(Input.mousePosition - before));
				Frame();
			}
			Engine.QueueInput(go, "OnMouseUp");
			Frame();
		}

		/// <summary>Two fingers touch down moving apart by d screen pixels (together for a negative d), then lift.</summary>
		public void Pinch(float d)
		{
			Vector2 mid = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
			Vector2 half = new Vector2(100 + Math.Max(d, 0) / 2f, 0), step = new Vector2(d / 2f, 0);
			Input.SetTouches(
				new Touch { position = mid - half + step, phase = TouchPhase.Began },
				new Touch { position = mid + half - step, phase = TouchPhase.Began });
			Frame();
			Input.SetTouches(
				new Touch { position = mid - half, deltaPosition = -step, phase = TouchPhase.Moved },
				new Touch { position = mid + half, deltaPosition = step, phase = TouchPhase.Moved });
			Frame();
			Input.SetTouches(
				new Touch { position = mid - half, phase = TouchPhase.Ended },
				new Touch { position = mid + half, phase = TouchPhase.Ended });
			Frame();
			Input.SetTouches();
		}

		/// <summary>The newest active object with this name or path "A/B/C" (each name below the one before, not
		/// necessarily right below); a copy's "(Clone)" may be left out,
		/// and "NAME[N]" is the Nth of that name, counted from 1 in the order they were made.</summary>
		public static GameObject Find(string path)
		{
			int nth = 0, open = path.LastIndexOf('[');
			if (open > 0 && path.EndsWith("]") && int.TryParse(path.Substring(open + 1, path.Length - open - 2), out nth)) path = path.Substring(0, open);
			string[] parts = path.Split('/');
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.All)
			{
				if (!go.activeInHierarchy || !Named(go, parts[parts.Length - 1])) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (t = t.parent; i >= 0 && t != null; t = t.parent)
					if (Named(t.gameObject, parts[i])) i--;
				if (i < 0) found.Add(go);
			}
			GameObject pick = nth > 0 ? (nth <= found.Count ? found[nth - 1] : null) : (found.Count > 0 ? found[found.Count - 1] : null);
			if (pick == null) Console.WriteLine("No active object named " + path + (nth > 0 ? "[" + nth + "]" : ""));
			return pick;
		}


		static bool Named(GameObject go, string name) { return go.name == name || go.name == name + "(Clone)"; }

		/// <summary>The screen as text: the active objects under root (or all), indented, with what each shows.</summary>
		public static string Show(GameObject root)
		{
			StringBuilder sb = new StringBuilder();
			if (root != null) Show(root.transform, 0, sb);
			else
				foreach (GameObject go in Engine.All)
					if (go.transform.parent == null && go.activeInHierarchy) Show(go.transform, 0, sb);
			return sb.ToString();
		}

		static void Show(Transform t, int depth, StringBuilder sb)
		{
			if (!t.gameObject.activeSelf) return;
			List<string> what = new List<string>();
			UILabel label = t.GetComponent<UILabel>();
			if (label != null && label.text != "") what.Add("\"" + label.text + "\"");
			TextMesh mesh = t.GetComponent<TextMesh>();
			if (mesh != null && mesh.text != "") what.Add("\"" + mesh.text + "\"");
			SpriteRenderer sr = t.GetComponent<SpriteRenderer>();
			if (sr != null && sr.sprite != null) what.Add("[" + sr.sprite.name + "]");
			UI2DSprite ui = t.GetComponent<UI2DSprite>();
			if (ui != null && ui.sprite2D != null) what.Add("[" + ui.sprite2D.name + "]");
			sb.Append(' ', depth * 2).Append(t.name);
			if (what.Count > 0) sb.Append("  ").Append(string.Join(" ", what));
			sb.Append('\n');
			foreach (Transform c in t) Show(c, depth + 1, sb);
		}
	}
}
