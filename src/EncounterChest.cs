using Google2u;

/// <summary>
/// A dungeon chest. Its room message names the kind of chest; a mimic shows as the plain chest it looks like
/// until it is revealed.
/// </summary>
public class EncounterChest : EncounterProps
{
	public void DisplayStaticMessage(MiniHexDungeon.EncounterType _type, bool _revealMimic)
	{
		string key = "STR_dungeonTreasureChest";
		switch (_type)
		{
			case MiniHexDungeon.EncounterType.LockedChest:
				key = "STR_dungeonLockedTreasureChest";
				break;
			case MiniHexDungeon.EncounterType.UnlockedChestMimic:
				key = _revealMimic ? "STR_dungeonMimicChest" : "STR_dungeonTreasureChest";
				break;
			case MiniHexDungeon.EncounterType.LockedChestMimic:
				key = _revealMimic ? "STR_dungeonLockedMimicChest" : "STR_dungeonLockedTreasureChest";
				break;
			case MiniHexDungeon.EncounterType.RoyalChest:
				key = "STR_dungeonRoyalChest";
				break;
		}
		uiStaticMessageHud.Instance.ShowStaticMessage(FTKHub.Localized<TextMisc>(key), string.Empty);
	}
}
