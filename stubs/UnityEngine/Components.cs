// Stand-in for Unity's built-in components: Camera, renderers and sprites (blank placeholders with a
// name), TextMesh, Animator (parameters, and the events a scene attaches in place of animation clips),
// 2D box colliders with their triggers, and audio.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float aspectSet = -1f;

		public float aspect { get { return aspectSet > 0f ? aspectSet : (float)Screen.width / Screen.height; } set { aspectSet = value; } }

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && !go.destroyed)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null) return c;
					}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
				((w.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, w.z - c.z);
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>Blank placeholder art with a name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite(texture == null ? "sprite" : texture.name);
		}
	}

	public class Texture : Object
	{
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { w = width; h = height; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly Dictionary<string, int> changes = new Dictionary<string, int>();
		List<(string param, object value, float delay, Action<GameObject> act)> events = new List<(string, object, float, Action<GameObject>)>();

		public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && v is bool && (bool)v; }
		public int GetInteger(string name) { object v; return values.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetBool(string name, bool value) { Set(name, value); }
		public void SetInteger(string name, int value) { Set(name, value); }

		/// <summary>In place of an animation clip: when the parameter becomes value (param null: when the
		/// animator wakes), send message to this object after delay seconds.</summary>
		public void AddEvent(string param, object value, float delay, string message)
		{
			AddEvent(param, value, delay, go => Engine.SendMessage(go, message));
		}

		/// <summary>The same, for what a clip itself does to its object (a move, say) rather than an event it sends.
		/// Copies of the object get the events too, as they get the clips.</summary>
		public void AddEvent(string param, object value, float delay, Action<GameObject> act)
		{
			events.Add((param, value, delay, act));
		}

		void Awake() { Fire(null, null); }

		void Set(string name, object value)
		{
			object old;
			bool changed = !values.TryGetValue(name, out old) || !old.Equals(value);
			values[name] = value;
			if (changed) { changes[name] = Changes(name) + 1; Fire(name, value); }
		}

		int Changes(string name) { int n; changes.TryGetValue(name ?? "", out n); return n; }

		/// <summary>An event a parameter value started is dropped once that parameter changes again: the state was left.</summary>
		void Fire(string name, object value)
		{
			int n = Changes(name);
			foreach (var e in events)
				if (e.param == name && Equals(e.value, value))
				{
					Action<GameObject> act = e.act;
					Engine.After(this, e.delay, () => { if (gameObject.activeInHierarchy && Changes(name) == n) act(gameObject); });
				}
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 offset;

		internal bool Overlaps(BoxCollider2D o)
		{
			Vector3 a = transform.TransformPoint(offset), b = o.transform.TransformPoint(o.offset);
			Vector3 sa = transform.lossyScale, sb = o.transform.lossyScale;
			return Math.Abs(a.x - b.x) * 2f < Math.Abs(size.x * sa.x) + Math.Abs(o.size.x * sb.x)
				&& Math.Abs(a.y - b.y) * 2f < Math.Abs(size.y * sa.y) + Math.Abs(o.size.y * sb.y);
		}
	}

	/// <summary>Each frame: overlapping colliders send OnTriggerStay2D to both sides, and OnTriggerExit2D once they part.
	/// A collider and one on its own parent or child move as one body and do not touch.</summary>
	public static class Physics2D
	{
		internal static void Step()
		{
			List<BoxCollider2D> cols = new List<BoxCollider2D>(Engine.Colliders());
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if (!Related(cols[i].transform, cols[j].transform) && cols[i].Overlaps(cols[j])) now.Add((cols[i], cols[j]));
			HashSet<(BoxCollider2D, BoxCollider2D)> before = Engine.Touching;
			List<(BoxCollider2D, BoxCollider2D)> gone = new List<(BoxCollider2D, BoxCollider2D)>();
			foreach (var p in before) if (!now.Contains(p)) gone.Add(p);
			before.Clear();
			before.UnionWith(now);
			foreach (var p in now)
			{
				if (p.Item1 && p.Item2) Engine.SendMessage(p.Item1.gameObject, "OnTriggerStay2D", p.Item2);
				if (p.Item1 && p.Item2) Engine.SendMessage(p.Item2.gameObject, "OnTriggerStay2D", p.Item1);
			}
			foreach (var p in gone)
			{
				if (p.Item1 && p.Item1.gameObject.activeInHierarchy) Engine.SendMessage(p.Item1.gameObject, "OnTriggerExit2D", p.Item2);
				if (p.Item2 && p.Item2.gameObject.activeInHierarchy) Engine.SendMessage(p.Item2.gameObject, "OnTriggerExit2D", p.Item1);
			}
		}

		static bool Related(Transform a, Transform b)
		{
			for (Transform t = a.parent; t != null; t = t.parent) if (t == b) return true;
			for (Transform t = b.parent; t != null; t = t.parent) if (t == a) return true;
			return false;
		}
	}

	/// <summary>Blank placeholder sound with a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		float endsAt = -1f;

		public bool isPlaying { get { return endsAt >= 0f && (loop || Time.time < endsAt); } }

		public void Play()
		{
			endsAt = Time.time + (clip == null ? 0f : clip.length);
			Debug.Log("Sound: play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			endsAt = -1f;
			Debug.Log("Sound: stop " + (clip == null ? "nothing" : clip.name));
		}
	}
}
