/*
 * A value type identifying a seat by turn index and Photon id, with equality, hashing and a text
 * form built from those two numbers. The PhotonPlayer reference is left out of JSON and out of the
 * 8-byte Photon encoding; Deserialize looks it up again with PhotonPlayer.Find.
 */
using ExitGames.Client.Photon;
using Newtonsoft.Json;

/// <summary>
/// Names one seat in the game: its turn index and the Photon id of the client that plays it.
/// Two ids are equal when both numbers are.
/// </summary>
public struct FTKPlayerID
{
	/// <summary>
	/// Both numbers are -1, so Null never equals a seat with a real turn index.
	/// </summary>
	public static readonly FTKPlayerID Null = new FTKPlayerID(-1, -1);

	public int m_TurnIndex;
	public int m_PhotonID;
	[JsonIgnore]
	public PhotonPlayer m_PhotonPlayer;

	public FTKPlayerID(int _turnIndex, int _photonID)
	{
		m_TurnIndex = _turnIndex;
		m_PhotonID = _photonID;
		m_PhotonPlayer = PhotonPlayer.Find(_photonID);
	}

	public FTKPlayerID(PhotonPlayer _player)
	{
		// This constructor always sets turn index 0, whatever seat the player holds.
		m_TurnIndex = 0;
		m_PhotonID = _player.ID;
		m_PhotonPlayer = _player;
	}

	[JsonIgnore]
	public int TurnIndex { get { return m_TurnIndex; } }
	[JsonIgnore]
	public int PhotonID { get { return m_PhotonID; } }

	public bool IsLocal()
	{
		// Compares only the Photon id, so every seat held by this client counts as local whatever
		// its turn index.
		return m_PhotonID == PhotonNetwork.player.ID;
	}

	public CharacterOverworld GetCow()
	{
		return FTKHub.Instance.GetCharacterOverworldByFID(this);
	}

	public static bool operator ==(FTKPlayerID _a, FTKPlayerID _b)
	{
		return _a.m_TurnIndex == _b.m_TurnIndex && _a.m_PhotonID == _b.m_PhotonID;
	}

	public static bool operator !=(FTKPlayerID _a, FTKPlayerID _b)
	{
		return !(_a == _b);
	}

	public override bool Equals(object _o)
	{
		return _o is FTKPlayerID && this == (FTKPlayerID)_o;
	}

	public override int GetHashCode()
	{
		// Multiplication binds before XOR; for example, turn 2 and Photon id 5 give 794 ^ 5 = 799.
		return m_TurnIndex * 397 ^ m_PhotonID;
	}

	public override string ToString()
	{
		// Turn 2 and Photon id 5 print as "2:5".
		return m_TurnIndex + ":" + m_PhotonID;
	}

	public static byte[] Serialize(object _o)
	{
		FTKPlayerID fid = (FTKPlayerID)_o;
		// Two 4-byte ints, turn index first; Deserialize reads them back in the same order.
		byte[] bytes = new byte[8];
		int index = 0;
		Protocol.Serialize(fid.m_TurnIndex, bytes, ref index);
		Protocol.Serialize(fid.m_PhotonID, bytes, ref index);
		return bytes;
	}

	public static object Deserialize(byte[] _bytes)
	{
		int turnIndex, photonID;
		int index = 0;
		Protocol.Deserialize(out turnIndex, _bytes, ref index);
		Protocol.Deserialize(out photonID, _bytes, ref index);
		return new FTKPlayerID(turnIndex, photonID);
	}
}
