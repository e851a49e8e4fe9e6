using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Waits on the master until every client in the list has acknowledged one step (an ack id), then
/// calls the given method on the owner.
/// </summary>
public class WaitForClientAcknowledge
{
	List<int> m_Waiting = new List<int>();
	MonoBehaviour m_Owner;
	string m_Method;
	string m_AckID;

	public WaitForClientAcknowledge(FTKPlayerID[] _clients, MonoBehaviour _owner)
	{
		foreach (FTKPlayerID fid in _clients)
		{
			if (!m_Waiting.Contains(fid.PhotonID))
			{
				m_Waiting.Add(fid.PhotonID);
			}
		}
		m_Owner = _owner;
	}

	public void Wait(string _methodToCall, string _ackID)
	{
		m_Method = _methodToCall;
		m_AckID = _ackID;
	}

	/// <summary>Counts the ack of one client; the last one runs the method. Acks for another step are ignored.</summary>
	public static void AcknowledgeReceived(WaitForClientAcknowledge _wait, string _ackID, int _photonID)
	{
		if (_wait == null || _wait.m_AckID != _ackID || !_wait.m_Waiting.Remove(_photonID))
		{
			return;
		}
		if (_wait.m_Waiting.Count == 0)
		{
			_wait.m_Owner.SendMessage(_wait.m_Method);
		}
	}
}
