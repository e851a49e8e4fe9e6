/*
 * A value-type address for one small hex. It is compared and hashed by its two indices and packed
 * into eight bytes with the ExitGames Protocol helpers, and GetHexLand resolves it through
 * FTKHub.Instance.
 */
using ExitGames.Client.Photon;

/// <summary>
/// Names one small hex: the index of its big hex (HexInfo) and its index inside it.
/// NullHexLandID (-1, -1) names none.
/// </summary>
public struct HexLandID
{
	/// <summary>
	/// default(HexLandID) is (0, 0), a real address, not this null value.
	/// </summary>
	public static readonly HexLandID NullHexLandID = new HexLandID(-1, -1);

	public int m_BigIndex;
	public int m_SmallIndex;

	public HexLandID(int _bigIndex, int _smallIndex)
	{
		m_BigIndex = _bigIndex;
		m_SmallIndex = _smallIndex;
	}

	public HexLandID(HexLand _hexLand)
	{
		m_BigIndex = _hexLand.m_ParentIndex;
		m_SmallIndex = _hexLand.m_Index;
	}

	public HexLand GetHexLand()
	{
		return FTKHub.Instance.GetHexLand(this);
	}

	public static bool operator ==(HexLandID _a, HexLandID _b)
	{
		return _a.m_BigIndex == _b.m_BigIndex && _a.m_SmallIndex == _b.m_SmallIndex;
	}

	public static bool operator !=(HexLandID _a, HexLandID _b)
	{
		return !(_a == _b);
	}

	public override bool Equals(object _o)
	{
		return _o is HexLandID && this == (HexLandID)_o;
	}

	public override int GetHashCode()
	{
		// Multiplication binds before ^. For (2, 5): 2 * 397 = 794, then 794 ^ 5 = 799.
		return m_BigIndex * 397 ^ m_SmallIndex;
	}

	public override string ToString()
	{
		return m_BigIndex + "-" + m_SmallIndex;
	}

	public static byte[] Serialize(object _o)
	{
		HexLandID id = (HexLandID)_o;
		byte[] bytes = new byte[8];
		int index = 0;
		// Each int takes four bytes and advances index, so Deserialize must read the big index and
		// then the small one, in this same order.
		Protocol.Serialize(id.m_BigIndex, bytes, ref index);
		Protocol.Serialize(id.m_SmallIndex, bytes, ref index);
		return bytes;
	}

	public static object Deserialize(byte[] _bytes)
	{
		int big, small;
		int index = 0;
		Protocol.Deserialize(out big, _bytes, ref index);
		Protocol.Deserialize(out small, _bytes, ref index);
		return new HexLandID(big, small);
	}
}
