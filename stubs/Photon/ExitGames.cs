// Stand-in for the ExitGames.Client.Photon parts the game uses: the Photon Hashtable, custom type
// registration (PhotonPeer.RegisterType keeps each serialize/deserialize pair, used by PhotonView.RPC to
// send registered values through their byte form as the wire would) and the big-endian Protocol helpers.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public delegate byte[] SerializeMethod(object customObject);
	public delegate object DeserializeMethod(byte[] serializedCustomObject);

	/// <summary>Photon's Hashtable: a Dictionary whose indexer answers null for a missing key.</summary>
	public class Hashtable : Dictionary<object, object>
	{
		public Hashtable() { }
		public Hashtable(int capacity) : base(capacity) { }

		public new object this[object key]
		{
			get
			{
				object value;
				TryGetValue(key, out value);
				return value;
			}
			set { base[key] = value; }
		}
	}

	public class PhotonPeer
	{
		internal class CustomType
		{
			public Type Type;
			public byte Code;
			public SerializeMethod Serialize;
			public DeserializeMethod Deserialize;
		}

		internal static readonly Dictionary<Type, CustomType> s_TypeDict = new Dictionary<Type, CustomType>();
		internal static readonly Dictionary<byte, CustomType> s_CodeDict = new Dictionary<byte, CustomType>();

		/// <summary>Registers a custom type; false when the type or its code is already taken.</summary>
		public static bool RegisterType(Type customType, byte code, SerializeMethod serializeMethod, DeserializeMethod constructor)
		{
			if (s_TypeDict.ContainsKey(customType) || s_CodeDict.ContainsKey(code))
			{
				return false;
			}
			CustomType ct = new CustomType { Type = customType, Code = code, Serialize = serializeMethod, Deserialize = constructor };
			s_TypeDict.Add(customType, ct);
			s_CodeDict.Add(code, ct);
			return true;
		}

		/// <summary>
		/// What the receiving side gets for a value sent over the wire: registered custom types go through
		/// their serialize/deserialize pair (also inside arrays, which arrive as new
		/// arrays), everything else as it is.
		/// </summary>
		internal static object WireCopy(object value)
		{
			if (value == null)
			{
				return null;
			}
			CustomType ct;
			if (s_TypeDict.TryGetValue(value.GetType(), out ct))
			{
				return ct.Deserialize(ct.Serialize(value));
			}
			Array arr = value as Array;
			if (arr != null && arr.Rank == 1)
			{
				Array copy = Array.CreateInstance(value.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					copy.SetValue(WireCopy(arr.GetValue(i)), i);
				}
				return copy;
			}
			return value;
		}
	}

	/// <summary>Photon's big-endian number writers/readers for custom type serializers.</summary>
	public class Protocol
	{
		public static void Serialize(short value, byte[] target, ref int targetOffset)
		{
			target[targetOffset++] = (byte)(value >> 8);
			target[targetOffset++] = (byte)value;
		}

		public static void Serialize(int value, byte[] target, ref int targetOffset)
		{
			target[targetOffset++] = (byte)(value >> 24);
			target[targetOffset++] = (byte)(value >> 16);
			target[targetOffset++] = (byte)(value >> 8);
			target[targetOffset++] = (byte)value;
		}

		public static void Serialize(float value, byte[] target, ref int targetOffset)
		{
			Serialize(BitConverter.SingleToInt32Bits(value), target, ref targetOffset);
		}

		public static void Deserialize(out short value, byte[] source, ref int offset)
		{
			value = (short)((source[offset] << 8) | source[offset + 1]);
			offset += 2;
		}

		public static void Deserialize(out int value, byte[] source, ref int offset)
		{
			value = (source[offset] << 24) | (source[offset + 1] << 16) | (source[offset + 2] << 8) | source[offset + 3];
			offset += 4;
		}

		public static void Deserialize(out float value, byte[] source, ref int offset)
		{
			int bits;
			Deserialize(out bits, source, ref offset);
			value = BitConverter.Int32BitsToSingle(bits);
		}
	}
}
