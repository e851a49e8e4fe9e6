/*
 * Base for hazard points of interest. The display name and effect text come from localization keys
 * built from the ID string, and the effect is tinted in the scourge color.
 */
using Google2u;
using UnityEngine;

public class MiniHexHazard : MiniHexInfo
{
	protected override void Awake()
	{
		base.Awake();
	}
	
	public override string GetPOIDisplayValue()
	{
		return FTKHub.Localized<TextLore>("STR_" + this.GetIDString() + "LandDisplay");
	}
	
	public override MiniHexInfo.PoiProfile GetPOIProfile()
	{
		MiniHexInfo.PoiProfile poiProfile = new MiniHexInfo.PoiProfile();
		poiProfile.m_Title = this.GetPOIDisplayValue();
		poiProfile.m_Effect = FTKHub.Localized<TextInfo>("STR_" + base.GetIDString() + "LandEffect");
		poiProfile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		return poiProfile;
	}
	
	public void PlaySound()
	{
		AudioManager.Instance.AudioEvent("Play_mus_slot_success_neg_2", null);
	}
}
