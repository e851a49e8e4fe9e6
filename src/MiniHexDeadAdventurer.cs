/*
 * Shows a dead adventurer's corpse as a map hex: on wake it reads the corpse ID from network
 * instantiation data, spawns that database entry's art at its position and fades the hex in.
 * LootCorpse, invoked as an RPC, sets the looted flag that the POI profile reports as cleared,
 * adds to a statistic and may reveal lore.
 */
using Google2u;
using GridEditor;
using StatsAchievements;
using UnityEngine;

public class MiniHexDeadAdventurer : MiniHexInfo
{
    public enum InstantiationDataDeadAdventurer
    {
        CorpseID = 3,
        COUNT = 4
    }

    public string m_CorpseID;

    [ExplicitSync]
    [FTKSerialize]
    public bool m_Looted;

    protected override void Awake()
    {
        base.Awake();
        // Slot 3 matches CorpseID in the enum above; the ID must be read before the next line
        // looks up the database entry.
        m_CorpseID = (string)m_PhotonView.instantiationData[3];
        AttachGameObject(UnityEngine.Object.Instantiate(GetDBEntry().m_ArtAsset, this.transform.position, Quaternion.identity), false);
        AppearHex(FTK_hexDecayTime.ID.Average, false);
    }

    public override bool IsEncounterable()
    {
        return true;
    }

    public override MiniHexInfo.PoiProfile GetPOIProfile()
    {
        MiniHexInfo.PoiProfile poiProfile = new MiniHexInfo.PoiProfile();
        poiProfile.m_Title = GetPOIDisplayValue();
        poiProfile.m_Effect = FTKHub.Localized<TextInfo>("STR_" + GetIDString() + "Effect");
        poiProfile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];
        poiProfile.m_StateCleared = m_Looted;
        return poiProfile;
    }

    public FTK_deadAdventurer GetDBEntry()
    {
        return FTK_deadAdventurerDB.GetDB().GetEntryByStringID(m_CorpseID);
    }

    [PunRPC]
    public void LootCorpse()
    {
        m_Looted = true;
        FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_DEAD_ADVENTURER, 1, true);
        // Lore is revealed only when the entry names an unlock, whose string is parsed into a
        // statistic ID.
        if (!string.IsNullOrEmpty(GetDBEntry().m_LoreUnlock))
        {
            FTK_statistic.ID enumV = FTK_statistic.GetEnum(GetDBEntry().m_LoreUnlock);
            FTK_statisticDB.Get(enumV).DoLoreReveal();
        }
    }

    public override void UpdateTurn(bool _isNewRound)
    {
        base.UpdateTurn(_isNewRound);
    }
}
