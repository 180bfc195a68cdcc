// Small working replacement for the NGUI classes that src/ calls: labels, 2D sprites, the grid,
// click listeners, the position tween and NGUITools. Written from the callers in src/.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}

/// <summary>Lays its children out in rows of maxPerLine cells (0: one row), in child order.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 1f;
	public float cellHeight = 1f;
	public int maxPerLine;

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform) if (t) list.Add(t);
		return list;
	}

	public void Reposition()
	{
		List<Transform> list = GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			int col = maxPerLine > 0 ? i % maxPerLine : i, row = maxPerLine > 0 ? i / maxPerLine : 0;
			list[i].localPosition = new Vector3(col * cellWidth, -row * cellHeight, list[i].localPosition.z);
		}
	}
}

/// <summary>Calls onClick with its object when NGUI sends OnClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener l = go.GetComponent<UIEventListener>();
		return l != null ? l : go.AddComponent<UIEventListener>();
	}
}

/// <summary>Moves its object's local position from where it was to a target over a duration.</summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration;
	float startTime;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tw = go.GetComponent<TweenPosition>();
		if (tw == null) tw = go.AddComponent<TweenPosition>();
		tw.from = go.transform.localPosition;
		tw.to = pos;
		tw.duration = duration;
		tw.startTime = Time.time;
		tw.enabled = true;
		return tw;
	}

	void Update()
	{
		float t = Mathf.Clamp01((Time.time - startTime) / duration);
		transform.localPosition = Vector3.Lerp(from, to, t);
		if (t >= 1f) enabled = false;
	}
}

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, at the parent's origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab, parent.transform.position, Quaternion.identity) as GameObject;
		go.name = prefab.name;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = prefab.transform.localScale;
		return go;
	}

	/// <summary>Takes the object out of its parent at once, then destroys it.</summary>
	public static void Destroy(Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	/// <summary>Whole numbers from min to max, both included.</summary>
	public static int RandomRange(int min, int max)
	{
		return min >= max ? min : Random.Range(min, max + 1);
	}
}
