using UnityEngine;

using GridEditor;

/// <summary>
/// Holds the start music event for the title screen; this class posts nothing itself.
/// </summary>
public class TitleScreenAudio : MonoBehaviour
{
    public AkEventID m_GameStartMusic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
