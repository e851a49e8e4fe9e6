/*
 * Enemy camp variant. Awake shows only the camp art that matches the combat entry's camp type.
 * GetEnemiesForCombat builds the roster from the first bounty quest that targets this hex if there
 * is one, and otherwise from the camp's own type and crew.
 */
using GridEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniHexEnemyCamp : MiniHexEnemy
{
	/// <summary>
	/// Awake indexes this by m_EnemyCombat.m_Camp, so that camp type needs an entry.
	/// </summary>
	public Dictionary<FTK_enemyCombat.EnemyCampType, GameObject> m_CampAssets;
	
	protected override void Awake()
	{
		base.Awake();
		foreach (GameObject campAsset in this.m_CampAssets.Values)
		{
			if (campAsset.activeSelf)
			{
				campAsset.SetActive(false);
			}
		}
		this.m_CampAssets[this.m_EnemyCombat.m_Camp].SetActive(true);
	}
	
	public override void GetEnemiesForCombat(GameFlow.CombatType _initiatives, List<HexLand> nearbyHex, ref int enemyCount, List<MiniHexEnemy> _enemyPOI, List<string> nearbyEnemiesList, List<HexLandID> hexLandIDList, bool _hideCrew, ref string _encounterBase, out bool _includeParty, out bool _includeAllParty)
	{
		_includeParty = false;
		_includeAllParty = false;
		bool foundBounty = false;
		Quest quest = null;
		// The first bounty among the destination quests wins.
		foreach (int questID in this.m_DestForQuests)
		{
			Quest destQuest = GameLogic.Instance.m_QuestTable[questID];
			if (destQuest.m_Type == Quest.Type.Bounty)
			{
				quest = destQuest;
				foundBounty = true;
				break;
			}
		}
		if (foundBounty)
		{
			// The first quest enemy is always shown, and the rest become None when crew are
			// hidden. Each enemy adds this hex and this camp.
			for (int i = 0; i < quest.m_Enemies.Length; i++)
			{
				if (i == 0)
				{
					nearbyEnemiesList.Add(quest.m_Enemies[i].ToString());
				}
				else if (_hideCrew)
				{
					nearbyEnemiesList.Add(FTK_enemyCombat.ID.None.ToString());
				}
				else
				{
					nearbyEnemiesList.Add(quest.m_Enemies[i].ToString());
				}
				hexLandIDList.Add(new HexLandID(this.m_HexLand));
				_enemyPOI.Add(this);
			}
		}
		else
		{
			// Fills enemyCount slots without lowering the budget. Slot 0 is the camp's own type,
			// and later slots are hidden, drawn at random from a crew of 2, or repeat the camp's
			// type.
			for (int j = 0; j < enemyCount; j++)
			{
				hexLandIDList.Add(new HexLandID(this.m_HexLand));
				if (j == 0)
				{
					nearbyEnemiesList.Add(this.m_EnemyType);
				}
				else
				{
					_enemyPOI.Add(this);
					if (_hideCrew)
					{
						nearbyEnemiesList.Add(FTK_enemyCombat.ID.None.ToString());
					}
					else if (this.m_EnemyCombat.HasCrew())
					{
						List<FTK_enemyCombat.ID> crew = this.m_EnemyCombat.GetCrew(2, this.m_EnemyCombat.GetEnemyLevel() - 1, this.m_EnemyCombat.GetEnemyLevel());
						nearbyEnemiesList.Add(crew[UnityEngine.Random.Range(0, crew.Count)].ToString());
					}
					else
					{
						nearbyEnemiesList.Add(this.m_EnemyType);
					}
				}
			}
		}
	}
}
