using Google2u;
using GridEditor;
using UnityEngine;

/// <summary>
/// A door in a dungeon room that the party may bash. Its kind names the room message; the bash roll is the
/// door's output, or its skilled output for a character with the door-bash skill.
/// </summary>
public class DungeonDoor : MonoBehaviour
{
	public enum DoorType
	{
		Wood,
		Metal,
		Stone,
		Magic
	}

	public DoorType m_DoorType;
	public Animator m_Animator;
	public FTK_slotOutput.ID m_BashOutput = FTK_slotOutput.ID.None;
	public FTK_slotOutput.ID m_SkilledBashOutput = FTK_slotOutput.ID.None;

	void Awake()
	{
		if (m_Animator == null)
		{
			m_Animator = GetComponentInChildren<Animator>();
		}
	}

	public FTK_slotOutput.ID GetDoorBashOutput(CharacterOverworld _cow)
	{
		if (_cow.m_CharacterStats.m_CharacterSkills.m_DoorBash)
		{
			return m_SkilledBashOutput;
		}
		return m_BashOutput;
	}

	public void DisplayStaticMessage()
	{
		string text = FTKHub.Localized<TextMisc>("STR_door" + m_DoorType.ToString());
		uiStaticMessageHud.Instance.ShowStaticMessage(text, string.Empty);
	}
}
