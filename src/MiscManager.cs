using System.Collections.Generic;
using GridEditor;

/// <summary>
/// World manager for the POIs no other manager runs: each turn it runs UpdateTurn of every POI but
/// towns, volcanoes (TownManager, VolcanoManager) and hazards (HazardHexManager). It also holds the
/// decay times of personal camps and portals, the port's boat repair price, and picks the corpse a
/// new dead adventurer shows.
/// </summary>
public class MiscManager : GameLogicManagerBase
{
	public int m_SafeCampDecay = 3;
	public int m_PortalDecay = 3;
	public int m_BaseBoatRepairCost = 20;

	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		foreach (KeyValuePair<MiniHexInfo.MiniHexType, List<MiniHexInfo>> kv in GameLogic.Instance.m_MiniHexList)
		{
			switch (kv.Key)
			{
				case MiniHexInfo.MiniHexType.Town:
				case MiniHexInfo.MiniHexType.Volcano:
				case MiniHexInfo.MiniHexType.Poison:
				case MiniHexInfo.MiniHexType.Curse:
				case MiniHexInfo.MiniHexType.Chaos:
					continue;
			}
			foreach (MiniHexInfo poi in new List<MiniHexInfo>(kv.Value))
			{
				if (poi && !poi.m_Decaying)
				{
					poi.UpdateTurn(_isNewRound);
				}
			}
		}
	}

	/// <summary>A random corpse of the table that no dead adventurer on the map shows yet (any when all are used).</summary>
	public FTK_deadAdventurer.ID GetDeadAdventurer()
	{
		List<string> used = new List<string>();
		foreach (MiniHexInfo poi in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.DeadAdventurer))
		{
			if (poi)
			{
				used.Add(((MiniHexDeadAdventurer)poi).m_CorpseID);
			}
		}
		List<FTK_deadAdventurer> all = new List<FTK_deadAdventurer>(FTK_deadAdventurerDB.GetDB().m_Array);
		List<FTK_deadAdventurer> free = all.FindAll(e => !used.Contains(e.m_ID));
		if (free.Count == 0)
		{
			free = all;
		}
		return FTK_deadAdventurer.GetEnum(free[UnityEngine.Random.Range(0, free.Count)].m_ID);
	}
}
