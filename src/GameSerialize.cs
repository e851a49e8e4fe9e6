/*
 * Saves and loads a whole game session: game info, the hex map, global game states and per-player
 * data. On save, the data is serialized to JSON with FullSerializer, encoded as UTF-16,
 * gzip-compressed through lzip and written to disk. On load, the file is decompressed and
 * deserialized, then the map is rebuilt over Photon by a coroutine on the SerializeGO scene
 * object. That coroutine pauses in batches until every client reports ready. Only after the map
 * exists are the global states restored and the caller's callback run, and DeserializeFinal is a
 * separate later step. PlayerSaveGameID encodes a player identity as a one-character type code
 * followed by the ID text.
 */
using UnityEngine;
using System.Collections;
using FullInspector;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds the global game-flow and game-logic state strings plus the quest table, flattened into two
/// arrays that share an index.
/// </summary>
public class GameStatesSerialize
{
    public string m_GameLogicStates;
    public string m_GameFlowStates;
    public FTKPlayerID m_PlayerCurrentTurn;
    public bool m_CurrentPlayerInOW;
    public Quest[] m_QuestList;
    public int[] m_QuestIDs;
    public List<string> m_AirShipStates;
    public bool m_IsAutoSave;

    public GameStatesSerialize()
    {
    }

    public void Serialize(bool _isAutoSave)
    {
        m_GameFlowStates = GameFlow.Instance.StateDataSerialize(true);
        // True only when the movement state machine's active state is named "Tracking".
        m_CurrentPlayerInOW = Movement.Instance.m_MovementFSM.ActiveStateName == "Tracking";
        m_PlayerCurrentTurn = GameFlowMC.Instance.m_PlayerCurrentTurn;
        m_GameLogicStates = GameLogic.Instance.StateDataSerialize(true);
        m_QuestList = new Quest[GameLogic.Instance.m_QuestTable.Count];
        m_QuestIDs = new int[GameLogic.Instance.m_QuestTable.Count];
        m_IsAutoSave = _isAutoSave;

        // Walks the quest table once, so m_QuestIDs[i] is always the key of m_QuestList[i];
        // Deserialize relies on this pairing.
        int loop = 0;
        foreach (KeyValuePair<int, Quest> kvp in GameLogic.Instance.m_QuestTable)
        {
            m_QuestIDs[loop] = kvp.Key;
            m_QuestList[loop++] = kvp.Value;
        }
    }

    public void Deserialize()
    {
        // Writes each saved quest back under its key, replacing an entry with the same ID; keys
        // already in the table that aren't in the save are left alone.
        for (int i = 0; i < m_QuestIDs.Length; ++i)
        {
            GameLogic.Instance.m_QuestTable[m_QuestIDs[i]] = m_QuestList[i];
        }

        // Flow state is restored before logic state, and both after the quests are back in the
        // table.
        GameFlow.Instance.StateDataDeserialize(m_GameFlowStates, true);
        GameLogic.Instance.StateDataDeserialize(m_GameLogicStates, true);
    }
}

/// <summary>
/// Holds what is needed to recreate one player's overworld character: its Photon instantiation data
/// and the state strings of the character and its stats.
/// </summary>
public class PlayerSerialize
{
    public object[] m_InstData;
    public FTKPlayerID m_PlayerID;
    public string m_CharacterName;
    public string m_StateCOWData;
    public string m_StateCSData;

    public PlayerSerialize()
    {
    }

    public void Serialize(FTKPlayerID _playerID)
    {
        m_PlayerID = _playerID;
        CharacterOverworld _player = FTKHub.Instance.GetCharacterOverworldByFID(_playerID);
        m_CharacterName = _player.m_PlayerName;
        // The Photon instantiation data is stored as is; Deserialize reads fixed positions out of
        // it.
        m_InstData = _player.m_PhotonView.instantiationData;
        m_StateCOWData = _player.StateDataSerialize(true);
        m_StateCSData = _player.m_CharacterStats.StateDataSerialize(true);
    }

    public void Deserialize(int _photonID, bool _onlyLocalPlayer)
    {
        GridEditor.FTK_playerGameStart.SkinType skinType = GridEditor.FTK_playerGameStart.SkinType.None;
        GridEditor.FTK_customizeHelmet.ID helmetType = GridEditor.FTK_customizeHelmet.ID.None;
        GridEditor.FTK_customizeBackpack.ID backpackType = GridEditor.FTK_customizeBackpack.ID.None;
        // Cosmetic choices are read from slots 11 to 13 only when the array is longer than 11
        // entries; shorter arrays load with None for skin, helmet and backpack.
        if (11 < m_InstData.Length)
        {
            skinType = (GridEditor.FTK_playerGameStart.SkinType)m_InstData[11];
            helmetType = (GridEditor.FTK_customizeHelmet.ID)m_InstData[12];
            backpackType = (GridEditor.FTK_customizeBackpack.ID)m_InstData[13];
        }
        // Slot 1 and slots 4 to 6 are cast to int, slot 3 to string and slots 7 to 9 to Color, so
        // the saved array must keep those types at those positions.
        CharacterOverworld _player = FTKHub.Instance.CreatePlayerDeserialize((int)m_InstData[1], _photonID, (string)m_InstData[3], (int)m_InstData[4], (int)m_InstData[5], (int)m_InstData[6], (Color)m_InstData[7], (Color)m_InstData[8], (Color)m_InstData[9], _onlyLocalPlayer,
            skinType, helmetType, backpackType);
        // The overworld character's state is sent by RPC to all clients including this one, before
        // the stats state.
        _player.RPCAllSelf("StateDataDeserialize", new object[] { m_StateCOWData, true });
        _player.m_CharacterStats.RPCAllSelf("StateDataDeserialize", new object[] { m_StateCSData, true });
    }
}

/// <summary>
/// Identifies a player in a save as a one-character type code followed by the ID text, for example
/// SteamUID with "123" encodes as "s123".
/// </summary>
public class PlayerSaveGameID
{
    public enum Type { None = -1, SteamUID, OnlineName };

    public Type m_Type;
    public string m_ID;

    struct TypeCharCode { public TypeCharCode(Type _type, char _char) { m_Type = _type; m_Char = _char; } public Type m_Type; public char m_Char; }
    /// <summary>
    /// Lookup table between type and code character, searched linearly in both directions.
    /// </summary>
    static TypeCharCode[] gCharCodes = {new TypeCharCode(Type.SteamUID, 's'), 
                                        new TypeCharCode(Type.OnlineName, 'n') };

    public PlayerSaveGameID()
    {
        m_Type = Type.None;
        m_ID = string.Empty;
    }

    public PlayerSaveGameID(Type _t, string _id)
    {
        m_Type = _t;
        m_ID = _id;
    }

    /// <summary>
    /// Expects at least one character: the first is the type code and the rest is the ID, so "nBob"
    /// gives OnlineName and "Bob".
    /// </summary>
    public PlayerSaveGameID(string _s)
    {
        char[] dest = new char[1];
        _s.CopyTo(0, dest, 0, 1);
        m_Type = CodeToType(dest[0]);
        m_ID = _s.Substring(1);
    }

    /// <summary>
    /// Any unknown code character falls back to OnlineName.
    /// </summary>
    public static Type CodeToType(char _char)
    {
        foreach (TypeCharCode t in gCharCodes)
        {
            if (t.m_Char == _char) return t.m_Type;
        }
        return Type.OnlineName; // Default to online name
    }

    /// <summary>
    /// A type missing from the table, such as None, gets the first entry's code 's', so None
    /// round-trips as SteamUID.
    /// </summary>
    static char TypeToCode(Type _type)
    {
        foreach (TypeCharCode t in gCharCodes)
        {
            if (t.m_Type == _type) return t.m_Char;
        }

        return gCharCodes[0].m_Char;
    }

    public string GetEncodedString()
    {
        return TypeToCode(m_Type) + m_ID;
    }
}

public class GameSerialize
{
    /// <summary>
    /// Summary header of a save; GetGameInfo returns only this, built as a copy.
    /// </summary>
    [Serializable]
    public class GameInfo
    {
        public string  m_Version;
        public string m_GameDefinition;
        public string m_GameRoomName;
        public GameLogic.GameMode m_GameType;
        public GridEditor.FTK_gameDifficulty.ID m_Diff;
        public DateTime m_SaveTime;
        public int m_GameDay;
        public float m_Duration;
        public TimeOfDayProperties.TimeOfDay m_TOD;
        public bool m_IsAutoSave;
        /// <summary>
        /// Starting the arrays empty means a default-built instance can still go through the copy
        /// constructor's Clone calls.
        /// </summary>
        public string[] m_PlayedWith = new string[0];
        public GridEditor.FTK_playerGameStart.ID[] m_PlayedWithClass = new GridEditor.FTK_playerGameStart.ID[0];
        public int[] m_PlayedWithLevel = new int[0];

        public GameInfo()
        {
        }

        public GameInfo(GameInfo _gi)
        {
            m_GameDefinition = _gi.m_GameDefinition;
            m_GameRoomName = _gi.m_GameRoomName;
            m_GameType = _gi.m_GameType;
            m_SaveTime = _gi.m_SaveTime;
            m_Version = _gi.m_Version;
            m_Diff = _gi.m_Diff;
            m_TOD = _gi.m_TOD;
            m_Duration = _gi.m_Duration;
            m_GameDay = _gi.m_GameDay;
            // Arrays are cloned so the copy does not share array instances with the source.
            m_PlayedWith = (string[])_gi.m_PlayedWith.Clone();
            m_PlayedWithClass = (GridEditor.FTK_playerGameStart.ID[])_gi.m_PlayedWithClass.Clone();
            m_PlayedWithLevel = (int[])_gi.m_PlayedWithLevel.Clone();
            m_IsAutoSave = _gi.m_IsAutoSave;
        }
    }
    public GameInfo     m_GameInfo;
    public HexMapSerialize m_Map;
    public GameStatesSerialize m_GameStates;
    public float m_Duration = 0.0f;
    public String[] m_OnlinePlayerIDs;
    public PlayerSerialize[] m_PlayerSerialize;

    /// <summary>
    /// Stored by DeserializeMapAndStates and called once the map coroutine has finished.
    /// </summary>
    uiStartGame.OnLoadGameFinishedDelegate m_LoadCallback;

    /// <summary>
    /// Builds the whole save from live singletons and writes it compressed to _filename; nothing is
    /// written when compression fails.
    /// </summary>
    public static void Save(string _filename, Dictionary<FTKPlayerID, PlayerSerialize> _playerData, bool _isAutoSave)
    {
        GameSerialize serializeObject = new GameSerialize();
        GameInfo gameInfo = new GameInfo();
        gameInfo.m_Version = FTKVersion.Instance.GetVersion();
        gameInfo.m_GameDefinition = GameDefinition.Instance.Name;
        gameInfo.m_GameRoomName = PlayerPrefs.GetString("RoomMsg");
        gameInfo.m_GameType = GameLogic.Instance.m_GameMode;
        gameInfo.m_Diff = GameFlow.Instance.m_GameDifficulty;
        gameInfo.m_TOD = FTKHub.Instance.m_TimeOfDayProperties.m_CurrentTOD;
        // The saved duration adds the loaded game's duration to this session's play time so far.
        gameInfo.m_Duration = GameLogic.Instance.m_Duration + FTKGameStats.Inst.GetGameDuration();
        gameInfo.m_SaveTime = DateTime.UtcNow;
        gameInfo.m_GameDay = GameFlow.Instance.CurrentGameDay;
        // The three PlayedWith arrays are parallel and follow the order of m_CharacterOverworlds.
        gameInfo.m_PlayedWith = new string[FTKHub.Instance.m_CharacterOverworlds.Count];
        gameInfo.m_PlayedWithClass = new GridEditor.FTK_playerGameStart.ID[FTKHub.Instance.m_CharacterOverworlds.Count];
        gameInfo.m_PlayedWithLevel = new int[FTKHub.Instance.m_CharacterOverworlds.Count];
        gameInfo.m_IsAutoSave = _isAutoSave;

        int count = 0;
        foreach (CharacterOverworld p in FTKHub.Instance.m_CharacterOverworlds)
        {
            gameInfo.m_PlayedWith[count] = p.m_CharacterStats.m_CharacterName;
            gameInfo.m_PlayedWithClass[count] = p.m_CharacterStats.m_CharacterClass;
            gameInfo.m_PlayedWithLevel[count++] = p.m_CharacterStats.m_PlayerLevel;
        }

        serializeObject.m_GameInfo = gameInfo;
        serializeObject.m_Duration = gameInfo.m_Duration;  // redundant just to better aligned with other member name
        serializeObject.m_Map = new HexMapSerialize();
        serializeObject.m_Map.Serialize(true);

        serializeObject.m_GameStates = new GameStatesSerialize();
        serializeObject.m_GameStates.Serialize(_isAutoSave);

        // Players are saved in m_IngamePlayerIDs order; every such ID must be a key of
        // _playerData, or the Dictionary indexer throws KeyNotFoundException.
        serializeObject.m_PlayerSerialize = new PlayerSerialize[GameFlowMC.Instance.m_IngamePlayerIDs.Count];
        count = 0;
        foreach (FTKPlayerID id in GameFlowMC.Instance.m_IngamePlayerIDs)
        {
            serializeObject.m_PlayerSerialize[count++] = _playerData[id];
        }

        string json = SerializationHelpers.SerializeToContent<GameSerialize, FullInspector.FullSerializerSerializer>(serializeObject);
        byte[] compressed = Compress(json);
        if (compressed != null)
        {
            System.IO.File.WriteAllBytes(_filename, compressed);
        }
        else
        {
            Debug.Log("Save game compress failed");
            FTKGameStats.Inst.SendCustomStats("zipError", new Dictionary<string, object> { { "Func", "SaveGame" } });
        }

	}

    /// <summary>
    /// Encodes the string as UTF-16 (two bytes per char) and gzips it into a buffer 18 bytes larger
    /// than the input, the size of a gzip header and trailer. A positive result is the compressed
    /// length and is copied into an exact-size array, so a 100-char string gives a 200-byte source
    /// and a 218-byte buffer. A result of zero or less returns null.
    /// </summary>
    public static byte[] Compress(string _s)
    {
        byte[] source = System.Text.Encoding.Unicode.GetBytes(_s);
        int len = source.Length + 18;
        byte[] dest = new byte[len];
        int res = lzip.gzip(source, dest, 1, true, true);
        if (res > 0)
        {
            byte[] compressed = new byte[res];
            System.Buffer.BlockCopy(dest, 0, compressed, 0, res);
            return compressed;
        }
        return null;
    }
    
    /// <summary>
    /// The output buffer is sized from lzip.gzipUncompressedSize and decoded as UTF-16, matching
    /// Compress. On failure it returns an empty string, and _gzres holds lzip's result code for the
    /// caller.
    /// </summary>
    public static string Decompress(byte[] _b, ref int _gzres)
    {
        byte[] source = new byte[lzip.gzipUncompressedSize(_b)];
        _gzres = lzip.unGzip(_b, source, true, true);
        if (_gzres > 0)
        {
            return System.Text.Encoding.Unicode.GetString(source);
        }
        Debug.Log("Uncompress Error " + _gzres);
        return string.Empty;
    }

    /// <summary>
    /// Restores the saved play time into GameLogic so a later Save adds this session to it, then
    /// starts the map and state rebuild, which finishes asynchronously.
    /// </summary>
    public static void Load(GameSerialize _gs, uiStartGame.OnLoadGameFinishedDelegate _onFinished)
    {
        Debug.LogFormat("Resuming version {0}, difficulty {1}", _gs.m_GameInfo.m_Version, _gs.m_GameInfo.m_Diff);
        GameLogic.Instance.m_Duration = _gs.m_GameInfo.m_Duration;

        _gs.DeserializeMapAndStates(_onFinished);
    }


    public static void Load(string _filename, uiStartGame.OnLoadGameFinishedDelegate _onFinished)
    {
        byte[] saveData = System.IO.File.ReadAllBytes(_filename);
        int gzres = 0;
        string uncompressedData = Decompress(saveData, ref gzres);
        // A negative decompression code is only reported as a "loadError" stat; deserialization is
        // still attempted on the returned text.
        if (gzres < 0)
        {
            FTKGameStats.Inst.SendCustomStats("loadError", new Dictionary<string, object> { { "Load",  gzres.ToString() } });
        }

        GameSerialize gs = FullInspector.SerializationHelpers.DeserializeFromContent<GameSerialize, FullInspector.FullSerializerSerializer>(uncompressedData);
        Load(gs, _onFinished);

    }

    /// <summary>
    /// Reads and decodes a save file like Load does, but returns the object without applying
    /// anything to the game.
    /// </summary>
    public static GameSerialize GetGameSerialize(string _filename)
    {
        byte[] saveData = System.IO.File.ReadAllBytes(_filename);
        int gzres = 0;
        string uncompressedData = Decompress(saveData, ref gzres);
        if (gzres < 0)
        {
            FTKGameStats.Inst.SendCustomStats("loadError", new Dictionary<string, object> { { "Load", gzres.ToString() } });
        }

        GameSerialize com = FullInspector.SerializationHelpers.DeserializeFromContent<GameSerialize, FullInspector.FullSerializerSerializer>(uncompressedData);
        return com;
    }

    /// <summary>
    /// Returns a copy of the save's header, or null if decompression reports a negative code or any
    /// exception is thrown while reading or parsing.
    /// </summary>
    public static GameInfo GetGameInfo(string _filename)
    {
        try {
            byte[] saveData = System.IO.File.ReadAllBytes(_filename);
            int gzres = 0;
            string uncompressedData = Decompress(saveData, ref gzres);
            if (gzres < 0)
            {
                FTKGameStats.Inst.SendCustomStats("loadError", new Dictionary<string, object> { { "Load", gzres.ToString() } });
                return null;
            }

            GameSerialize com = FullInspector.SerializationHelpers.DeserializeFromContent<GameSerialize, FullInspector.FullSerializerSerializer>(uncompressedData);
            GameInfo g = new GameInfo(com.m_GameInfo);
            return g;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Map rebuilding runs as a coroutine, so the callback is kept in a field until
    /// OnMapDeserializeFinished runs.
    /// </summary>
    public void DeserializeMapAndStates(uiStartGame.OnLoadGameFinishedDelegate _onFinished)
    {
        m_LoadCallback = _onFinished;
        m_Map.Deserialize(OnMapDeserializeFinished);
    }
    /// <summary>
    /// Called when the map coroutine ends: map info is computed here and on the other clients,
    /// global states are restored, and the load callback receives this object.
    /// </summary>
    public void OnMapDeserializeFinished()
    {
        GameDefinition.Instance.ComputeMapInfo();
        GameEventManager.Instance.RPCAllButSelf("ComputeMapInfo", null);
        m_GameStates.Deserialize();
        m_LoadCallback(this);
    }

    /// <summary>
    /// Sends the saved current-turn player to the game flow by RPC, then hands this object and the
    /// caller's callback to GameLogic's final step.
    /// </summary>
    public void DeserializeFinal(Action _onFinished)
    {
        GameFlowMC.Instance.RPC("SetPlayerCurrentTurn", new object[] { m_GameStates.m_PlayerCurrentTurn });
        GameLogic.Instance.DeserializeFinal(this, _onFinished);
    }
}

/// <summary>
/// Snapshot of the map: big hexes, border hexes, towns and other mini hexes, each stored as
/// parallel arrays that share an index.
/// </summary>
public class HexMapSerialize
{
    public string[] m_BigHexArray;
    public bool[] m_BigHexIsOceanArray;
    public Vector3[] m_BigHexPosArray;
    public float[] m_BigHexRotArray;

    public int[][] m_HexLandRevealArray;
    public int[][] m_CloudRevealArray;
    public int[][] m_DarkCloudArray;

    public Vector3[] m_BorderHexPosArray;
    public float[] m_BorderHexRotArray;

    public string[] m_TownStateDataArray;
    public string[] m_MiniHexStateDataArray;

    public string[] m_MiniHexArray;

    public object[][] m_TownInstArray;
    public object[][] m_MiniHexInstArray;

    /// <summary>
    /// With _serialzeGameData false, town and mini-hex state strings are left empty and the
    /// transient mini-hex types in the switch are skipped.
    /// </summary>
    public void Serialize(bool _serialzeGameData)
    {
        // ---------------------------------------------------------------------
        //update the FTKHex datastructure
        m_BigHexArray = new string[GameFlowMC.Instance.m_HexInfos.Count];
        m_BigHexIsOceanArray = new bool[GameFlowMC.Instance.m_HexInfos.Count];
        m_BigHexPosArray = new Vector3[GameFlowMC.Instance.m_HexInfos.Count];
        m_BigHexRotArray = new float[GameFlowMC.Instance.m_HexInfos.Count];

        m_HexLandRevealArray = new int[GameFlowMC.Instance.m_HexInfos.Count][];
        m_CloudRevealArray = new int[GameFlowMC.Instance.m_HexInfos.Count][];
        m_DarkCloudArray = new int[GameFlowMC.Instance.m_HexInfos.Count][];

        m_BorderHexPosArray = new Vector3[GameFlowMC.Instance.m_BorderHexInfos.Count];
        m_BorderHexRotArray = new float[GameFlowMC.Instance.m_BorderHexInfos.Count];

        int count = 0;
        foreach (HexInfo h in GameFlowMC.Instance.m_HexInfos)
        {
            // Stripping "(Clone)" leaves the prefab name that LoadCR passes to
            // PhotonNetwork.InstantiateSceneObject.
            m_BigHexArray[count] = h.name.Replace("(Clone)", string.Empty);
            m_BigHexIsOceanArray[count] = GridEditor.FTK_realmDB.Get(h.m_Realm).m_IsOcean;
            m_BigHexPosArray[count] = h.transform.position;
            // Only the Y rotation is kept; LoadCR rebuilds the rotation from Euler angles (0, y,
            // 0).
            m_BigHexRotArray[count] = h.transform.rotation.eulerAngles.y;
            m_HexLandRevealArray[count] = h.GetHexLandRevealArray();
            m_CloudRevealArray[count] = h.GetCloudRevealArray();
            m_DarkCloudArray[count++] = h.GetDarkCloudArray();
        }

        count = 0;
        foreach (HexInfo h in GameFlowMC.Instance.m_BorderHexInfos)
        {
            m_BorderHexPosArray[count] = h.transform.position;
            m_BorderHexRotArray[count++] = h.transform.rotation.eulerAngles.y;
        }


        // ---------------------------------------------------------------------
        // we also need to serialize the states 
        // so that the players can start where they left off when the game ends
        // also some state need to be deseralized before the game actually starts
        int totalMiniHexTypeCount = 0;
        int totalTownCount = 0;
        // First pass only counts entries to size the arrays; for example 3 Town entries and 5
        // entries across the other kept types give town arrays of length 3 and mini-hex arrays of
        // length 5.
        foreach (MiniHexInfo.MiniHexType mhl in GameLogic.Instance.m_MiniHexList.Keys)
        {
            if (!_serialzeGameData)
            {
                switch (mhl)
                {
                    case MiniHexInfo.MiniHexType.Enemy:    // mini hex enemy and the enemy camp is not suppose to save
                    case MiniHexInfo.MiniHexType.EnemyCamp:
                    case MiniHexInfo.MiniHexType.Poison:
                    case MiniHexInfo.MiniHexType.Fire:
                    case MiniHexInfo.MiniHexType.Volcano:
                    case MiniHexInfo.MiniHexType.MiniEncounter:
                        continue;
                }
            }
            List<MiniHexInfo> hexList = GameLogic.Instance.GetPOIList(mhl);
            if (mhl == MiniHexInfo.MiniHexType.Town)
            {
                totalTownCount += hexList.Count; 
            }
            else
            {
                totalMiniHexTypeCount += hexList.Count;
            }
        }

        m_TownInstArray = new object[totalTownCount][];
        m_TownStateDataArray = new string[totalTownCount];

        // Towns are written in m_HexInfos order for hexes with a town ID, the same order LoadCR
        // walks when it recreates them, so town index n lines up on both sides.
        count = 0;
        foreach (HexInfo h in GameFlowMC.Instance.m_HexInfos)
        {
            if (h.m_TownID != GridEditor.FTK_townStats.ID.None)
            {
                m_TownInstArray[count] = h.m_TownHexLand.m_POI.GetInstantiationData();

                if (_serialzeGameData)
                {
                    m_TownStateDataArray[count] = h.m_TownHexLand.m_POI.StateDataSerialize(true);
                }
                else
                {
                    m_TownStateDataArray[count] = string.Empty;
                }

                count++;
            }
        }

        // when we deal with initialization stuff, if the _serializeGameData is false
        // we skip Enemy, EnemyCamp, Poison, Fire, Volcano, and MiniEncounter
        // then spawnning Poison, Fire and Volcano, need to check if there's an POI in that location, if there is, then pass
        m_MiniHexArray = new string[totalMiniHexTypeCount];
        m_MiniHexInstArray = new object[totalMiniHexTypeCount][];
        m_MiniHexStateDataArray = new string[totalMiniHexTypeCount];
        count = 0;
        // Second pass repeats the first pass's filters so the filled entries match the counts used
        // to size the arrays.
        foreach (MiniHexInfo.MiniHexType mhl in GameLogic.Instance.m_MiniHexList.Keys)
        {
            if (mhl == MiniHexInfo.MiniHexType.Town) continue;

            if (!_serialzeGameData)
            {
                switch (mhl)
                {
                    case MiniHexInfo.MiniHexType.Enemy:
                    case MiniHexInfo.MiniHexType.EnemyCamp:
                    case MiniHexInfo.MiniHexType.Poison:
                    case MiniHexInfo.MiniHexType.Fire:
                    case MiniHexInfo.MiniHexType.Volcano:
                    case MiniHexInfo.MiniHexType.MiniEncounter:
                        continue;
                }

            }
            List<MiniHexInfo> hexList = GameLogic.Instance.GetPOIList(mhl);
            if (hexList == null)
            {
                continue;
            }
            foreach (MiniHexInfo h in hexList)
            {
                m_MiniHexInstArray[count] = h.GetInstantiationData();
                if (_serialzeGameData)
                {
                    m_MiniHexStateDataArray[count] = h.StateDataSerialize(true);
                }
                else
                {
                    m_MiniHexStateDataArray[count] = string.Empty;
                }
                m_MiniHexArray[count] = h.name.Replace("(Clone)", string.Empty);
                count++;
            }
        }
    }

    /// <summary>
    /// Writes the map snapshot as plain JSON text, without the compression GameSerialize.Save uses.
    /// </summary>
    public static void Save(string _filename, bool _isSerializeGameData)
    {
        HexMapSerialize serializeObject = new HexMapSerialize();
        serializeObject.Serialize(_isSerializeGameData);
        string json = FullInspector.SerializationHelpers.SerializeToContent<HexMapSerialize, FullInspector.FullSerializerSerializer>(serializeObject);
        System.IO.File.WriteAllText(_filename, json);
    }

    /// <summary>
    /// Rebuilding happens in a coroutine on the scene's SerializeGO; _onFinished runs when it ends.
    /// </summary>
    public void Deserialize(Action _onFinished)
    {
        SerializeGO.Instance.Deserialize(this, _onFinished);
    }
}
/// <summary>
/// Scene component that runs the load coroutines and some UI coroutines.
/// </summary>
public class SerializeGO : MonoBehaviour
{
    private static SerializeGO gSerializeGO;
	public PhotonLagSimulationGui m_LagSim;

    /// <summary>
    /// Looks the component up in the scene on first use and caches it; it stays null if none
    /// exists.
    /// </summary>
    public static SerializeGO Instance
    {
        get
        {
            if (gSerializeGO == null)
            {
                gSerializeGO = FindObjectOfType<SerializeGO>();
            }
            return gSerializeGO;
        }
    }

    [NonSerialized]
    public bool m_BugFormShowing = false;
    /// <summary>
    /// Threshold in seconds (about 1/30) for InitializePOIMapData's run time; above it, LoadCR
    /// pauses for a client sync.
    /// </summary>
    public float m_YieldTime = 0.033333335f;
    /// <summary>
    /// Number of instantiations between client sync pauses in LoadCR.
    /// </summary>
    public int m_InstantiateBatch = 20;
    /// <summary>
    /// Key under which GameLogic counts clients that reported ready during map loading.
    /// </summary>
    static string LoadCRSync = "LoadCRSync";
    public bool m_ShowLog = true;

    public void Awake()
    {
		m_LagSim = GetComponent<PhotonLagSimulationGui>();
		// The lag simulation GUI is turned off outside development builds.
		if (m_LagSim && !FTKVersion.Instance.m_IsDevelopment)
		{
            m_LagSim.enabled = false;
		}
    }

    public void Deserialize(HexMapSerialize _mapSerialize, Action _onFinished)
    {
        StartCoroutine(LoadCR(_mapSerialize, _onFinished));
    }

    /// <summary>
    /// Recreates big hexes, border hexes, markers, towns and mini hexes in that order. batchCount
    /// runs across all phases, so with 20 per batch and 45 big hexes, pauses come after the 20th
    /// and 40th hex and the next one after 15 more spawns. Each pause yields a frame, asks for a
    /// client sync, and waits until the ready count reaches the number of unique clients.
    /// </summary>
    public IEnumerator LoadCR(HexMapSerialize _map, Action _onFinished)
    {
        int count = 0;
        int batchCount = 0;
        float lastTime = Time.realtimeSinceStartup;
        if(m_ShowLog) Debug.Log("Loading HexInfo");
        foreach (string h in _map.m_BigHexArray)
        {
            Vector3 pos = _map.m_BigHexPosArray[count];
            bool isOcean = _map.m_BigHexIsOceanArray[count];
            GridEditor.FTK_realm.ID realmID = GridEditor.FTK_realm.ID.None;
            // Ocean hexes get the game definition's ocean realm; the others pass None.
            if(isOcean)
            {
                realmID = GameDefinition.Instance.m_OceanRealm;
            }

            // Dark cloud data is passed only when the save has it, otherwise null.
            object dcParam = null;
            if (_map.m_DarkCloudArray != null)
                dcParam = _map.m_DarkCloudArray[count];

            // Instantiation parameters are a true flag, the land and cloud reveal arrays for this
            // hex, the realm and the dark cloud data.
            object[] param = new object[] { true, 
                                            _map.m_HexLandRevealArray[count],
                                            _map.m_CloudRevealArray[count],
                                            realmID,
                                            dcParam};
            GameObject go = PhotonNetwork.InstantiateSceneObject(h, pos, Quaternion.Euler(0.0f, _map.m_BigHexRotArray[count], 0.0f), 0, param);
            go.GetComponent<HexInfo>().PostAwake();
            count++;
            batchCount++;
            int modCount = batchCount % m_InstantiateBatch;
            if (modCount == 0)
            {
                yield return null;
                GameLogic.Instance.WaitForClientRPCComplete(LoadCRSync);

                while (GameLogic.Instance.m_ClientsReady[LoadCRSync] < uiStartGame.Instance.m_UniqueClients.Count)
                {
                    yield return null;
                }
                lastTime = Time.realtimeSinceStartup;
            }

        }

        HexGenerator.Instance.SpawnAllBorderHex(_map.m_BorderHexPosArray, _map.m_BorderHexRotArray);
        FTKHub.Instance.NetworkInstantisateMarker();
        count = 0;
        if (m_ShowLog) Debug.Log("Loading Towns");
        // Walks m_HexInfos in the same order Serialize used, so count indexes the matching town
        // state string.
        foreach (HexInfo hi in GameFlowMC.Instance.m_HexInfos)
        {
            if (hi.m_TownID != GridEditor.FTK_townStats.ID.None)
            {
                MiniHexTown mht = hi.CreateTown(true, _map.m_TownStateDataArray[count++]);
                batchCount++;
                int modCount = batchCount % m_InstantiateBatch;
                if (modCount == 0)
                {
                    yield return null;
                    GameLogic.Instance.WaitForClientRPCComplete(LoadCRSync);

                    while (GameLogic.Instance.m_ClientsReady[LoadCRSync] < uiStartGame.Instance.m_UniqueClients.Count)
                    {
                        yield return null;
                    }
                    lastTime = Time.realtimeSinceStartup;
                }
            }
        }

        if (m_ShowLog) Debug.Log("Loading MiniHex");
        // Three passes over the same arrays: pass 0 spawns everything except air ships and
        // hazards, pass 1 only hazards, pass 2 only air ships. count goes up for every entry,
        // including skipped ones, so it always indexes the matching entry of the parallel arrays.
        for (int miniHexLoop = 0; miniHexLoop < 3; ++miniHexLoop) // see comment below about air ship fix
        {
            count = 0;
            foreach (string h in _map.m_MiniHexArray)
            {
                bool isAirShip = h == "MMairship";
                bool isHazard = (h == "MMchaos" || h == "MMpoison" || h == "MMcurse" || h == "MMfire" || h == "MMvolcano");
                // we need to first spawn towns bychange the order of the mini hexes because one of the states
                // the air ship needs to source in town, so we need to have the town instantiated bytheairship's time
                if(miniHexLoop == 0)
                {
                    if(isAirShip || isHazard)
                    {
                        count++;
                        continue;
                    }
                }
                if(miniHexLoop == 1)
                {
                    if(!isHazard)
                    {
                        count++;
                        continue;
                    }
                }
                if(miniHexLoop == 2)
                {
                    if(!isAirShip)
                    {
                        count++;
                        continue;
                    }
                }

                // Slots 1 and 2 of the saved instantiation data hold the hex land coordinates.
                HexLandID hli = new HexLandID((int)_map.m_MiniHexInstArray[count][1], (int)_map.m_MiniHexInstArray[count][2]);

                HexLand hl = FTKHub.Instance.GetHexLand(hli);

                bool abort = false;
                // hazard code
                if(isHazard && hl.GetPOI() != null)
                {
                    abort = true;
                }

                if (abort)
                {
                    count++;
                    continue;
                }
                // Slot 0 is set to true before instantiation, as with the big hexes' first
                // parameter.
                _map.m_MiniHexInstArray[count][0] = true;
                GameObject go = PhotonNetwork.InstantiateSceneObject(h, hl.transform.position, Quaternion.identity, 0, _map.m_MiniHexInstArray[count]);
                // The mini hex's saved state is sent by RPC to all clients including this one.
                go.GetComponent<MiniHexInfo>().RPCAllSelf("StateDataDeserialize", new object[] { _map.m_MiniHexStateDataArray[count], true });
                count++;
                batchCount++;
                int modCount = batchCount % m_InstantiateBatch;
                if (modCount == 0)
                {
                    yield return null;
                    GameLogic.Instance.WaitForClientRPCComplete(LoadCRSync);

                    while (GameLogic.Instance.m_ClientsReady[LoadCRSync] < uiStartGame.Instance.m_UniqueClients.Count)
                    {
                        yield return null;
                    }
                    lastTime = Time.realtimeSinceStartup;
                }
            }
        }

        // to fix hex land runestone spots, after deserialized it's when we link up runestone and runestone spots
        lastTime = Time.realtimeSinceStartup;
        GameLogic.Instance.InitializePOIMapData();

        if(m_ShowLog) Debug.Log("InitalizePOIMapData time " + (Time.realtimeSinceStartup - lastTime));

        // Pauses for a client sync only when POI initialization took longer than m_YieldTime.
        if (Time.realtimeSinceStartup - lastTime > m_YieldTime)
        {
            yield return null;
            GameLogic.Instance.WaitForClientRPCComplete(LoadCRSync);

            while (GameLogic.Instance.m_ClientsReady[LoadCRSync] < uiStartGame.Instance.m_UniqueClients.Count)
            {
                yield return null;
            }
            lastTime = Time.realtimeSinceStartup;
        }

        // We are now done. Finish loading  and set the map as rady to display on the client
        GameFlowMC.Instance.m_IsMapReady = true;

        // Must wait until the last yield since all players must be here
        yield return null;

        _onFinished();
    }

	/// <summary>
	/// Drops a quest marker each frame along the world Y axis while keeping it at the marker's X
	/// and Z. Each frame the speed grows by the drop acceleration and the height moves by speed
	/// times frame time, and the loop ends once the height is at or below the marker's world Y.
	/// </summary>
	public IEnumerator DropMarkerCoroutine(uiQuestMarker _marker, Vector3 _startPos)
	{
		float vel = VisualParams.Instance.m_QuestMarkDropStartVel;

		while (_startPos.y > _marker.m_WorldPos.y)
		{
			Vector3 p = _startPos;
			vel += VisualParams.Instance.m_QuestMarkDropAcc * Time.deltaTime;
			p.y += vel * Time.deltaTime;
			{
				Vector3 pp = _marker.m_WorldPos; _startPos = new Vector3(pp.x, p.y, pp.z);
			}
			Vector3 _vpos = FTKHub.Instance.m_OverworldCamera.WorldToViewportPoint(_startPos);
			Vector3 pos;
			{
				Rect rr = FTKUI.Instance.m_MainCanvas.rect;
				// Viewport coordinates from 0 to 1 are turned into canvas-local ones centred on
				// zero; for a 1920-wide canvas and viewport X 0.75, X is 1440 - 960 = 480.
				pos.x = rr.width * _vpos.x - FTKUI.Instance.m_MainCanvas.rect.width / 2.0f;
			}
			{
				Rect rr = FTKUI.Instance.m_MainCanvas.rect;
				pos.y = rr.height * _vpos.y - FTKUI.Instance.m_MainCanvas.rect.height / 2.0f;
			}
			pos.z = 0;
			RectTransform rt = _marker.GetComponent<RectTransform>();
			rt.localPosition = pos;

			yield return null;
		}
		
		// After landing, the marker is put under its holder with its local transform kept
		// (worldPositionStays false) and its scale reset to one.
		_marker.transform.SetParent(_marker.m_MarkerHolder.transform, false);
		_marker.transform.localScale = Vector3.one;

		// Only non-ping markers clear the global wait-for-marker flag; every marker is flagged as
		// landed.
		if (!_marker.m_IsPing)
			MessageCoordinator.gWaitForMarker = false;
		_marker.m_MarkerLanded = true;
	}

    /// <summary>
    /// The showing flag stops a second request from starting another coroutine; it is set here and
    /// not cleared in this class.
    /// </summary>
    public void ShowBugForm(Action pAfterOpen = null)
    {
        if (m_BugFormShowing) return;
        m_BugFormShowing = true;
        StartCoroutine(ShowBugReport(pAfterOpen));
    }

    /// <summary>
    /// Waits a quarter second and then until no system dialog root is active, creates the bug
    /// report, and waits another quarter second for the form to initialize before showing it with
    /// the after-open callback.
    /// </summary>
    public IEnumerator ShowBugReport(Action pAfterOpen = null)
    {
        yield return new WaitForSeconds(0.25f);

        while (uiSystemDialog.Instance.m_DialogRoot.gameObject.activeInHierarchy)
            yield return null;

        uiSystemDialog.Instance.CreateBugReport();


        // While waiting for the form initialized

        // Waiting...
        yield return new WaitForSeconds(0.25f);
        uiSystemDialog.Instance.ShowBugForm(pAfterOpen);
    }

}
