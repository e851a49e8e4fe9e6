// Stand-in for Full Inspector's FullSerializerSerializer (Full Serializer), handing on to Newtonsoft.Json with
// Full Serializer's member rules: public instance fields and [SerializeField] non-public fields (not
// [NonSerialized]), plus auto-properties with a public getter and a setter. A value held where the declared
// type is object (fields, object[], List<object>, Dictionary<,object>) keeps its runtime type, so boxed ints,
// enums and Color come back as what they were. UnityEngine.Object references are written as null.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace FullInspector
{
	public class FullSerializerSerializer : BaseSerializer
	{
		static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Auto,
			DateParseHandling = DateParseHandling.None,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
			ContractResolver = new FullSerializerContractResolver(),
		};

		public override string Serialize(Type storageType, object value)
		{
			return JsonConvert.SerializeObject(value, storageType, s_Settings);
		}

		public override object Deserialize(Type storageType, string serializedState)
		{
			return JsonConvert.DeserializeObject(serializedState, storageType, s_Settings);
		}
	}

	class FullSerializerContractResolver : DefaultContractResolver
	{
		static readonly JsonConverter s_Boxed = new BoxedValueConverter();
		static readonly JsonConverter s_UnityObject = new UnityObjectReferenceConverter();

		protected override List<MemberInfo> GetSerializableMembers(Type objectType)
		{
			List<MemberInfo> members = new List<MemberInfo>();
			HashSet<string> names = new HashSet<string>();
			for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				foreach (FieldInfo f in t.GetFields(flags))
				{
					if (f.IsDefined(typeof(CompilerGeneratedAttribute), false) || f.IsNotSerialized) continue;
					if ((f.IsPublic || HasSerializeField(f)) && names.Add(f.Name)) members.Add(f);
				}
				foreach (PropertyInfo p in t.GetProperties(flags))
				{
					MethodInfo get = p.GetGetMethod(true);
					if (get == null || p.GetSetMethod(true) == null || p.GetIndexParameters().Length > 0) continue;
					bool auto = t.GetField("<" + p.Name + ">k__BackingField", flags) != null;
					if (auto && (get.IsPublic || HasSerializeField(p)) && names.Add(p.Name)) members.Add(p);
				}
			}
			return members;
		}

		static bool HasSerializeField(MemberInfo m)
		{
			foreach (object a in m.GetCustomAttributes(true))
			{
				if (a.GetType().Name == "SerializeField") return true;
			}
			return false;
		}

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			property.Readable = true;
			property.Writable = true;
			if (property.PropertyType == typeof(object))
			{
				property.Converter = s_Boxed;
			}
			return property;
		}

		protected override JsonContract CreateContract(Type objectType)
		{
			JsonContract contract = base.CreateContract(objectType);
			if (typeof(UnityEngine.Object).IsAssignableFrom(objectType))
			{
				contract.Converter = s_UnityObject;
				return contract;
			}
			JsonArrayContract array = contract as JsonArrayContract;
			if (array != null && array.CollectionItemType == typeof(object))
			{
				array.ItemConverter = s_Boxed;
			}
			JsonDictionaryContract dictionary = contract as JsonDictionaryContract;
			if (dictionary != null && dictionary.DictionaryValueType == typeof(object))
			{
				dictionary.ItemConverter = s_Boxed;
			}
			JsonObjectContract obj = contract as JsonObjectContract;
			if (obj != null && obj.DefaultCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
			{
				// Like Full Serializer, a type without a default constructor is created without running one.
				obj.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
			}
			return contract;
		}
	}

	/// <summary>Writes a value held as object together with its runtime type: {"$type": ..., "$value": ...}.</summary>
	class BoxedValueConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(object);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			if (value == null || value is UnityEngine.Object)
			{
				writer.WriteNull();
				return;
			}
			string assemblyName, typeName;
			serializer.SerializationBinder.BindToName(value.GetType(), out assemblyName, out typeName);
			writer.WriteStartObject();
			writer.WritePropertyName("$type");
			writer.WriteValue(assemblyName == null ? typeName : typeName + ", " + new AssemblyName(assemblyName).Name);
			writer.WritePropertyName("$value");
			serializer.Serialize(writer, value, value.GetType());
			writer.WriteEndObject();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JToken token = JToken.Load(reader);
			if (token.Type == JTokenType.Null)
			{
				return null;
			}
			JObject obj = token as JObject;
			if (obj == null || obj["$type"] == null)
			{
				return token.ToObject(typeof(object), serializer);
			}
			string name = (string)obj["$type"];
			int comma = FindAssemblySeparator(name);
			Type type = comma < 0
				? serializer.SerializationBinder.BindToType(null, name)
				: serializer.SerializationBinder.BindToType(name.Substring(comma + 1).Trim(), name.Substring(0, comma).Trim());
			return obj["$value"].ToObject(type, serializer);
		}

		// The comma between type and assembly name, outside any generic argument brackets.
		static int FindAssemblySeparator(string name)
		{
			int depth = 0;
			for (int i = 0; i < name.Length; i++)
			{
				if (name[i] == '[') depth++;
				else if (name[i] == ']') depth--;
				else if (name[i] == ',' && depth == 0) return i;
			}
			return -1;
		}
	}

	/// <summary>Engine objects are references into the scene, not data: written as null, read back as null.</summary>
	class UnityObjectReferenceConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return typeof(UnityEngine.Object).IsAssignableFrom(objectType);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.WriteNull();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JToken.Load(reader);
			return null;
		}
	}
}
