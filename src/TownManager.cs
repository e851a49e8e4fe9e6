using System;
using System.Collections.Generic;
using AK;
using FullInspector;
using GridEditor;
using UnityEngine;

public class TownManager : GameLogicManagerBase
{
	protected override void Awake()
	{
		base.Awake();
	}

	public override void Initialize(bool _isLoadGame)
	{
		// Rebuilt from the keys of m_ShopDictionarys on every init, so each shop type gets a fresh
		// shuffled deck and none are left from a previous game.
		m_ShuffleDictionarys.Clear();
		foreach (TownManager.ShopType i in m_ShopDictionarys.Keys)
		{
			m_ShuffleDictionarys.Add(i, new TownManager.ShuffleLootDrop(this, i));
		}
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		// True only on a new round while the round count is still zero, so the first round always
		// restocks.
		bool flag = (GameFlow.Instance.m_RoundCount != 0) ? false : _isNewRound;
		foreach (MiniHexTown miniHexTown in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town))
		{
			miniHexTown.UpdateTurn(_isNewRound);
		}
		bool flag2 = false;
		if (flag)
		{
			flag2 = true;
		}
		else
		{
			// Later turns restock only when the progression tier rises above the stored tier;
			// storing the new tier keeps the refresh from repeating on every following turn.
			FTK_progressionTier.ID currentProgressionTier = GameDefinition.Instance.GetGameStage().GetCurrentProgressionTier();
			if ((int)currentProgressionTier > GameDefinition.Instance.m_GameDefData.m_ProgressionTier)
			{
				flag2 = true;
				GameDefinition.Instance.m_GameDefData.m_ProgressionTier = (int)currentProgressionTier;
			}
		}
		if (flag2)
		{
			foreach (MiniHexTown miniHexTown2 in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town))
			{
				// Unused here; the realm cap is applied again inside CreateShopInventory for
				// towns.
				GameStage cappedStage = GameDefinition.Instance.GetCappedStage(miniHexTown2.m_HexLand.GetRealm());
				// Market and quest refreshes are tested apart, so one town can refresh one without
				// the other.
				if (GameDefinition.Instance.m_MarketRefresh.IsActive(miniHexTown2, miniHexTown2.m_MarketRefreshHistory, 0))
				{
					miniHexTown2.UpdateMarketItems();
				}
				if (GameDefinition.Instance.m_QuestRefresh.IsActive(miniHexTown2, miniHexTown2.m_QuestRefreshHistory, miniHexTown2.m_QuestTaken))
				{
					miniHexTown2.UpdateSideQuest();
				}
			}
		}
	}

	public void SetTownLight(float _intensity)
	{
		foreach (MiniHexTown miniHexTown in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town))
		{
			miniHexTown.SetLightIntensity(_intensity);
		}
	}

	/// <summary>
	/// Stocks every port item with its database shop stock; ids not in the item database are looked
	/// up in the weapon stats database.
	/// </summary>
	public void CreateBoatPortInventory(MiniHexInfo _poi)
	{
		if (_poi.m_ShopItemStock == null)
		{
			_poi.m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();
		}
		if (_poi.m_ShopItemStockCurrent == null)
		{
			_poi.m_ShopItemStockCurrent = new ItemContainer();
		}
		foreach (FTK_itembase.ID id in GameDefinition.Instance.m_PortInventory)
		{
			int num = 0;
			int item_count = 0;
			if (FTK_itemsDB.GetDB().IsContainID(id.ToString()))
			{
				num = FTK_itemsDB.GetDB().GetEntry(id)._shopStock;
				item_count = FTK_itemsDB.GetDB().GetEntry(id)._goldValue;
			}
			else
			{
				num = FTK_weaponStats2DB.GetDB().GetEntry(id)._shopStock;
				item_count = FTK_weaponStats2DB.GetDB().GetEntry(id)._goldValue;
			}
			// Indexer assignment overwrites a repeated id in the stock map, but the container Add
			// runs for each occurrence.
			_poi.m_ShopItemStock[id] = num;
			_poi.m_ShopItemStockCurrent.Add(id, num);
		}
	}

	/// <summary>
	/// Adds up to _maxItems distinct items and stops early once no new candidate fits, so fewer may
	/// be stocked.
	/// </summary>
	public void CreateShopInventory(int _maxItems, TownManager.ShopType _shop, MiniHexInfo _poi, bool _townMarket, bool _nightMarket = false, bool _dungeonMerch = false)
	{
		if (_poi.m_ShopItemStock == null)
		{
			_poi.m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();
		}
		if (_poi.m_ShopItemStockCurrent == null)
		{
			_poi.m_ShopItemStockCurrent = new ItemContainer();
		}
		int num = GameDefinition.Instance.GetGameStage().GetItemLevel();
		if (_poi is MiniHexDungeon)
		{
			MiniHexDungeon miniHexDungeon = (MiniHexDungeon)_poi;
			// Dungeon shops take half the dungeon difficulty, with integer division: difficulty 7
			// gives item level 3.
			num = GameDefinition.Instance.GetDungeonDifficultyLevel(miniHexDungeon, miniHexDungeon.m_Level) / 2;
		}
		else if (_poi is MiniHexTown)
		{
			// Towns never stock above their realm's capped item level, even when the game stage is
			// further on.
			num = Mathf.Min(num, GameDefinition.Instance.GetCappedStage(_poi.m_HexLand.GetRealm()).GetItemLevel());
		}
		for (int i = 0; i < _maxItems; i++)
		{
			if (!this.GenerateUniqueShopItem(_shop, num, _poi, _townMarket, _nightMarket, _dungeonMerch))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Picks one random item from the shop's categories that fits the level range, is unlocked, is
	/// not yet stocked, and matches at least one enabled market flag. Returns false when nothing
	/// qualifies.
	/// </summary>
	private bool GenerateUniqueShopItem(TownManager.ShopType _shop, int _level, MiniHexInfo _poi, bool _townMarket, bool _nightMarket, bool _dungeonMerch)
	{
		List<FTK_itembase> list = new List<FTK_itembase>();
		List<FTK_itembase> list2 = new List<FTK_itembase>();
		foreach (FTK_itembase.ObjectType key in this.m_ShopDictionarys[_shop])
		{
			list.AddRange(FTKHub.Instance.m_ItemsByCategory[key]);
		}
		foreach (FTK_itembase ftk_itembase in list)
		{
			if (_level >= ftk_itembase.m_MinLevel && _level <= ftk_itembase.m_MaxLevel)
			{
				FTK_itembase.ID id = FTK_itembase.GetEnum(ftk_itembase.m_ID);
				// Skipping ids already stocked keeps each shop item unique.
				if (!_poi.m_ShopItemStock.ContainsKey(id))
				{
					if (FTK_itemsDB.GetDB().IsItemUnlocked(id))
					{
						bool flag = false;
						if (_townMarket && ftk_itembase.m_TownMarket)
						{
							flag = true;
						}
						if (_nightMarket && ftk_itembase.m_NightMarket)
						{
							flag = true;
						}
						if (_dungeonMerch && ftk_itembase.m_DungeonMerchant)
						{
							flag = true;
						}
						if (flag)
						{
							list2.Add(ftk_itembase);
						}
					}
				}
			}
		}
		if (list2.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, list2.Count);
			FTK_itembase.ID id2 = FTK_itembase.GetEnum(list2[index].m_ID);
			int item_count = 0;
			int item_count2 = 0;
			if (FTK_itemsDB.GetDB().IsContainID(id2.ToString()))
			{
				item_count = FTK_itemsDB.GetDB().GetEntry(id2)._shopStock;
				item_count2 = FTK_itemsDB.GetDB().GetEntry(id2)._goldValue;
			}
			else
			{
				item_count = FTK_weaponStats2DB.GetDB().GetEntry(id2)._shopStock;
				item_count2 = FTK_weaponStats2DB.GetDB().GetEntry(id2)._goldValue;
			}
			// Stock comes from the item database, or from the weapon stats database when the id is
			// not an item.
			_poi.m_ShopItemStock[id2] = item_count;
			_poi.m_ShopItemStockCurrent.Add(id2, item_count);
			return true;
		}
		return false;
	}

	public void StayAtInn(CharacterOverworld _cow, MiniHexTown _town)
	{
		// Gold is taken before the effect is applied; ChangeGold gets a negative amount.
		_cow.m_CharacterStats.ChangeGold(-_town.GetTownServiceCost(_cow, this.m_BaseInnCost, true), true, true);
		_cow.m_CharacterStats.m_InnQue++;
		_cow.OnServiceUse();
	}

	public void Meditation(CharacterOverworld _cow, MiniHexTown _town)
	{
		_cow.m_CharacterStats.ChangeGold(-_town.GetTownServiceCost(_cow, this.m_BaseMeditationCost, true), true, true);
		_cow.m_CharacterStats.UpdateFocusPoints(_cow.m_CharacterStats.MaxFocus, true, true);
		_cow.OnServiceUse();
	}

	public void VisitHealer(CharacterOverworld _cow, MiniHexTown _town)
	{
		_cow.m_CharacterStats.ChangeGold(-_town.GetTownServiceCost(_cow, this.m_BaseHealerCost, true), true, true);
		_cow.m_CharacterStats.PlayerFullHeal2();
		_cow.OnServiceUse();
	}

	public void VisitPriest(CharacterOverworld _cow, MiniHexTown _town)
	{
		_cow.m_CharacterStats.ChangeGold(-_town.GetTownServiceCost(_cow, this.m_BasePriestCost, true), true, true);
		_cow.m_CharacterStats.RemoveAllActiveCurses(true);
		_cow.OnServiceUse();
	}

	public void VisitPipeSmith(CharacterOverworld _cow, MiniHexInfo _poi)
	{
		// The next pipe is the enum value after the current one, so the pipe enum order must
		// follow the upgrade order.
		FTK_pipe.ID id = (FTK_pipe.ID)((int)_cow.m_CharacterStats.m_Pipe + 1);
		int num = FTK_pipeDB.GetDB().GetEntry(id).m_UpgradeToCost;
		if (_poi is MiniHexTown)
		{
			MiniHexTown miniHexTown = (MiniHexTown)_poi;
			// Towns use their own service pricing; other POIs scale the base cost by the POI
			// multiplier and round.
			num = miniHexTown.GetTownServiceCost(_cow, num, false);
		}
		else
		{
			num = FTKUtil.RoundToInt(num * _poi.GetCostMultiplier(_cow));
		}
		_cow.m_CharacterStats.ChangeGold(-num, true, true);
		// Sent as an RPC so every client sets the new pipe.
		_cow.m_CharacterStats.RPCAllSelf("SetNewPipe", new object[]
		{
			id
		});
		_cow.OnServiceUse();
	}

	[FullInspector.InspectorDivider]
	[FullInspector.InspectorHeader("Service Costs")]
	public int m_BaseInnCost;

	public int m_BaseMeditationCost;

	public int m_BaseHealerCost;

	public int m_BasePriestCost;

	public Dictionary<TownManager.ShopType, GridEditor.FTK_itembase.ObjectType[]> m_ShopDictionarys;

	public Dictionary<TownManager.ShopType, TownManager.ShuffleLootDrop> m_ShuffleDictionarys = new Dictionary<TownManager.ShopType, TownManager.ShuffleLootDrop>();

	public FTK_itembase.ID[][] m_SimpleArmorTiers;

	public FTK_itembase.ID[] m_FishMarketItems;

	[FTKSerialize]
	public List<GridEditor.FTK_itembase.ID> m_ActiveArtifactItems = new List<GridEditor.FTK_itembase.ID>();

	[Serializable]
	public class ShuffleLootDrop
	{
		public ShuffleLootDrop(TownManager _manager, TownManager.ShopType _shoptype)
		{
			foreach (FTK_itembase.ObjectType item in _manager.m_ShopDictionarys[_shoptype])
			{
				this.m_ShuffleDrops.Add(item);
			}
			this.m_Type = _shoptype;
			this.m_ShuffleIndex = 0;
			FTKUtil.Shuffle<GridEditor.FTK_itembase.ObjectType>(this.m_ShuffleDrops, null);
		}

		public GridEditor.FTK_itembase.ObjectType GetShuffleDropType()
		{
			// When the deck runs out, the index resets and the list is shuffled again.
			if (this.m_ShuffleIndex >= this.m_ShuffleDrops.Count)
			{
				this.m_ShuffleIndex = 0;
				FTKUtil.Shuffle<GridEditor.FTK_itembase.ObjectType>(this.m_ShuffleDrops, null);
				Debug.Log("Shuffle " + this.m_Type.ToString());
			}
			FTK_itembase.ObjectType result = this.m_ShuffleDrops[this.m_ShuffleIndex];
			this.m_ShuffleIndex++;
			return result;
		}

		public int m_ShuffleIndex;

		public List<GridEditor.FTK_itembase.ObjectType> m_ShuffleDrops = new List<GridEditor.FTK_itembase.ObjectType>();

		public TownManager.ShopType m_Type;
	}

	public enum ShopType
	{
		/// <summary>
		/// None is -1 so the real shop types start at 0.
		/// </summary>
		None = -1,
		Weapon,
		Magic,
		Armor,
		All,
		Herbs,
		Scrolls,
		Candy,
		Tools,
		Consumables,
		DropArmory,
		DropAll,
		DropMagic,
		DropConsumables
	}
}
