// Stand-in for Full Inspector: BaseBehavior / BaseObject and the inspector attributes the game puts on its
// fields (plain markers, there is no inspector), plus SerializationHelpers with FullSerializerSerializer,
// which hands on to Newtonsoft.Json (see FullSerializerSerializer.cs).
using System;
using UnityEngine;

namespace FullInspector
{
	/// <summary>A serializer SerializationHelpers can use: value to text and back, for a given stored type.</summary>
	public abstract class BaseSerializer
	{
		public abstract string Serialize(Type storageType, object value);
		public abstract object Deserialize(Type storageType, string serializedState);
	}

	public class BaseBehavior<TSerializer> : MonoBehaviour where TSerializer : BaseSerializer
	{
		/// <summary>
		/// Empty in this stub, whereas Full Inspector's BaseBehavior restores the object's
		/// serialized state in Awake.
		/// </summary>
		protected virtual void Awake()
		{
		}
	}

	public class BaseBehavior : BaseBehavior<FullSerializerSerializer>
	{
	}

	/// <summary>A plain serializable object Full Inspector can show.</summary>
	public class BaseObject
	{
	}

	public static class SerializationHelpers
	{
		public static string SerializeToContent<T, TSerializer>(T value) where TSerializer : BaseSerializer, new()
		{
			return new TSerializer().Serialize(typeof(T), value);
		}

		public static T DeserializeFromContent<T, TSerializer>(string content) where TSerializer : BaseSerializer, new()
		{
			return (T)new TSerializer().Deserialize(typeof(T), content);
		}
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
	public class InspectorHeaderAttribute : Attribute
	{
		public string Header;
		public InspectorHeaderAttribute(string header) { Header = header; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class InspectorDividerAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class InspectorTooltipAttribute : Attribute
	{
		public string Tooltip;
		public InspectorTooltipAttribute(string tooltip) { Tooltip = tooltip; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class InspectorShowIfAttribute : Attribute
	{
		public string ConditionalMemberName;
		public InspectorShowIfAttribute(string conditionalMemberName) { ConditionalMemberName = conditionalMemberName; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class InspectorHideIfAttribute : Attribute
	{
		public string ConditionalMemberName;
		public InspectorHideIfAttribute(string conditionalMemberName) { ConditionalMemberName = conditionalMemberName; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class InspectorButtonAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class InspectorNameAttribute : Attribute
	{
		public string DisplayName;
		public InspectorNameAttribute(string displayName) { DisplayName = displayName; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class InspectorRangeAttribute : Attribute
	{
		public float Min;
		public float Max;
		public InspectorRangeAttribute(float min, float max) { Min = min; Max = max; }
	}
}
