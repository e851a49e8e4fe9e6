using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points of interest: the location menu and the sub menus its entries open (shop, services, quests,
/// fast travel), and the player's part on the board — the hero walks onto a tile (what the movement
/// graph did: leave the old tile, stand on the new one, the POIs hear of it), the location menu opens
/// for the POI there (what the turn graph did) and an entry is clicked.
/// </summary>
public partial class Host
{
	/// <summary>The location menu (with its graph) and its sub menus, the item icons and the choose-reward menu.</summary>
	void BuildLocationMenus()
	{
		GameObject canvas = FTKUI.Instance.m_MainCanvas.gameObject;
		PlayMakerFSM menuFsm = Child<PlayMakerFSM>(canvas, "LocationMenu");
		uiLocationMenuDisplay menu = menuFsm.gameObject.AddComponent<uiLocationMenuDisplay>();
		menu.m_FSM = menuFsm;
		new GameObject("LocationMenuGraph").AddComponent<LocationMenuGraph>().m_Menu = menu;
		menu.m_TitleText = Child<Text>(menu.gameObject, "Title");
		menu.m_TopText = Child<Text>(menu.gameObject, "Top");
		menu.m_BottomText = Child<Text>(menu.gameObject, "Bottom");
		menu.m_EntryRoot = Child<RectTransform>(menu.gameObject, "Entries");
		menu.gameObject.SetActive(false);

		uiItemIcon icon = Child<uiItemIcon>(canvas, "ItemIcon");
		icon.m_NameText = Child<Text>(icon.gameObject, "Name");
		icon.m_CostText = Child<Text>(icon.gameObject, "Cost");
		icon.m_CountText = Child<Text>(icon.gameObject, "Count");
		icon.m_Image = Child<Image>(icon.gameObject, "Image");
		icon.gameObject.SetActive(false);

		uiBuyMenuHud buy = Child<uiBuyMenuHud>(canvas, "BuyMenu");
		buy.m_ItemIconPrefab = icon;
		buy.m_HeaderTitle = Child<Text>(buy.gameObject, "Header");
		buy.m_LocationTitle = Child<Text>(buy.gameObject, "Location");
		buy.m_PlayerGoldText = Child<Text>(buy.gameObject, "Gold");
		buy.m_ShopPlayerGoldValue = Child<Text>(buy.gameObject, "ShopGold");
		buy.m_ItemGrid = Child<RectTransform>(buy.gameObject, "Items");
		buy.m_OkayButton = Child<Button>(buy.gameObject, "Okay");
		buy.m_BuyTab = Child<Button>(buy.gameObject, "BuyTab");
		buy.m_SellTab = Child<Button>(buy.gameObject, "SellTab");
		buy.m_ScrollRect = Child<ScrollRect>(buy.gameObject, "Scroll");
		buy.gameObject.SetActive(false);
		// The sell tab's "(x)" count.
		buy.m_SellTab.gameObject.AddComponent<uiButtonExtraInfo>().m_ExtraInfo = Child<Text>(buy.m_SellTab.gameObject, "ExtraInfo");

		uiTownServiceMenu services = Child<uiTownServiceMenu>(canvas, "TownServiceMenu");
		services.m_PlayerGoldText = Child<Text>(services.gameObject, "Gold");
		services.m_InnCost = Child<Text>(services.gameObject, "InnCost");
		services.m_HealerCost = Child<Text>(services.gameObject, "HealerCost");
		services.m_MeditationCost = Child<Text>(services.gameObject, "MeditationCost");
		services.m_BlessingCost = Child<Text>(services.gameObject, "BlessingCost");
		services.m_PipeSmithCost = Child<Text>(services.gameObject, "PipeSmithCost");
		services.m_InnRoot = ServiceRoot(services.gameObject, "Inn");
		services.m_HealerRoot = ServiceRoot(services.gameObject, "Healer");
		services.m_MeditationRoot = ServiceRoot(services.gameObject, "Meditation");
		services.m_BlessingRoot = ServiceRoot(services.gameObject, "Blessing");
		services.m_PipeSmithRoot = ServiceRoot(services.gameObject, "PipeSmith");
		services.m_PipeSmithRoot.gameObject.AddComponent<ServiceButton>();
		services.gameObject.SetActive(false);

		uiGetQuestMenu quests = Child<uiGetQuestMenu>(canvas, "GetQuestMenu");
		quests.m_HeaderText = Child<Text>(quests.gameObject, "Header");
		quests.gameObject.SetActive(false);

		uiFastTravelMenu travel = Child<uiFastTravelMenu>(canvas, "FastTravelMenu");
		travel.m_ButtonRoot = Child<RectTransform>(travel.gameObject, "Buttons");
		travel.gameObject.SetActive(false);

		FTKUI ui = FTKUI.Instance;
		// The item icons (art): one blank sprite for every item.
		Sprite blank = Sprite.Create(new Texture2D(1, 1, TextureFormat.RGBA32, false), new Rect(0f, 0f, 1f, 1f), new Vector2(0f, 0f));
		foreach (FTK_itembase.ID id in Enum.GetValues(typeof(FTK_itembase.ID)))
		{
			FTKHub.Instance.m_ItemIconTable[id] = blank;
		}
		ui.m_MessageAlert = Child<RectTransform>(canvas, "MessageAlert").gameObject;
		ui.m_MessageAlertTitle = Child<Text>(ui.m_MessageAlert, "Title");
		ui.m_MessageAlertText = Child<Text>(ui.m_MessageAlert, "Text");
		ui.m_MessageAlert.SetActive(false);
		// Gold changes that refresh the menus (a paid repair) look at the encounter menu.
		ui.m_EncounterMenu = Child<uiEncounterMenu>(canvas, "EncounterMenu");
		ui.m_ScourgeStatusHud = Child<ScourgeStatusHud>(canvas, "ScourgeStatus");
		uiChooseRewardMenu choose = Child<uiChooseRewardMenu>(canvas, "ChooseRewardMenu");
		choose.gameObject.AddComponent<CanvasGroup>();
		choose.gameObject.AddComponent<FTKInputFocus>();
		choose.gameObject.AddComponent<uiWorldSpaceZoom>();
		choose.m_DisplayTitle = Child<Text>(choose.gameObject, "Title");
		choose.gameObject.SetActive(false);
		ui.m_ChooseRewardMenu = choose;
		// The option button prefab the menu clones (an asset: active, outside the scene's canvas).
		uiChooseRewardButton button = UIRow<uiChooseRewardButton>("ChooseRewardButton", b => b.m_Text = Child<Text>(b.gameObject, "Text")).GetComponent<uiChooseRewardButton>();
		button.gameObject.AddComponent<Button>();
		ui.m_ChooseRewardButton = button;
	}

	/// <summary>The location menu's graph (an asset, not rebuilt) in its "Shutdown" state: the menu closes and goes on.</summary>
	class LocationMenuGraph : MonoBehaviour
	{
		public uiLocationMenuDisplay m_Menu;
		int m_Seen;

		void Update()
		{
			List<string> sent = m_Menu.m_FSM.SentEvents;
			while (m_Seen < sent.Count)
			{
				if (sent[m_Seen++] == "Shutdown")
				{
					m_Menu.StartShutdown();
				}
			}
		}
	}

	static RectTransform ServiceRoot(GameObject _parent, string _name)
	{
		RectTransform root = Child<RectTransform>(_parent, _name);
		root.gameObject.AddComponent<Button>();
		Child<Text>(root.gameObject, "Label");
		return root;
	}

	/// <summary>The hero walks onto _hex: off the old tile (its POI hears the exit), onto the new one (its POI hears the entry).</summary>
	public void EnterHex(CharacterOverworld _cow, HexLand _hex)
	{
		HexLand old = _cow.m_HexLand;
		if (old && old.m_POI && old != _hex)
		{
			old.m_POI.OnPlayerExit(_cow);
		}
		_cow.SnapTo(_hex);
		if (_hex.m_POI)
		{
			_hex.m_POI.OnPlayerEnter(_cow);
		}
		if (_hex.GetRealm() != AudioManager.Instance.m_Realm)
		{
			PlayRealmMusic(_cow);
		}
		if (_hex.m_PlayersInHex.Exists(c => c != _cow && c.m_WaitForRespawn))
		{
			// The movement's arrival on a fallen ally's tile: the revive menu (its pick revives, Cancel walks on).
			FTKUI.Instance.m_ChooseRewardMenu.InitializeRevive(_cow, new ContinueFSM((object o) => { }, ContinueFSM.WaitClients.Self));
		}
		Run(1);
	}

	/// <summary>The turn graph on a POI's tile: the location menu opens (when the kind has one); the returned list records the event it goes on with.</summary>
	public List<string> OpenLocationMenu(CharacterOverworld _cow, MiniHexInfo _poi, bool _isStartTurn = false)
	{
		List<string> done = new List<string>();
		_poi.PreShowLocationMenu(_cow, _isStartTurn, new ContinueFSM((object o) => done.Add(o as string ?? "continue"), ContinueFSM.WaitClients.Self));
		Run(1);
		return done;
	}

	/// <summary>The names of the entries the open location menu lists.</summary>
	public List<string> MenuEntries()
	{
		List<string> names = new List<string>();
		foreach (uiLocationMenuEntry entry in uiLocationMenuDisplay.Instance.m_Entries)
		{
			names.Add(entry.m_MethodInfo.Name);
		}
		return names;
	}

	public uiLocationMenuEntry MenuEntry(string _name)
	{
		return uiLocationMenuDisplay.Instance.m_Entries.Find(e => e.m_MethodInfo.Name == _name);
	}

	/// <summary>The player clicks a location-menu entry.</summary>
	public void ClickEntry(string _name)
	{
		MenuEntry(_name).m_Button.onClick.Invoke();
		Run(1);
	}

	/// <summary>A free land tile (no POI, nobody on it) near the hero, in its realm's land.</summary>
	public HexLand FreeLandNear(HexLand _from, int _skip = 0)
	{
		foreach (HexInfo hi in GameFlowMC.Instance.m_HexInfoLand)
		{
			foreach (HexLand hl in hi.m_HexLands)
			{
				if (hl.m_Type == HexLand.Type.Land && !hl.m_POI && !hl.m_AirPOI && hl.m_PlayersInHex.Count == 0 && hl != _from && hi == _from.m_HexInfo)
				{
					if (_skip-- == 0)
					{
						return hl;
					}
				}
			}
		}
		throw new InvalidOperationException("No free land near the hero.");
	}

	/// <summary>A portal pair (what the missing portal spawner placed): each "MMportal" leads to the other's tile.</summary>
	public static MiniHexPortal[] PlacePortals(HexLand _a, HexLand _b)
	{
		MiniHexPortal a = FTKHub.Instance.NetworkInstantisateMiniHex("MMportal", _a.gameObject, new object[] { _b.GetHexLandID() }).GetComponent<MiniHexPortal>();
		MiniHexPortal b = FTKHub.Instance.NetworkInstantisateMiniHex("MMportal", _b.gameObject, new object[] { _a.GetHexLandID() }).GetComponent<MiniHexPortal>();
		return new MiniHexPortal[] { a, b };
	}

	/// <summary>
	/// A shore: a land tile next to a sea tile. The map's big hexes lie too far apart for their edge tiles to
	/// be linked, so where none is linked the nearest land and sea tiles are joined as neighbours (a coast).
	/// </summary>
	public static HexLand[] Shore()
	{
		HexLand land = null, sea = null;
		float best = float.MaxValue;
		foreach (HexInfo hi in GameFlowMC.Instance.m_HexInfoLand)
		{
			foreach (HexLand hl in hi.m_HexLands)
			{
				if (hl.m_Type != HexLand.Type.Land || hl.m_POI)
				{
					continue;
				}
				foreach (HexLand n in hl.m_Neighbors)
				{
					if (n && n.IsWater())
					{
						return new HexLand[] { hl, n };
					}
				}
				foreach (HexInfo wi in GameFlowMC.Instance.m_HexInfoWater)
				{
					foreach (HexLand wl in wi.m_HexLands)
					{
						float d = Vector3.Distance(hl.transform.position, wl.transform.position);
						if (d < best)
						{
							best = d;
							land = hl;
							sea = wl;
						}
					}
				}
			}
		}
		Link(land, sea);
		Link(sea, land);
		return new HexLand[] { land, sea };
	}

	static void Link(HexLand _from, HexLand _to)
	{
		int free = Array.FindIndex(_from.m_Neighbors, n => n == null);
		_from.m_Neighbors[free < 0 ? _from.m_Neighbors.Length - 1 : free] = _to;
	}

	/// <summary>The POI of that kind the map generator placed (first one).</summary>
	public static T Poi<T>(MiniHexInfo.MiniHexType _type) where T : MiniHexInfo
	{
		return (T)GameLogic.Instance.GetPOIList(_type)[0];
	}
}
