using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// The scene's look-and-timing settings: UI colours, slot-roll timings and curves, day colours, airship and
/// dungeon transition times, and the focus cursor state.
/// </summary>
public class VisualParams : MonoBehaviour
{
	[Serializable]
	public class NamedColor
	{
		public string m_Name;
		public Color m_Color = Color.white;
	}

	/// <summary>
	/// The colours of the UI: stat colours, slot colours, status colours, a colour per character-modifier kind,
	/// and named tints for the slot kinds.
	/// </summary>
	[Serializable]
	public class ColorTints
	{
		public Color m_BadStatColor = Color.red;
		public Color m_GoodStatColor = new Color(0f, 1f, 0f, 1f);
		public Color m_Gold = new Color(1f, 0.84f, 0f, 1f);
		public Color m_GhostSlotColor = new Color(1f, 1f, 1f, 0.4f);
		public Color m_MissedSlotColor = Color.gray;
		public Color m_PoisonColor = new Color(0f, 1f, 0f, 1f);
		public Color m_ChaosColor = new Color(0.5f, 0f, 0.5f, 1f);
		public Color m_ColdColor = new Color(0f, 1f, 1f, 1f);
		public Color m_ScourgeColor = Color.red;
		public Color m_StoryQuestColor = new Color(1f, 0.92f, 0.016f, 1f);
		// One colour per modifier kind: FTK_characterModifier.GetModDisplay reads the kind of every line it shows.
		public Dictionary<FTK_characterModifier.ModType, Color> m_CharacterModTypeColor = new Dictionary<FTK_characterModifier.ModType, Color>
		{
			{ FTK_characterModifier.ModType.SkillOrImmunity, new Color(1f, 0.84f, 0f, 1f) },
			{ FTK_characterModifier.ModType.DefendAttackOther, Color.white },
			{ FTK_characterModifier.ModType.StatMod, new Color(0f, 1f, 0f, 1f) },
			{ FTK_characterModifier.ModType.Proficiency, new Color(0f, 1f, 1f, 1f) },
		};
		public List<NamedColor> m_Tints = new List<NamedColor>();
		public float m_Gamma = 2.2f;

		/// <summary>
		/// The tint named _type (a slot kind such as "toughness" or "illuminate"); white when there is none.
		/// </summary>
		public Color GetColorTint(string _type)
		{
			foreach (NamedColor tint in m_Tints)
			{
				if (tint.m_Name == _type)
				{
					return tint.m_Color;
				}
			}
			return Color.white;
		}

		/// <summary>
		/// A player colour made ready for the UI: each channel taken from linear to display (gamma) space.
		/// </summary>
		public Color GetColorCorrect(Color _color)
		{
			float g = 1f / m_Gamma;
			return new Color(Mathf.Pow(_color.r, g), Mathf.Pow(_color.g, g), Mathf.Pow(_color.b, g), _color.a);
		}
	}

	static VisualParams gInstance;

	public static VisualParams Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<VisualParams>();
			}
			return gInstance;
		}
	}

	public ColorTints m_ColorTints = new ColorTints();
	public Color[] m_ChatColors = new Color[] { Color.red, new Color(0f, 1f, 0f, 1f), Color.blue, new Color(1f, 0.92f, 0.016f, 1f) };
	public Color m_DawnColor = new Color(1f, 0.8f, 0.6f, 1f);
	public Color m_MidDayColor = Color.white;
	public Color m_NightColor = new Color(0.3f, 0.35f, 0.6f, 1f);
	public Vector2 m_ActionPointHBoundary = new Vector2(40f, 40f);
	public Vector2 m_ActionPointVBoundary = new Vector2(40f, 40f);
	public float m_AirShipHeight = 3f;
	public float m_AirShipLaunchTime = 2f;
	public AnimationCurve m_AirShipLaunchCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	public AnimationCurve m_AirShipLandCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
	public int m_NewQuestIconRound = 3;
	public int m_NewShopIconRound = 3;
	public float m_QuestMarkDropAcc = -20f;
	public float m_QuestMarkDropStartVel = 0f;
	public float m_HealthTransitionRate = 1f;
	public float m_FallOffForce = 3f;
	public float m_DungeonGeneratorFadeTime = 1f;
	public float m_DungeonGeneratorTransitionTime = 1f;
	public float m_SlotDelaySpeed = 0.25f;
	public float m_EncounterSlotDelaySpeed = 0.35f;
	public float m_EncounterSlotFinishSpeed = 1f;
	public float m_SlotFinishSpeed = 0.75f;
	public float m_SlotFinishSpeedCombat = 0.5f;
	public float m_ActionSlotDisplayTimeout = 1f;
	public float m_SlotEachAnimTime = 0.2f;
	public float m_SlotRollScale = 1.2f;
	public AnimationCurve m_SlotEachCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	[NonSerialized]
	public bool m_FocusCursorOn;

	void Awake()
	{
		gInstance = this;
	}

	/// <summary>
	/// Turns the focus cursor (shown while focus can be spent on a slot) on or off.
	/// </summary>
	public void SetCursor(bool _focus)
	{
		m_FocusCursorOn = _focus;
	}
}
