using System.Collections.Generic;
using UnityEngine;
using GridEditor;

/// <summary>
/// An overworld mini encounter ("MMminiencounter": carnival, cult device, fountain, den, cellar...).
/// Slots after the base data: the FTK_miniEncounter id (int), whether it is already known, the skill
/// its roll tests (FTK_weaponStats2.SkillType as int) and whether it starts hidden.
/// </summary>
public class MiniEncounter : MiniHexInfo
{
	public enum InstantiationDataMiniEncounter
	{
		EncounterID = InstantiationData.Count,
		Known,
		SkillType,
		Hidden,

		COUNT
	}

	[FTKSerialize]
	public FTK_miniEncounter.ID m_Type;
	[FTKSerialize]
	public bool m_Known;
	[FTKSerialize]
	public FTK_weaponStats2.SkillType m_SkillType;

	protected override void ResolveInstantiationData()
	{
		object[] data = m_PhotonView.instantiationData;
		m_Type = (FTK_miniEncounter.ID)(int)data[(int)InstantiationDataMiniEncounter.EncounterID];
		m_Known = (bool)data[(int)InstantiationDataMiniEncounter.Known];
		m_SkillType = (FTK_weaponStats2.SkillType)(int)data[(int)InstantiationDataMiniEncounter.SkillType];
		m_Hidden = (bool)data[(int)InstantiationDataMiniEncounter.Hidden];
	}

	public FTK_miniEncounter GetDBEntry()
	{
		return FTK_miniEncounterDB.GetDB().GetEntry(m_Type);
	}

	public override string GetIDString()
	{
		return m_Type.ToString();
	}

	public override bool IsEncounterable()
	{
		return true;
	}

	/// <summary>
	/// The current hero receives a random item of the item table as the encounter's loot; the find is
	/// announced with _title and _message, then _cfsm goes on.
	/// </summary>
	public void DeliverLootToPlayer(MiniHexDungeon.EncounterType _type, string _id, string _title, string _message, ContinueFSM _cfsm)
	{
		CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
		List<FTK_items> items = new List<FTK_items>(FTK_itemsDB.GetDB().m_Array);
		if (items.Count > 0 && cow.IsOwner)
		{
			FTK_itembase.ID item = FTK_itembase.GetEnum(items[Random.Range(0, items.Count)].m_ID);
			cow.AddItemToBackpack(item, true);
			FTKUI.Instance.DisplayMessageAlert(new string[] { _title, string.Format(_message, FTKHub.Instance.GetItemDisplayName(item)) });
		}
		_cfsm.Continue(null);
	}
}
