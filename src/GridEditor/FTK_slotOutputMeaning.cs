using System;

namespace GridEditor
{
	/// <summary>
	/// What a rolled slot outcome means (gain gold, lose an item, take damage...), and whether its
	/// HUD text is left out online.
	/// </summary>
	[Serializable]
	public partial class FTK_slotOutputMeaning : GEDataBase
	{
		public enum ID
		{
			None = -1,
			AddMovement = 0,
			Blind = 1,
			ChaosDown = 2,
			ChaosUp = 3,
			Clumsy = 4,
			Damage = 5,
			Death = 6,
			DoubleGold = 7,
			DungeonBack = 8,
			DungeonForward = 9,
			Feeble = 10,
			Fight = 11,
			Foolish = 12,
			FullHeal = 13,
			FullPartyHeal = 14,
			GainAllFocus = 15,
			GainGold = 16,
			GainHP = 17,
			GainItem = 18,
			GainXP = 19,
			Lethargic = 20,
			LifePoolDown = 21,
			LifePoolUp = 22,
			LoseAllFocus = 23,
			LoseAllGold = 24,
			LoseAllXP = 25,
			LoseBeltItem = 26,
			LoseEquippedItem = 27,
			LoseGold = 28,
			LosePackItem = 29,
			LoseXP = 30,
			MaxChaos = 31,
			MaxFocus = 32,
			NextLevel = 33,
			PartyCurse = 34,
			PartyDamage = 35,
			PartyDeath = 36,
			Poison = 37,
			RandomCurse = 38,
			RandomHex = 39,
			ResetChaos = 40,
			RoyalChest = 41,
			ShipDamage = 42,
			ShipWreck = 43,
			SkipTurn = 44,
			TreasureChest = 45,
			Unlucky = 46,
			Unwell = 47,
		}

		public enum SlotSuccessAudioID
		{
			Play_mus_slot_success_neu,
		}

		public bool m_BypassOnlineHud;
	}
}
