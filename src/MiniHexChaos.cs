/*
 * Runs a hazard hex that starts to decay as soon as it is first entered and applies one random
 * harmful effect to the character who entered. Only the client that owns the character, when it is
 * not loading, rolls and applies the effect, so each effect is applied once. A hex that is already
 * decaying does nothing.
 */
using GridEditor;
using UnityEngine;

//***************************************************************************
// MiniHexChaos
//***************************************************************************

public class MiniHexChaos : MiniHexHazard 
{
	#region Members
	public enum ChaosEffects
	{
		Poison,
		Focus,
		Curse,
		Gold,
		StealPackItem,
		COUNT
	}
	private ChaosEffects m_LastEffect = ChaosEffects.COUNT;
	#endregion
	#region Properties
	#endregion
	#region Methods

	protected override void Awake()
	{
		base.Awake();
	}

	public void UpdateRound()
	{
	}

	public override void OnPlayerEnter(CharacterOverworld _cow)
	{
		base.OnPlayerEnter(_cow);
		if (m_Decaying)
			return;

		DecayHexRPC(FTK_hexDecayTime.ID.VeryFast);

		// Restricting this to the owner and to characters that are not loading keeps clients and
		// save restores from applying the effect again.
		if (_cow.IsOwner && !_cow.m_IsLoading) 
		{
			// The integer Range excludes its maximum, so one of the five effects before COUNT is
			// picked.
			int rnd = UnityEngine.Random.Range(0, (int)ChaosEffects.COUNT);
			ChaosEffects m_Effect = (ChaosEffects)rnd;
			int reroll = 0;
			while (m_Effect == m_LastEffect)  //No repeats
			{
				reroll++;
				if (reroll > 10)
					break;
				rnd = UnityEngine.Random.Range(0, (int)ChaosEffects.COUNT);
				m_Effect = (ChaosEffects)rnd;
			}
			switch (m_Effect)
			{
				case ChaosEffects.Curse:
					// Applies 1 to 3 random curses, since the upper bound 4 is excluded.
					int curseCnt = UnityEngine.Random.Range(1, 4);
					for (int i = 0; i < curseCnt; i++)
						_cow.m_CharacterStats.SetNewCurse(CharacterStats.GetRandomCurse());
					break;
				case ChaosEffects.Focus:
					_cow.m_CharacterStats.UpdateFocusPoints(-1);
					break;
				case ChaosEffects.Gold:
					int _goldValue = GameDefinition.Instance.GetGameStage().GetGoldReward(GameStage.GenericRewardTier.High, FTK_progressionTier.ID.None);

					// CapMaxGold may lower the amount by reference; no gold is taken when the
					// result is 0 or less.
					_cow.m_CharacterStats.CapMaxGold(ref _goldValue);
					if (_goldValue > 0)
					{
						_cow.m_CharacterStats.ChangeGold(-_goldValue);
					}
					break;
				case ChaosEffects.Poison:
					_cow.m_CharacterStats.SetPoison(1);
					break;
				case ChaosEffects.StealPackItem:
					// None means no pack item to take, and then nothing happens.
					FTK_itembase.ID stealID = _cow.m_CharacterStats.GetRandomPackItem();
					if (stealID != FTK_itembase.ID.None)
					{
						string _currentItemString = "-" + FTKHub.Instance.GetItemDisplayName(stealID);
						_cow.SpawnHudText(_currentItemString, string.Empty, false);

						_cow.m_CharacterStats.StealPackItem(stealID);
					}
                    break;
			}
		}
	}
	#endregion
}
