using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script demonstrates how functionality similar to loot tables can be implemented via this equipment system.
/// As you can see, it's just a matter of creating an instance of the InvGameItem class and setting some of its variables.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Uses only the first database. The list index becomes the item ID, which matches FindByID
		// only if IDs follow list order.
		List<InvBaseItem> list = InvDatabase.list[0].items;
		if (list.Count == 0) return;
	
		int max = 12;
		int index = Random.Range(0, list.Count);
		InvBaseItem	item = list[index];

		// Spawn a new item with some randomization
		InvGameItem itm = new InvGameItem(index, item);
		itm.quality = (InvGameItem.Quality)Random.Range(0, max);
		itm.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

		equipment.Equip(itm);
	}
}
