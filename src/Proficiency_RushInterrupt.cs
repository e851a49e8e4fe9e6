/// <summary>
/// Whether a rush attack was interrupted this attack.
/// </summary>
public enum Proficiency_RushInterrupt
{
	None,
	Interrupted,
}
