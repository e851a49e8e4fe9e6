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
		// A success is finished by AttemptSuccess; a failure finishes here.
		base.Attempt(_mhd, _de, _passed);
		if (!_passed)
			base.EncounterFinished();
	}

	private IEnumerator MonkRescueSequence()
	{
		yield return new WaitForSeconds(1f);
		base.EncounterFinished();
		yield break;
	}
}
