using System;

/// <summary>
/// Marks a field whose value the other clients keep a copy of (sent through SyncMember).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class NetworkSyncValueAttribute : Attribute
{
}
