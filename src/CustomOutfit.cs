/*
 * Stores helmet and backpack IDs for an outfit, both None by default, and looks up their assets in
 * the matching databases.
 */
using System;
using GridEditor;
using UnityEngine;

[Serializable]
public class CustomOutfit
{
	public FTK_customizeHelmet.ID m_HelmetID = FTK_customizeHelmet.ID.None;

	public FTK_customizeBackpack.ID m_BackpackID = FTK_customizeBackpack.ID.None;

	public Helmet GetHelmet()
	{
		return FTK_customizeHelmetDB.Get(m_HelmetID).m_Helmet;
	}

	public GameObject GetBackpack()
	{
		return FTK_customizeBackpackDB.Get(m_BackpackID).m_Backpack;
	}
}
