namespace AK
{
	/// <summary>
	/// Wwise event IDs the code posts by ID (the generated Wwise_IDs table, only the events used).
	/// Each value is the 32-bit FNV-1 hash of the lower-case event name, as in SWITCHES and STATES.
	/// Static fields, not constants: AudioManager casts one to int.
	/// </summary>
	public class EVENTS
	{
		public static uint PLAY_AMB_EX_SPC_RAIN = 2678163296u;
		public static uint STOP_AMB_EX_SPC_RAIN = 3178313026u;
	}
}
