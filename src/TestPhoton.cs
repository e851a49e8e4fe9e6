/*
 * Test component that reads the first Photon instantiation data value into m_Num at Start, then on
 * the owning client overwrites that slot with 2 every frame, and logs instantiation.
 */
using UnityEngine;

public class TestPhoton : MonoBehaviour {
    private PhotonView m_PhotonView;
    public int m_Num;
	// Use this for initialization
	void Start () {
        m_PhotonView = this.GetComponent<PhotonView>();
        m_Num = (int)m_PhotonView.instantiationData[0];
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (m_PhotonView.isMine)
        {
            m_PhotonView.instantiationData[0] = 2;
        }
	}

    public void OnPhotonInstantiate(PhotonMessageInfo info)
    {
        Debug.Log("OnPhotonInstantiate");
    }
}
