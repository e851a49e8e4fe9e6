using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Floating HUD texts over heroes and dummies (damage numbers, commentary). Every text spawned is
/// kept in m_Spawned, newest last, so what the HUD showed can be read.
/// </summary>
public class HudTextManager : MonoBehaviour
{
	public enum HudTextID
	{
		CombatCommentary,
		RegularDamage,
		ProfDamage,
		CritDamage,
	}

	public class HudText
	{
		public string m_Text;
		public HudTextID m_ID;
		public Vector3 m_Position;
		public int m_Counter;
	}

	public Camera m_OverWorldCamera;
	public List<HudText> m_Spawned = new List<HudText>();
	public int m_Counter;

	static HudTextManager gInstance;

	public static HudTextManager Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<HudTextManager>();
			}
			return gInstance;
		}
	}

	/// <summary>
	/// Starts a new group of texts (a new room or fight), so later texts don't stack on old ones.
	/// </summary>
	public void IncrementCounter()
	{
		m_Counter++;
	}

	public void SpawnHudText(Transform _over, string _text, HudTextID _id)
	{
		SpawnOverWorld(_over.position, _text, _id);
	}

	public void SpawnOverWorld(Vector3 _where, string _text, HudTextID _id)
	{
		HudText hud = new HudText();
		hud.m_Text = _text;
		hud.m_ID = _id;
		hud.m_Position = _where;
		hud.m_Counter = m_Counter;
		m_Spawned.Add(hud);
	}
}
