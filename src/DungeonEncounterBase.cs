/*
 * Base class for dungeon encounter objects. Attempt stores the dungeon and the receiver, then
 * calls AttemptSuccess or AttemptFail, which subclasses override. The default success finishes the
 * encounter through the vote FSM. If the receiver's DB entry names a lore item, it also reveals
 * that item's statistic. Because it reads m_DungeonEncounter, Attempt must run first. Awake caches
 * the Animator that subclasses use.
 */
using GridEditor;
using UnityEngine;

public class DungeonEncounterBase : MonoBehaviour
{
	[HideInInspector]
	public Animator m_Animator;

	[HideInInspector]
	public MiniHexDungeon m_Dungeon;

	[HideInInspector]
	public DungeonEncounterReceiver m_DungeonEncounter;

	public virtual void Awake()
	{
		this.m_Animator = base.GetComponent<Animator>();
	}

	public virtual void Attempt(MiniHexDungeon _mhd, DungeonEncounterReceiver _de, bool _passed)
	{
		this.m_DungeonEncounter = _de;
		this.m_Dungeon = _mhd;
		if (_passed)
		{
			this.AttemptSuccess();
		}
		else
		{
			this.AttemptFail();
		}
	}

	public virtual void AttemptSuccess()
	{
		this.EncounterFinished();
		if (!string.IsNullOrEmpty(this.m_DungeonEncounter.GetDBEntry().m_LoreItemUnlock))
		{
			FTK_statistic.ID id = FTK_loreItemDB.Get(this.m_DungeonEncounter.GetDBEntry().m_LoreItemUnlock).GetStatisticID();
			FTK_statisticDB.Get(id).DoLoreReveal();
		}
	}

	public virtual void AttemptFail()
	{
	}

	public virtual void EncounterFinished()
	{
		EncounterSessionMC.Instance.m_VoteFSM.SendEvent("encounterFinished");
	}
}
