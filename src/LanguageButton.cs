/*
 * Carries the language code that LanguageScreen.OnButton applies for this button.
 */
using UnityEngine;

public class LanguageButton : MonoBehaviour {

    public FTKHub.LanguageCode m_LanguageCode;
	
}
