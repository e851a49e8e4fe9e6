/*
 * Builds a name-keyed registry of game definitions in Awake. It instantiates each prefab under
 * this object, then registers every child definition, skipping non-release ones in release builds.
 * Instance lazily finds and caches the scene's manager, and the lookups work only after Awake has
 * filled the dictionary.
 */
using UnityEngine;
using FullInspector;
using System.Collections.Generic;


public class GameDefManager : BaseBehavior
{
	public List<GameDefinition> m_GameDefPrefabs;

    [System.NonSerialized, HideInInspector]
	public Dictionary<string, GameDefinition> m_GameDefinitions;

    [System.NonSerialized]
    public string m_FirstGameDef;

    private static GameDefManager gGameDefManager = null;
    public static GameDefManager Instance
    {
        get
        {
            // Searches the scene only while nothing is cached; later calls reuse the first manager
            // found.
            if ( gGameDefManager == null )
                gGameDefManager = GameObject.FindObjectOfType<GameDefManager>();
            
            return gGameDefManager;
        }
    }

    private void FillList()
	{
        foreach (GameDefinition prefab in m_GameDefPrefabs)
        {
            GameDefinition gdef = Instantiate<GameDefinition>(prefab, transform);
        }

        // The Game Defintions List needs to part of the Game Def Manager, not game def itself.
        GameDefinition[] gameDefs = GetComponentsInChildren< GameDefinition >();

        m_GameDefinitions = new Dictionary<string, GameDefinition>();
        m_FirstGameDef = null;

        foreach ( GameDefinition def in gameDefs )
        {
            if (  FTKVersion.Instance.m_BuildType == FTKVersion.BuildType.Release 
               && def.m_BuildState != FTKVersion.BuildType.Release )
                    continue;

            // Instantiated copies carry Unity's "(Clone)" suffix; stripping it makes the keys
            // match the prefab names.
            def.name = def.name.Replace( "(Clone)", string.Empty );

            // A duplicate name overwrites the earlier entry, but the first name seen stays
            // recorded here.
            if ( m_FirstGameDef == null )
                m_FirstGameDef = def.name;

            m_GameDefinitions[ def.name ] = def;
        }
	}

    protected override void Awake()
    {
        base.Awake();
        FillList();
    }

    public GameDefinition GetGameDefByDisplayName(string _dname)
    {
        foreach ( GameDefinition def in m_GameDefinitions.Values )
        {
            string dname = FTKHub.Localized<Google2u.TextMenu>(def.m_DisplayName);
            if ( dname == _dname )
                return def;
        }

        return null;
    }

    public int GetGameDefIndex(string _dname)
    {
        int index = 0;

        foreach ( string name in m_GameDefinitions.Keys )
        {
            // An unknown name also returns 0, the same as the first key.
            if ( name == _dname )
                return index;
            index++;
        }
        return 0;
    }

    public GameDefinition GetGameDefByIndex(int _index)
    {
        int index = 0;
        // Counts keys the same way as GetGameDefIndex, so an index from there maps back to its
        // definition; an out-of-range index returns null.
        foreach ( string name in m_GameDefinitions.Keys )
        {
            if ( _index == index )
                return m_GameDefinitions[ name ];
            index++;
        }

        return null;

    }

	
}
