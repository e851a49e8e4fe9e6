/// <summary>
/// Base of the game's dictionary data assets (FTKDict_GenericBoss); each subclass holds its own
/// m_Dict.
/// </summary>
public class FTKDictionary
{
}
