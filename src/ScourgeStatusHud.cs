using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// HUD listing the haunts of the map (FTKUI.m_ScourgeStatusHud): one uiScourgeStatusEntry per haunt,
/// updated when a haunt is spawned, activated or sealed.
/// </summary>
public class ScourgeStatusHud : MonoBehaviour
{
	public Dictionary<MiniHexHaunt, uiScourgeStatusEntry> m_Entries = new Dictionary<MiniHexHaunt, uiScourgeStatusEntry>();

	public void UpdateScourgeStatus(MiniHexHaunt _haunt)
	{
		uiScourgeStatusEntry entry;
		if (!m_Entries.TryGetValue(_haunt, out entry) || !entry)
		{
			GameObject go = new GameObject(_haunt.GetIDString());
			go.transform.SetParent(transform, false);
			entry = go.AddComponent<uiScourgeStatusEntry>();
			entry.m_Haunt = _haunt;
			m_Entries[_haunt] = entry;
			_haunt.m_ThisScourgeEntry = entry;
		}
		entry.UpdateEntry();
	}
}
