using System.Collections.Generic;
using GridEditor;

namespace FTKItemName
{
	/// <summary>
	/// The use side of an item kind (one object per item ID, made on first Get): whether it can be used now.
	/// Orbs are OrbItemBase, which carry the proficiency they cast.
	/// </summary>
	public class FTKItem
	{
		static Dictionary<FTK_itembase.ID, FTKItem> gItems = new Dictionary<FTK_itembase.ID, FTKItem>();

		public FTK_itembase.ID m_ID;

		public static FTKItem Get(FTK_itembase.ID _id)
		{
			FTKItem item;
			if (!gItems.TryGetValue(_id, out item))
			{
				if (FTK_itembase.GetItemBase(_id).m_ObjectType == FTK_itembase.ObjectType.orb)
				{
					item = new OrbItemBase();
				}
				else
				{
					item = new FTKItem();
				}
				item.m_ID = _id;
				gItems[_id] = item;
			}
			return item;
		}

		/// <summary>
		/// Whether the character can use the item: a useable item kind.
		/// </summary>
		public virtual bool CanUse(CharacterOverworld _cow, bool _inEncounter)
		{
			return FTK_itembase.GetItemBase(m_ID).m_Useable;
		}
	}
}
