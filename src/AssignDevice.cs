/// <summary>The input device that claimed a character-create seat.</summary>
[System.Serializable]
public class AssignDevice
{
	public enum Type
	{
		None,
		Mouse,
		Controller,
	}

	public Type m_Type = Type.None;
	public int m_JoystickID = -1;
}
