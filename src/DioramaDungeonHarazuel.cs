/// <summary>
/// Harazuel's long room. When it is scrolled into, the camera starts only m_ScrollDist in front of its
/// scroll end instead of at the previous room.
/// </summary>
public class DioramaDungeonHarazuel : DioramaDungeon
{
	public float m_ScrollDist = 6f;
}
