using GridEditor;
using UnityEngine;

/// <summary>
/// A town service button; m_AssociatedItem is the item the service is about (for the pipe smith,
/// the pipe the upgrade gives).
/// </summary>
public class ServiceButton : MonoBehaviour
{
	public FTK_itembase.ID m_AssociatedItem = FTK_itembase.ID.None;
}
