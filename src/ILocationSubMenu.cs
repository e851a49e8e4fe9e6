/// <summary>
/// A menu opened from a location menu entry (shop, services, fast travel, quests).
/// </summary>
public interface ILocationSubMenu
{
	void EnableMenu(string _header, ContinueFSM _cfsm, MiniHexInfo _hex, FTKPlayerID _fid);
	void Refresh();
}
