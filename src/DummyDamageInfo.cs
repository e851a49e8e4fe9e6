using System;

/// <summary>
/// One hit's outcome sent with a hit effect: the damage dealt and the victim's health after it.
/// Crosses an RPC in serialized form (two ints).
/// </summary>
[Serializable]
public class DummyDamageInfo
{
	public int m_Damage;
	public int m_NewHealth;

	public static byte[] Serialize(object _obj)
	{
		DummyDamageInfo info = (DummyDamageInfo)_obj;
		byte[] bytes = new byte[8];
		BitConverter.GetBytes(info.m_Damage).CopyTo(bytes, 0);
		BitConverter.GetBytes(info.m_NewHealth).CopyTo(bytes, 4);
		return bytes;
	}

	public static object Deserialize(byte[] _bytes)
	{
		DummyDamageInfo info = new DummyDamageInfo();
		info.m_Damage = BitConverter.ToInt32(_bytes, 0);
		info.m_NewHealth = BitConverter.ToInt32(_bytes, 4);
		return info;
	}
}
