using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// What the text and data tables read beyond the core scene: fresh statistics and a game definition
/// with two stages (GuardianForest in Tier1..Tier3, Arctic in Tier3..Tier5 without price scaling).
/// </summary>
public partial class Host
{
	public const string TablesGameDef = "Tables";

	/// <summary>
	/// The core scene plus what the table jobs read: lore persistence, fresh statistics, and the
	/// "Tables" game definition chosen and started (ActI: GuardianForest, Tier1..Tier3, towns x1.2;
	/// ActII: Arctic, Tier3..Tier5, towns x1.5, no price scaling; main dungeons of depth 3 with the
	/// explicit difficulties 1, 2, 3, 5).
	/// </summary>
	public static Host StartTables()
	{
		Host host = Start();
		host.BuildTables();
		host.Run(1);
		return host;
	}

	private void BuildTables()
	{
		BuildTablesGameDefinition();
	}

	private void BuildTablesGameDefinition()
	{
		GameObject defGo = new GameObject(TablesGameDef);
		defGo.SetActive(false);
		defGo.transform.SetParent(GameDefManager.Instance.transform, false);
		GameDefinition def = defGo.AddComponent<GameDefinition>();
		def.m_RealmProperties = new Dictionary<FTK_realm.ID, RealmProperties>();
		def.m_RealmProperties[FTK_realm.ID.GuardianForest] = new RealmProperties { m_TownCostMultiplier = 1.2f };
		def.m_RealmProperties[FTK_realm.ID.Arctic] = new RealmProperties { m_TownCostMultiplier = 1.5f };
		def.m_DungeonTypeProperties[MiniHexDungeon.DungeonType.Main] = new DungeonTypePropteries { m_Depth = 3, m_StartDifficulty = DungeonTypePropteries.StartDungeonDifficulty.Explicit, m_ExplicitTable = new int[] { 1, 2, 3, 5 } };
		BuildStage(defGo, "ActI", FTK_realm.ID.GuardianForest, FTK_progressionTier.ID.Tier1, FTK_progressionTier.ID.Tier3, true);
		BuildStage(defGo, "ActII", FTK_realm.ID.Arctic, FTK_progressionTier.ID.Tier3, FTK_progressionTier.ID.Tier5, false);
		defGo.SetActive(true);
		GameDefManager.Instance.m_GameDefinitions[TablesGameDef] = def;
		uiStartGame.Instance.m_GameDefName = TablesGameDef;
		def.Initialize(new FTK_realm.ID[] { FTK_realm.ID.GuardianForest, FTK_realm.ID.Arctic });
		def.StartGame(null);
	}

	private static void BuildStage(GameObject _def, string _name, FTK_realm.ID _realm, FTK_progressionTier.ID _start, FTK_progressionTier.ID _end, bool _priceScale)
	{
		GameObject stageGo = new GameObject(_name);
		stageGo.transform.SetParent(_def.transform);
		GameStage stage = stageGo.AddComponent<GameStage>();
		stage.m_ProgressID = _name;
		stage.m_Realms = new FTK_realm.ID[] { _realm };
		stage.m_ProgressionStart = _start;
		stage.m_ProgressionEnd = _end;
		stage.m_AllocatedRounds = 20;
		stage.m_AllowPriceScale = _priceScale;
		GameObject questGo = new GameObject(_name + "Quest");
		questGo.transform.SetParent(stageGo.transform);
		questGo.AddComponent<StoryQuest>().m_Data = new FTK_storyQuest();
	}
	/// <summary>A town POI on a tile of the realm (kept asleep: only its place and realm are read).</summary>
	public MiniHexTown BuildTownPoi(FTK_realm.ID _realm)
	{
		GameObject go = new GameObject("TownTile");
		go.SetActive(false);
		HexInfo info = go.AddComponent<HexInfo>();
		info.m_Realm = _realm;
		HexLand land = go.AddComponent<HexLand>();
		land.m_HexInfo = info;
		MiniHexTown town = go.AddComponent<MiniHexTown>();
		town.m_HexLand = land;
		return town;
	}

	/// <summary>A shopper: a character with its stats (kept asleep: only its shop modifier is read).</summary>
	public CharacterOverworld BuildShopper()
	{
		GameObject go = new GameObject("Shopper");
		go.SetActive(false);
		CharacterOverworld cow = go.AddComponent<CharacterOverworld>();
		cow.m_CharacterStats = go.AddComponent<CharacterStats>();
		return cow;
	}

	/// <summary>A main-dungeon POI of the kind (kept asleep: its kind and depth are read).</summary>
	public MiniHexDungeon BuildDungeonPoi(FTK_dungeonEncounter.ID _id)
	{
		GameObject go = new GameObject("Dungeon");
		go.SetActive(false);
		MiniHexDungeon dungeon = go.AddComponent<MiniHexDungeon>();
		dungeon.m_ID = _id;
		return dungeon;
	}
}
