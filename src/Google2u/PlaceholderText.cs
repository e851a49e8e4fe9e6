using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// The visible placeholder of a text row whose sentence is not in the project: the key itself, and
	/// for a key the code fills with string.Format one slot per value it passes ("STR_LorePayout {0}"),
	/// so the values show.
	/// </summary>
	public static class PlaceholderText
	{
		/// <summary>
		/// Keys the code formats, with the number of values (where the call is).
		/// </summary>
		static readonly Dictionary<string, int> s_Slots = new Dictionary<string, int>
		{
			// FTK_gameDifficulty.GetDynamicDifficultyText
			{ "STR_LorePayout", 1 }, { "STR_GameDiffLifePool", 1 }, { "STR_GameDiffChaosFreq", 1 }, { "STR_GameDiffStatBonus", 1 },
			{ "STR_GameDiffMaxFocus", 1 }, { "STR_GameDiffEnemyHealth", 1 }, { "STR_GameDiffEndTurnHealth", 1 }, { "STR_GameDiffStartItems", 1 },
			// FTK_characterModifier.GetModDisplay (race line)
			{ "STR_charModDamageAgainst", 1 },
			// CharacterStats HUD texts
			{ "STR_HudXpGain", 1 }, { "STR_HudXpLose", 1 }, { "STR_HudHpGain", 1 }, { "STR_HudHpLose", 1 }, { "STR_HudGoldGain", 1 }, { "STR_HudGoldSteal", 1 },
			{ "STR_HudPlusAwareness", 1 }, { "STR_HudPlusIntelligence", 1 }, { "STR_HudPlusSpeed", 1 }, { "STR_HudPlusTalent", 1 },
			{ "STR_HudPlusStrength", 1 }, { "STR_HudPlusVitality", 1 }, { "STR_HudPlusMaxFocus", 1 }, { "STR_HudPlusMaxHealth", 1 },
			{ "STR_HudPlusArmor", 1 }, { "STR_HudPlusResistance", 1 }, { "STR_HudPlusEvasion", 1 }, { "STR_HudPlusMagicDmg", 1 },
			{ "STR_HudPlusPhysDmg", 1 }, { "STR_RespawnInTown", 2 },
			// uiToolTipChaosLevel
			{ "STR_ChaosWarning01", 2 }, { "STR_ChaosWarning02", 2 }, { "STR_ChaosWarning03", 2 }, { "STR_ChaosWarning04", 2 },
			{ "STR_ChaosWarning05", 2 }, { "STR_ChaosWarning06", 2 },
			// points of interest
			{ "STR_PlusPartyXp", 1 }, { "STR_PlusPartyMaxHealth", 1 }, { "STR_PlusPartyMaxFocus", 1 }, { "STR_YouHaveGained", 1 },
			{ "STR_enemyCamp", 1 }, { "STR_enemySwarm", 1 }, { "STR_MoreAlluringPools", 1 }, { "STR_GameAlert10", 1 }, { "STR_EntirePartyReady", 1 },
			{ "STR_ClosedDuringDay", 1 }, { "STR_PrismaticFish", 1 }, { "STR_KrakenWardRaining", 1 }, { "STR_KrakenWardActivated", 1 },
			{ "STR_LaunchBoatMessage", 1 }, { "STR_ItemReceivedMsg", 1 }, { "STR_sanctumCrumbles", 1 }, { "STR_sanctumGrand", 1 },
			{ "STR_YouAreParagon", 1 }, { "STR_AlreadyHaveParagon", 2 }, { "STR_AlreadyHaveSanctum", 1 },
			// TextInfo: MiniHexSafeCamp.GetMenuDisplayValues
			{ "STR_SafeCampInfo", 1 },
		};

		public static string For(string _key)
		{
			int slots;
			s_Slots.TryGetValue(_key, out slots);
			string text = _key;
			for (int i = 0; i < slots; i++)
			{
				text += " {" + i + "}";
			}
			return text;
		}
	}
}
