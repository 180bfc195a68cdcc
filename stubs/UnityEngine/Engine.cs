// Stand-in for the Unity player loop: Awake as objects become active, the frame (Start, 2D triggers,
// input messages, Update, coroutines, Invoke and Destroy), Instantiate's cloning, messages by name,
// and scene loading.
// The start drives it with Engine.Step and the input calls below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Timed> timed = new List<Timed>();
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<(GameObject, string, object)> inputMessages = new List<(GameObject, string, object)>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static int loading;
		static string pendingScene;

		/// <summary>Builds a scene by name; the start registers it. Returns false for an unknown name.</summary>
		public static Func<string, bool> SceneLoader;
		/// <summary>Every live object, in the order they were made.</summary>
		public static IEnumerable<GameObject> All
		{
			get
			{
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed) yield return go;
			}
		}

		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public Coroutine handle; public object wait; }
		class Timed { public float at; public Action act; public Object owner; }

		/// <summary>While a scene is being built, Awake waits, as Unity deserializes a whole scene first.</summary>
		static void BeginLoad() { loading++; }
		static void EndLoad()
		{
			loading--;
			if (loading == 0)
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && go.activeInHierarchy) AwakeTree(go);
		}

		/// <summary>Loads a scene now: everything not kept with DontDestroyOnLoad goes, then the loader builds it.</summary>
		public static bool LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			routines.RemoveAll(r => !r.owner);
			timed.RemoveAll(t => t.owner != null && !t.owner);
			touching.Clear();
			BeginLoad();
			try { return SceneLoader != null && SceneLoader(name); }
			finally { EndLoad(); }
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		/// <summary>Forgets every object, routine and timer, as a fresh start of the player does.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); routines.Clear(); timed.Clear(); touching.Clear(); inputMessages.Clear();
			pendingScene = null; Input.Clear(); Application.quitRequested = false;
		}

		internal static void Awake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken || loading > 0) return;
			b.awoken = true;
			Send(c, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			if (loading > 0 || go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awake(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		// ---- messages ----

		static MethodInfo Find(Type t, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((t, name), out m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			methods[(t, name)] = m;
			return m;
		}

		/// <summary>Calls a method by name on one component, private ones too; an exception is printed and play goes on.</summary>
		public static object Send(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		/// <summary>Unity's SendMessage: every behaviour on the object that has the method.</summary>
		public static bool SendMessage(GameObject go, string name, object arg = null)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Find(c.GetType(), name) != null) { found = true; Send(c, name, arg); }
			return found;
		}

		// ---- input ----

		/// <summary>Queues a message for the next frame, sent after the triggers and before Update, as Unity sends input.</summary>
		public static void QueueInput(GameObject go, string name, object arg = null) { inputMessages.Add((go, name, arg)); }

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			if (Advance(r)) routines.Add(r);
			return r.handle;
		}

		static bool Ready(object wait)
		{
			if (wait is WaitForSeconds) return Time.time >= ((WaitForSeconds)wait).until;
			if (wait is WWW) return ((WWW)wait).isDone;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			return true;
		}

		/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
		static bool Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) ((WaitForSeconds)y).until = Time.time + ((WaitForSeconds)y).seconds;
				r.wait = y;
				return true;
			}
			r.handle.done = true;
			return false;
		}

		internal static void Invoke(MonoBehaviour owner, string name, float delay)
		{
			After(owner, delay, () => Send(owner, name));
		}

		/// <summary>Runs act after delay seconds, unless owner has been destroyed by then.</summary>
		public static void After(Object owner, float delay, Action act)
		{
			timed.Add(new Timed { at = Time.time + delay, act = act, owner = owner });
		}

		// ---- Instantiate ----

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			loading++;
			GameObject copy;
			try
			{
				copy = CopyTree(original, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				copy.transform.localPosition = position;
				copy.transform.localRotation = rotation;
			}
			finally { loading--; }
			if (loading == 0 && copy.activeInHierarchy) AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
			dst.tag = src.tag;
			dst.self = src.self;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.parentT = parent;
			if (parent != null) parent.children.Add(dst.transform);
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = dst;
				dst.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) CopyTree(child.gameObject, dst.transform, map);
			return dst;
		}

		/// <summary>Copies what Unity serializes of the game's scripts: public instance fields, not [NonSerialized].</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || (t == typeof(Behaviour) && f.Name != "enabled")) continue;
					if (!f.IsPublic && t.Assembly != typeof(Engine).Assembly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}

		// ---- Destroy ----

		internal static void Destroy(Object obj, float t)
		{
			After(null, t, () => DestroyNow(obj));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null) { obj.destroyed = true; ((Component)obj).go.components.Remove((Component)obj); return; }
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
		}

		// ---- the frame ----

		/// <summary>One frame, in Unity's order.</summary>
		public static void Step()
		{
			Time.Tick((float)clock.Elapsed.TotalSeconds);
			// Objects made by a Start get theirs in the same frame, before the triggers reach them.
			for (bool again = true; again;)
			{
				again = false;
				foreach (Behaviour b in Active())
				{
					if (b.started || !b.enabled || !b.go.activeInHierarchy || b.destroyed) continue;
					b.started = again = true;
					IEnumerator e = Send(b, "Start") as IEnumerator;
					if (e != null) StartCoroutine((MonoBehaviour)b, e);
				}
			}
			Physics2D.Step();
			List<(GameObject, string, object)> input = new List<(GameObject, string, object)>(inputMessages);
			inputMessages.Clear();
			foreach ((GameObject, string, object) m in input)
				if (m.Item1 && m.Item1.activeInHierarchy) SendMessage(m.Item1, m.Item2, m.Item3);
			foreach (Behaviour b in Active())
				if (b.started && b.enabled && b.go.activeInHierarchy && !b.destroyed) Send(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (Ready(r.wait) && !Advance(r)) routines.Remove(r);
			}
			float now = Time.time;
			foreach (Timed t in timed.ToArray())
			{
				if (t.at > now) continue;
				timed.Remove(t);
				if (t.owner != null && !t.owner) continue;
				try { t.act(); } catch (Exception e) { Debug.LogException(e); }
			}
			Input.EndFrame();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		static List<Behaviour> Active()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour) list.Add((Behaviour)c);
			return list;
		}

		internal static IEnumerable<BoxCollider2D> Colliders()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider2D && ((BoxCollider2D)c).enabled) yield return (BoxCollider2D)c;
		}

		internal static HashSet<(BoxCollider2D, BoxCollider2D)> Touching { get { return touching; } }
	}

	public static class Time
	{
		static float last = -1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		internal static void Tick(float now)
		{
			deltaTime = last < 0f ? 0f : now - last;
			last = now;
			time = now;
		}
	}

	public enum KeyCode { Escape, Space }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static Touch[] touches = new Touch[0];

		/// <summary>Screen pixels; the start sets it where the finger is.</summary>
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>The key is down for exactly the next frame.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }
		/// <summary>The touches that the next frames see, until set again.</summary>
		public static void SetTouches(params Touch[] t) { touches = t; }

		internal static void EndFrame() { down.Clear(); }
		internal static void Clear() { down.Clear(); touches = new Touch[0]; mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		/// <summary>Where the game's log goes; the console by default.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Output("Warning: " + message); }
		public static void LogException(Exception e) { Output("Exception: " + e); }
	}
}
