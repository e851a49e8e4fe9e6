using System;
using System.Collections.Generic;
using GridEditor;

/// <summary>
/// A hero's items: the backpack (which also holds the belt items) and one container per
/// equipment slot.
/// </summary>
[Serializable]
public class PlayerInventory
{
	public enum ContainerID
	{
		Backpack,
		LeftHand,
		RightHand,
		Head,
		Body,
		Foot,
		Trinket,
		Neck,
		Belt,
	}

	public ItemContainer m_ContainerBackpack = new ItemContainer();
	public ItemContainer m_ContainerBelt = new ItemContainer();
	public Dictionary<ContainerID, ItemContainer> m_Equipped = new Dictionary<ContainerID, ItemContainer>();

	public ItemContainer Get(ContainerID _id)
	{
		if (_id == ContainerID.Backpack)
		{
			return m_ContainerBackpack;
		}
		if (_id == ContainerID.Belt)
		{
			return m_ContainerBelt;
		}
		ItemContainer container;
		if (!m_Equipped.TryGetValue(_id, out container))
		{
			container = new ItemContainer();
			m_Equipped[_id] = container;
		}
		return container;
	}

	/// <summary>
	/// Moves an item from the backpack into an equipment slot; what the slot held goes back to the
	/// backpack (None just empties the slot; the "unarmed" placeholder is no item and is dropped). Returns the item that was there.
	/// </summary>
	public FTK_itembase.ID Equip(ContainerID _slot, FTK_itembase.ID _id)
	{
		ItemContainer container = Get(_slot);
		FTK_itembase.ID previous = container.GetOne();
		container.Clear();
		if (_id != FTK_itembase.ID.None)
		{
			m_ContainerBackpack.Remove(_id, 1);
			container.Add(_id, 1);
		}
		if (previous != FTK_itembase.ID.None && previous != FTK_itembase.ID.unarmed)
		{
			m_ContainerBackpack.Add(previous, 1);
		}
		return previous;
	}
}
