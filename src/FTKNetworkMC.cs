/// <summary>
/// Base of the master-client side behaviours (GameFlowMC): the same RPC helpers, plus Photon's
/// player-left callback, which Photon calls by name on the object's behaviours.
/// </summary>
public class FTKNetworkMC : FTKNetworkNonMC
{
	public virtual void OnPhotonPlayerDisconnected(PhotonPlayer _otherPlayer)
	{
	}
}
