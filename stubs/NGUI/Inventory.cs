// Small working replacement for the NGUI inventory example types that EquipItems and EquipRandomItem
// call: a database of base items, game items with a quality and level, and an equipment holder.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public int id;
	public string name;
	/// <summary>Where it is worn; an item replaces the one in the same slot.</summary>
	public string slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Cracked, Worn, Plain, Sound, Fine, Keen, Bright, Rare, Noble, Famed, Mythic }

	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Sound;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi) { baseItem = bi; }

	public override string ToString() { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; }
}

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> all = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() { all.Add(this); }

	/// <summary>The databases of the loaded scene.</summary>
	public static InvDatabase[] list
	{
		get { all.RemoveAll(d => !d); return all.ToArray(); }
	}

	public static InvBaseItem FindByID(int id32)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id32) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly List<InvGameItem> equipped = new List<InvGameItem>();

	/// <summary>Puts the item in its slot and returns the one it replaced, or null.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		InvGameItem old = equipped.Find(e => e.baseItem.slot == item.baseItem.slot);
		if (old != null) equipped.Remove(old);
		equipped.Add(item);
		Debug.Log("Equipped " + item + (old != null ? ", in place of " + old : ""));
		return old;
	}
}
