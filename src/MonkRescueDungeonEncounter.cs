using System.Collections;
using UnityEngine;

public class MonkRescueDungeonEncounter : DungeonEncounterBase
{
	public override void Awake()
	{
		base.Awake();
	}

	public override void Attempt(MiniHexDungeon _mhd, DungeonEncounterReceiver _de, bool _passed)
	{
		// EncounterFinished runs right after the base dispatch, whatever _passed was.
		base.Attempt(_mhd, _de, _passed);
		base.EncounterFinished();
	}

	private IEnumerator MonkRescueSequence()
	{
		yield return new WaitForSeconds(1f);
		base.EncounterFinished();
		yield break;
	}
}
