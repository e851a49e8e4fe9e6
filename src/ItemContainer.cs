using System;
using System.Collections.Generic;
using GridEditor;

/// <summary>
/// A counted bag of items (a hero's backpack or an equipment slot, a shop's stock). Listeners of
/// ChangeEvent hear every change.
/// </summary>
[Serializable]
public class ItemContainer
{
	public Dictionary<FTK_itembase.ID, int> m_CountDictionary = new Dictionary<FTK_itembase.ID, int>();

	public event Action<ItemContainer> ChangeEvent;

	public int GetItemCount(FTK_itembase.ID _id)
	{
		int count;
		m_CountDictionary.TryGetValue(_id, out count);
		return count;
	}

	public void Add(FTK_itembase.ID _id, int _count)
	{
		if (_id == FTK_itembase.ID.None || _count <= 0)
		{
			return;
		}
		m_CountDictionary[_id] = GetItemCount(_id) + _count;
		OnChanged();
	}

	/// <summary>
	/// Takes up to _count of an item out; the entry goes when none is left.
	/// </summary>
	public void Remove(FTK_itembase.ID _id, int _count)
	{
		int left = GetItemCount(_id) - _count;
		if (left > 0)
		{
			m_CountDictionary[_id] = left;
		}
		else
		{
			m_CountDictionary.Remove(_id);
		}
		OnChanged();
	}

	public void Clear()
	{
		m_CountDictionary.Clear();
		OnChanged();
	}

	public bool CanAdd(FTK_itembase.ID _id)
	{
		return _id != FTK_itembase.ID.None;
	}

	public bool IsEmpty()
	{
		return m_CountDictionary.Count == 0;
	}

	/// <summary>
	/// One of the items held (the first), or None when empty.
	/// </summary>
	public FTK_itembase.ID GetOne()
	{
		foreach (FTK_itembase.ID id in m_CountDictionary.Keys)
		{
			return id;
		}
		return FTK_itembase.ID.None;
	}

	void OnChanged()
	{
		if (ChangeEvent != null)
		{
			ChangeEvent(this);
		}
	}
}
