/*
 * Holds test name and number fields and forwards an event name to a PlayMaker FSM.
 */
using UnityEngine;

public class TestThing : MonoBehaviour {

    public string m_sName;
    public int m_Num;

	void Start ()
    {
	}
	
	void Update () {
	}

    public void SendEvent(PlayMakerFSM fsm, string e)
    {
        fsm.SendEvent(e);
    }
}
