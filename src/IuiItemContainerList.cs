using UnityEngine;

/// <summary>
/// A menu that lists the items of an ItemContainer as uiItemIcon children of a root transform.
/// </summary>
public interface IuiItemContainerList
{
	Transform GetListRootTransform();
	void SetItemAppearance(uiItemIcon _itemIcon);
}
