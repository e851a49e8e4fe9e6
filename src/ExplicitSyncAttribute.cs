using System;

/// <summary>
/// Marks a field that is sent to the other clients one at a time, through SyncMember.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ExplicitSyncAttribute : Attribute
{
}
