using UnityEngine;

/// <summary>
/// Holds no behaviour; bank loading lives in SoundBankBatch.
/// </summary>
public class FTKSoundBanks : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
