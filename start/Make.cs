// Small helpers the scene builders use to make objects the way a Unity scene holds them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FarmStart
{
	static class Make
	{
		/// <summary>
		/// Cache of placeholder sprites by name, shared by every scene built in the process, so
		/// asking twice for one name gives the same Sprite instance.
		/// </summary>
		static readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite>();

		/// <summary>A blank placeholder sprite named for what it shows.</summary>
		public static Sprite Art(string name)
		{
			Sprite s;
			// The first call for a name makes and stores the sprite; later calls return the stored
			// one.
			if (!art.TryGetValue(name, out s)) art[name] = s = new Sprite(name);
			return s;
		}

		public static Sprite[] Arts(string what, int n)
		{
			Sprite[] list = new Sprite[n];
			// Names are the word, a space and the index, so Arts("coin", 3) gives "coin 0", "coin
			// 1" and "coin 2"; n of 0 gives an empty array.
			for (int i = 0; i < n; i++) list[i] = Art(what + " " + i);
			return list;
		}

		public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
		{
			GameObject go = new GameObject(name);
			// A null tag leaves the new object's default tag.
			if (tag != null) go.tag = tag;
			if (parent != null) go.transform.parent = parent;
			// The position is set after parenting, so x and y are relative to the parent, or to
			// the world when there is none.
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		/// <summary>An object drawn with a SpriteRenderer.</summary>
		public static GameObject Spr(string name, Transform parent, float x, float y, string sprite, string tag = null)
		{
			GameObject go = Obj(name, parent, x, y, tag);
			// A null sprite name leaves the renderer with no sprite, as the more-games tiles are
			// made.
			go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Art(sprite);
			return go;
		}

		public static BoxCollider2D Box(GameObject go, float w, float h)
		{
			BoxCollider2D b = go.AddComponent<BoxCollider2D>();
			b.size = new Vector2(w, h);
			return b;
		}

		/// <summary>An NGUI label.</summary>
		public static GameObject Label(string name, Transform parent, float x = 0, float y = 0, string text = "")
		{
			GameObject go = Obj(name, parent, x, y);
			go.AddComponent<UILabel>().text = text;
			return go;
		}

		/// <summary>An NGUI 2D sprite.</summary>
		public static GameObject Ui(string name, Transform parent, float x, float y, string sprite)
		{
			GameObject go = Obj(name, parent, x, y);
			go.AddComponent<UI2DSprite>().sprite2D = sprite == null ? null : Art(sprite);
			return go;
		}

		public static GameObject Text(string name, Transform parent, float x = 0, float y = 0, string text = "")
		{
			GameObject go = Obj(name, parent, x, y);
			go.AddComponent<TextMesh>().text = text;
			return go;
		}

		/// <summary>An Animator whose events stand in for the clips: (parameter, value, delay, message) each.</summary>
		public static Animator Anim(GameObject go, params object[] events)
		{
			Animator a = go.AddComponent<Animator>();
			// Events are read in groups of four, and a trailing group of fewer than four is
			// ignored: with 10 items, i takes 0 and 4, giving two events, and the last two items
			// are dropped.
			for (int i = 0; i + 3 < events.Length; i += 4)
			{
				// The fourth item is either an action run on the object or a message name.
				// Convert.ToSingle lets the delay be written as an int such as 2.
				if (events[i + 3] is Action<GameObject>) a.AddEvent((string)events[i], events[i + 1], Convert.ToSingle(events[i + 2]), (Action<GameObject>)events[i + 3]);
				else a.AddEvent((string)events[i], events[i + 1], Convert.ToSingle(events[i + 2]), (string)events[i + 3]);
			}
			return a;
		}

		/// <summary>
		/// Adds the component and fills its fields through set before returning it, so a scene can
		/// set it up in one expression.
		/// </summary>
		public static T With<T>(this GameObject go, Action<T> set) where T : Component
		{
			T c = go.AddComponent<T>();
			set(c);
			return c;
		}
	}
}
