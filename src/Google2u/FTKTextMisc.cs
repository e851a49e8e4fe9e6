/*
 * Each constant's value equals its own name, so callers pass the row id as a checked identifier,
 * and a misspelled key fails to compile instead of becoming an unknown string.
 */
namespace FTK
{
	/// <summary>
	/// Key holder for Google2u.TextMisc: each constant is the rowIds name the callers pass to
	/// FTKHub.Localized&lt;Google2u.TextMisc&gt;.
	/// </summary>
	public static class TextMisc
	{
		public const string STR_DeliverToThe = "STR_DeliverToThe";
		public const string STR_ItemReceived = "STR_ItemReceived";
		public const string STR_ItemReceivedMsg = "STR_ItemReceivedMsg";
		public const string STR_StoneHeroTribute = "STR_StoneHeroTribute";
		public const string STR_TreasureChest = "STR_TreasureChest";
		public const string STR_TreasureChestMsg = "STR_TreasureChestMsg";
		public const string STR_YouHaveGained = "STR_YouHaveGained";
		public const string STR_lootMessageCombat = "STR_lootMessageCombat";
		public const string STR_lootQuest = "STR_lootQuest";
		public const string STR_lootQuestDelivery = "STR_lootQuestDelivery";
		public const string STR_lootQuestSuccess = "STR_lootQuestSuccess";
		public const string STR_lootVictory = "STR_lootVictory";
	}
}
