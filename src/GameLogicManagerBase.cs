using System.Collections.Generic;

/// <summary>
/// Base of the world managers (weather, towns, volcanoes, events...). Each registers itself on
/// Awake; GameLogic initializes them at game start and runs their UpdateTurn every turn.
/// </summary>
public class GameLogicManagerBase : FTKNetworkNonMC
{
	public static List<GameLogicManagerBase> gManagers = new List<GameLogicManagerBase>();

	protected override void Awake()
	{
		base.Awake();
		gManagers.Add(this);
	}

	/// <summary>True on the client owning the manager's view (the master client for a scene object).</summary>
	public bool IsOwner
	{
		get { return m_PhotonView.isMine; }
	}

	public virtual void Initialize(bool _isLoadGame)
	{
	}

	public virtual void UpdateTurn(bool _isNewRound)
	{
	}
}
