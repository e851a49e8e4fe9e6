using UnityEngine;

/// <summary>
/// Marks a diorama's camera-shot holder: its children are the named camera points ("Start",
/// "ScrollStart", "StairStand", ...) that cameras are moved to with transform.Find.
/// </summary>
public class CameraShotManager : MonoBehaviour
{
}
