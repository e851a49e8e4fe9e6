/*
 * Anchors a mini dungeon encounter. Initialize records the encounter ID, spawns the encounter
 * object from its DB entry at this position, plays the start sound and shows this object. The
 * callbacks read m_SlotOutput, which this class only ever clears, and pass its result on to the
 * spawned object. ResetDungeonEncounter destroys that object, plays the stop sound and sets the ID
 * back to None. Each DB lookup goes through GetDBEntry with the current m_ID.
 */
using System;
using System.Collections;
using Google2u;
using GridEditor;
using UnityEngine;

public class DungeonEncounterReceiver : MonoBehaviour
{
	[HideInInspector]
	public DungeonEncounterBase m_EncounterObject;

	[HideInInspector]
	public MiniHexDungeon m_Dungeon;

	[HideInInspector]
	public uiSlotLegend.SlotOutput m_SlotOutput;

	[HideInInspector]
	public FTK_dungeonMiniEncounter.ID m_ID;

	public void Initialize(FTK_dungeonMiniEncounter.ID _id, MiniHexDungeon _mhd)
	{
		this.m_ID = _id;
		this.m_Dungeon = _mhd;
		this.m_EncounterObject = UnityEngine.Object.Instantiate<DungeonEncounterBase>(this.GetDBEntry().m_EncounterObject, base.transform.position, Quaternion.identity);
		FTKHub.Instance.CheckAddAkSoundComponents(base.transform);
		if (this.GetDBEntry().m_StartSound != SFXName.None)
		{
			AudioManager.Instance.AudioEvent(this.GetDBEntry().m_StartSound.ToString(), base.transform.gameObject);
		}
		base.gameObject.SetActive(true);
	}

	public void DisplayStaticName()
	{
		string text = FTKHub.Localized<TextMisc>(this.GetDBEntry().m_DisplayName);
		uiStaticMessageHud.Instance.ShowStaticMessage(text, string.Empty);
	}

	public void DisplaySlotsAndLegend(CharacterOverworld _cow)
	{
		FTK_slotOutput entry = FTK_slotOutputDB.GetDB().GetEntry(this.GetDBEntry().m_SlotRoll);
		uiSlotLegend.Instance.InitializeLegend(_cow, this.GetDBEntry().m_SlotRoll, entry.m_TestSkill);
	}

	public void HideAsset()
	{
		this.m_EncounterObject.gameObject.SetActive(false);
	}

	public void ResetDungeonEncounter()
	{
		// Unity's == reports a destroyed object as null, so a repeated reset does not destroy it
		// again.
		if (this.m_EncounterObject != null)
		{
			UnityEngine.Object.Destroy(this.m_EncounterObject.gameObject);
		}
		// Checking for None first keeps a repeated reset from looking up an entry for None.
		if (this.m_ID != FTK_dungeonMiniEncounter.ID.None && this.GetDBEntry().m_StopSound != SFXName.None)
		{
			AudioManager.Instance.AudioEvent(this.GetDBEntry().m_StopSound.ToString(), base.transform.gameObject);
		}
		this.m_ID = FTK_dungeonMiniEncounter.ID.None;
		this.m_SlotOutput = null;
	}

	public void GeneralDungeonEncounterCallBack(CharacterOverworld _cow)
	{
		FTKUI.Instance.m_PlayerSlots.ApplyQuickSlotOutputMeaning(_cow, this.m_SlotOutput);
		FTKUI.Instance.m_PlayerSlots.ApplyDungeonEventSlotOutputMeaning(this.m_SlotOutput, _cow);
		this.m_EncounterObject.EncounterFinished();
	}

	public void AttemptCallBack(CharacterOverworld _cow)
	{
		// Attempt runs before the output meaning is applied. A failed roll also sends
		// "encounterFailed" to the vote FSM one second later.
		this.m_EncounterObject.Attempt(this.m_Dungeon, this, this.m_SlotOutput.m_Passed);
		FTKUI.Instance.m_PlayerSlots.ApplyDungeonEventSlotOutputMeaning(this.m_SlotOutput, _cow);
		if (!this.m_SlotOutput.m_Passed)
		{
			base.StartCoroutine(this.EncounterFailedSequence());
		}
	}

	private IEnumerator EncounterFailedSequence()
	{
		yield return new WaitForSeconds(1f);
		EncounterSessionMC.Instance.m_VoteFSM.SendEvent("encounterFailed");
		yield break;
	}

	public FTK_dungeonMiniEncounter GetDBEntry()
	{
		return FTK_dungeonMiniEncounterDB.GetDB().GetEntry(this.m_ID);
	}
}
