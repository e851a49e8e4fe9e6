/// <summary>
/// Sound event names a table row may name (FTK_dungeonMiniEncounter start/stop sounds); a member's
/// ToString() is the Wwise event name it posts. None: no sound.
/// </summary>
public enum SFXName
{
	None,
	Play_sfx_chaos_gen_lp,
	Stop_sfx_chaos_gen_lp,
}
