/*
 * Periodically spawns a test "hi" crit-damage hud text in front of the overworld camera,
 * restarting its timer after each spawn or whenever it is not counting.
 */
using UnityEngine;

public class TestHudText : MonoBehaviour
{
    public float m_Xrange;
    public float m_Zdist;
    public FTKTimer m_Timer;

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (m_Timer.IsStillCounting())
        {
            if (m_Timer.Update())
            {
                Camera owcam = HudTextManager.Instance.m_OverWorldCamera;
                // The spawn point is m_Zdist ahead of the camera, shifted sideways by up to
                // m_Xrange either way, e.g. 10 ahead and within 2 left or right.
                Vector3 where = owcam.transform.position + owcam.transform.forward * m_Zdist;
                where += owcam.transform.right * Random.Range(-m_Xrange, m_Xrange);
                HudTextManager.Instance.SpawnOverWorld(where, "hi", HudTextManager.HudTextID.CritDamage);
                m_Timer.StartCountdown();
            }
        }
        else
        {
            m_Timer.StartCountdown();
        }
	}
}
