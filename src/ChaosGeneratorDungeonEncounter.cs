/*
 * Runs the chaos generator dungeon encounter. On success it fires the "destroy" animator trigger
 * and replaces the generator's looping sound with its destroy sound. The master client also hands
 * EncounterFinished to WaitForClientReady under the DungeonGeneratorSync key, and ClearDungeon
 * reports ClientReady under that same key. AttemptSuccess does not call the base version, so the
 * base lore unlock does not run here.
 */
using System;
using UnityEngine;

public class ChaosGeneratorDungeonEncounter : DungeonEncounterBase
{
	public GameObject m_DestructionFX;

	/// <summary>
	/// One shared key, so WaitForClientReady and ClientReady name the same sync point.
	/// </summary>
	private static string DungeonGeneratorSync = "DungeonGeneratorSync";

	public override void Awake()
	{
		base.Awake();
	}

	public override void AttemptSuccess()
	{
		if (EncounterSessionMC.Instance.IsMasterClient)
		{
			EncounterSessionMC.Instance.WaitForClientReady(ChaosGeneratorDungeonEncounter.DungeonGeneratorSync, new Action(this.EncounterFinished));
		}
		base.m_Animator.SetTrigger("destroy");
		AudioManager.Instance.AudioEvent("Stop_sfx_chaos_gen_lp", base.m_DungeonEncounter.gameObject);
		AudioManager.Instance.AudioEvent("Play_sfx_chaos_gen_destroy", base.m_DungeonEncounter.gameObject);
	}

	public override void AttemptFail()
	{
		AudioManager.Instance.AudioEvent("Play_sfx_chaos_gen_imp", base.m_DungeonEncounter.gameObject);
	}

	public void CameraShake(int _lvl)
	{
		FTKHub.Instance.m_CameraShakeManager.CameraShake(_lvl, FTKHub.Instance.m_OverlayCamera);
		this.m_DestructionFX.SetActive(true);
	}

	public void WhiteFade()
	{
		AudioManager.Instance.AudioEvent("Play_sfx_chaos_gen_explode", base.m_DungeonEncounter.gameObject);
		float fadeOutTime = VisualParams.Instance.m_DungeonGeneratorFadeTime;
		FTKUI.ScreenFadeInfo[] infos = new FTKUI.ScreenFadeInfo[]
		{
			new FTKUI.ScreenFadeInfo(0f, 1f, fadeOutTime, null)
		};
		FTKUI.Instance.ScreenFade(Color.white, infos, false);
	}

	public void ClearDungeon()
	{
		base.m_Dungeon.SetAllEnteredDungeon(false);
		base.m_Dungeon.SetClear();
		float fadeInTime = VisualParams.Instance.m_DungeonGeneratorFadeTime;
		float fadeOutTime = VisualParams.Instance.m_DungeonGeneratorTransitionTime;
		// The screen first holds at full white for the transition time, then goes from 1 to 0 over
		// the fade time, which undoes the white fade from WhiteFade.
		FTKUI.ScreenFadeInfo[] infos = new FTKUI.ScreenFadeInfo[]
		{
			new FTKUI.ScreenFadeInfo(1f, 1f, fadeOutTime, null),
			new FTKUI.ScreenFadeInfo(1f, 0f, fadeInTime, null)
		};
		FTKUI.Instance.ScreenFade(Color.white, infos, true);
		EncounterSessionMC.Instance.ClientReady(ChaosGeneratorDungeonEncounter.DungeonGeneratorSync);
	}
}
