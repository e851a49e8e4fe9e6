/*
 * Runs GameLogic's static hex connection setup when this component awakes.
 */
using FullInspector;
using GridEditor;
using UnityEngine;

public class HexGenMark : MonoBehaviour {

	void Awake () {
        GameLogic.InitializeHexConnections();
    }
}
