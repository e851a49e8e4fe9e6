using UnityEngine;

/// <summary>
/// The encounter menu's sub panel for reviving a fallen hero. While it is the shown panel, a gold
/// change refreshes the encounter menu fully (CharacterStats checks for it by type).
/// </summary>
public class uiRevivalMenu : MonoBehaviour
{
}
