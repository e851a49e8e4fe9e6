using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fast travel from a town: one uiTravelButton per other town someone has visited, priced from the
/// base cost with this town's multiplier; a usable button moves the hero there and takes the gold.
/// </summary>
public class uiFastTravelMenu : GeneralMenuBase
{
	static uiFastTravelMenu gInstance;

	public static uiFastTravelMenu Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiFastTravelMenu>();
			}
			return gInstance;
		}
	}

	public uiTravelButton m_TravelButtonPrefab;
	public Transform m_ButtonRoot;
	public int m_BaseCost = 10;

	[System.NonSerialized]
	public List<MiniHexInfo> m_Destinations = new List<MiniHexInfo>();
	[System.NonSerialized]
	public List<uiTravelButton> m_Buttons = new List<uiTravelButton>();

	protected override void Awake()
	{
		base.Awake();
		gInstance = this;
		m_Cancel = DisableMenu;
		if (m_ButtonRoot == null)
		{
			m_ButtonRoot = transform;
		}
	}

	public override void EnableMenu(string _header, ContinueFSM _cfsm, MiniHexInfo _hex, FTKPlayerID _fid)
	{
		base.EnableMenu(_header, _cfsm, _hex, _fid);
		foreach (uiTravelButton b in m_Buttons)
		{
			Destroy(b.gameObject);
		}
		m_Buttons.Clear();
		m_Destinations.Clear();
		bool isPeep = uiLocationMenuDisplay.Instance.m_IsPeep;
		foreach (MiniHexInfo town in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town))
		{
			if (town == _hex || town.m_VisitedBy.Count == 0)
			{
				continue;
			}
			int cost = FTKUtil.Price(m_BaseCost, _hex.GetCostMultiplier(m_CurrentCow));
			bool canUse = !isPeep && m_CurrentCow.m_CharacterStats.CanAfford(cost);
			FTKUI.CostTextDisplay display = FTKUI.GetCostDisplay(m_CurrentCow, cost, isPeep);
			uiTravelButton button = Instantiate(m_TravelButtonPrefab);
			button.transform.SetParent(m_ButtonRoot, false);
			button.Initialize(this, canUse, town.GetPOIDisplayValue(), m_Destinations.Count, cost, display.m_Color, display.m_Style);
			m_Destinations.Add(town);
			m_Buttons.Add(button);
		}
	}

	/// <summary>Pays _cost and moves the hero to destination _locationIndex.</summary>
	public void PlayerFastTravel(int _locationIndex, int _cost)
	{
		MiniHexInfo town = m_Destinations[_locationIndex];
		m_CurrentCow.m_CharacterStats.ChangeGold(-_cost, true, true);
		DisableMenu();
		uiLocationMenuDisplay.Instance.StartShutdown(null);
		m_CurrentCow.PortalMoveTo(town.m_HexLand);
	}
}
