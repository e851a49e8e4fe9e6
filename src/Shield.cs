/*
 * Estimates the shield's velocity every frame from its change in position, so that Detach can
 * unparent it, register it for diorama cleanup and release it as a physics body moving at that
 * velocity times m_DetachVelScale.
 */
using UnityEngine;
using GridEditor;

public class Shield : MonoBehaviour
{
    public Rigidbody m_Rigidbody;

    private Vector3 m_Vel = Vector3.zero;
    private Vector3 m_PrevPos = Vector3.zero;

    public string m_ShieldHolderName = "SHIELD_HOLDER";

    public AkShieldID m_ShieldID = new AkShieldID();
    public float m_DetachVelScale = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // For example, moving 0.1 units in 0.02 s gives 5 units/s.
        m_Vel = ( transform.position - m_PrevPos ) / Time.deltaTime;
        m_PrevPos = transform.position;
    }

    public void Detach()
    {
        transform.SetParent( null );

        FTKHub.Instance.m_ActiveDiorama.m_DioramaCleanup.Add( this.gameObject );
        m_Rigidbody.isKinematic = false;
        m_Rigidbody.velocity = m_Vel * m_DetachVelScale;
    }
}
