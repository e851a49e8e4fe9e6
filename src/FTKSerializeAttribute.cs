using System;

/// <summary>
/// Marks a field that StateDataSerialize writes into a state string and StateDataDeserialize sets back.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class FTKSerializeAttribute : Attribute
{
}
