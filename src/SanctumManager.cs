/*
 * Manager whose setup and per-turn update both do nothing.
 */
using AK;
using FullInspector;
using GridEditor;
using UnityEngine;

public class SanctumManager : GameLogicManagerBase
{
	public override void Initialize(bool _isLoadGame)
	{
	}

	public override void UpdateTurn(bool _isNewRound)
	{
	}
}
