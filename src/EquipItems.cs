using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script demonstrates how the equipment system can be used to instantly equip some equipment, based on the specified item IDs.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of item IDs to equip.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Cache all of the items on start.
	/// </summary>

	void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();

			// If the game object doesn't have it, just add it
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// Number of quality options
			int max = 12;

			// Iterate through all items
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int iid = itemIDs[i];

				// Find the base item by ID
				InvBaseItem item = InvDatabase.FindByID(iid);

				if (item != null)
				{
					// Add a new item
					InvGameItem gi = new InvGameItem(iid, item);

					gi.quality = (InvGameItem.Quality)Random.Range(0, max);
					gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);

					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + iid);
			}
		}
		// One-shot: the component removes itself after equipping, even when itemIDs is empty.
		Destroy(this);
	}
}
