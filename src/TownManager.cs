/*
 * Runs town-level game logic: it restocks town markets and quests as the progression tier rises,
 * builds shop and port inventories, and charges for town services. m_ShopDictionarys maps each
 * shop type to item categories. Initialize uses it to build one ShuffleLootDrop per shop type, and
 * GenerateUniqueShopItem uses it to find candidate items. Both inventory builders write each
 * chosen item into a point of interest's base stock dictionary and into its current stock
 * container. Each service method deducts a cost the town computes from a base cost, applies its
 * effect, and then calls the character's OnServiceUse.
 */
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
		// Clearing first lets Initialize run again: Dictionary.Add throws on a key that is already
		// present. m_ShopDictionarys must be assigned before this call.
		m_ShuffleDictionarys.Clear();
		foreach (TownManager.ShopType shopType in m_ShopDictionarys.Keys)
		{
			m_ShuffleDictionarys.Add(shopType, new TownManager.ShuffleLootDrop(this, shopType));
		}
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		// True only on a new round while the round count is still 0.
		bool isFirstRound = (GameFlow.Instance.m_RoundCount != 0) ? false : _isNewRound;
		// Every town gets its own turn update before the restock decision is made.
		foreach (MiniHexTown miniHexTown in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town))
		{
			miniHexTown.UpdateTurn(_isNewRound);
		}
		bool restockTowns = false;
		if (isFirstRound)
		{
			restockTowns = true;
		}
		else
		{
			FTK_progressionTier.ID currentProgressionTier = GameDefinition.Instance.GetGameStage().GetCurrentProgressionTier();
			// Restocks only when the tier rises above the stored tier, and stores the new tier so
			// each rise restocks once. Example: stored 1, current 2 restocks and stores 2; the
			// next turn 2 is not above 2, so nothing restocks.
			if ((int)currentProgressionTier > GameDefinition.Instance.m_GameDefData.m_ProgressionTier)
			{
				restockTowns = true;
				GameDefinition.Instance.m_GameDefData.m_ProgressionTier = (int)currentProgressionTier;
			}
		}
		if (restockTowns)
		{
			foreach (MiniHexTown townToRestock in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.Town))
			{
				GameStage cappedStage = GameDefinition.Instance.GetCappedStage(townToRestock.m_HexLand.GetRealm());
				// Each town is refreshed only where the market or quest refresh rule reports
				// active for it.
				if (GameDefinition.Instance.m_MarketRefresh.IsActive(townToRestock, townToRestock.m_MarketRefreshHistory, 0))
				{
					townToRestock.UpdateMarketItems();
				}
				if (GameDefinition.Instance.m_QuestRefresh.IsActive(townToRestock, townToRestock.m_QuestRefreshHistory, townToRestock.m_QuestTaken))
				{
					townToRestock.UpdateSideQuest();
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

	public void CreateBoatPortInventory(MiniHexInfo _poi)
	{
		// Both stock containers are created on first use, so this can run on a point of interest
		// that has never held stock.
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
			int shopStock = 0;
			int goldValue = 0;
			// Stock comes from the item database when it holds the id, and from the weapon stats
			// database otherwise.
			if (FTK_itemsDB.GetDB().IsContainID(id.ToString()))
			{
				shopStock = FTK_itemsDB.GetDB().GetEntry(id)._shopStock;
				goldValue = FTK_itemsDB.GetDB().GetEntry(id)._goldValue;
			}
			else
			{
				shopStock = FTK_weaponStats2DB.GetDB().GetEntry(id)._shopStock;
				goldValue = FTK_weaponStats2DB.GetDB().GetEntry(id)._goldValue;
			}
			// The indexer overwrites any earlier base stock for the same id.
			_poi.m_ShopItemStock[id] = shopStock;
			_poi.m_ShopItemStockCurrent.Add(id, shopStock);
		}
	}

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
		// Item level defaults to the game stage's level.
		int itemLevel = GameDefinition.Instance.GetGameStage().GetItemLevel();
		if (_poi is MiniHexDungeon)
		{
			MiniHexDungeon miniHexDungeon = (MiniHexDungeon)_poi;
			// Dungeons use half their difficulty level, with integer division: a difficulty of 7
			// gives 3.
			itemLevel = GameDefinition.Instance.GetDungeonDifficultyLevel(miniHexDungeon, miniHexDungeon.m_Level) / 2;
		}
		else if (_poi is MiniHexTown)
		{
			// Towns take the lower of the stage level and their realm's capped stage level, so a
			// town never stocks above its realm's cap.
			itemLevel = Mathf.Min(itemLevel, GameDefinition.Instance.GetCappedStage(_poi.m_HexLand.GetRealm()).GetItemLevel());
		}
		for (int i = 0; i < _maxItems; i++)
		{
			// Stops as soon as no eligible item is left, so fewer than _maxItems items may be
			// stocked.
			if (!this.GenerateUniqueShopItem(_shop, itemLevel, _poi, _townMarket, _nightMarket, _dungeonMerch))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Picks one random item that this point of interest does not already stock and adds it to both
	/// stock containers. Returns false when no item qualifies, which ends the caller's loop.
	/// </summary>
	private bool GenerateUniqueShopItem(TownManager.ShopType _shop, int _level, MiniHexInfo _poi, bool _townMarket, bool _nightMarket, bool _dungeonMerch)
	{
		List<FTK_itembase> categoryItems = new List<FTK_itembase>();
		List<FTK_itembase> eligibleItems = new List<FTK_itembase>();
		foreach (FTK_itembase.ObjectType key in this.m_ShopDictionarys[_shop])
		{
			categoryItems.AddRange(FTKHub.Instance.m_ItemsByCategory[key]);
		}
		foreach (FTK_itembase ftk_itembase in categoryItems)
		{
			// Both level bounds are inclusive.
			if (_level >= ftk_itembase.m_MinLevel && _level <= ftk_itembase.m_MaxLevel)
			{
				FTK_itembase.ID id = FTK_itembase.GetEnum(ftk_itembase.m_ID);
				// Skipping items already stocked is what keeps each shop item unique.
				if (!_poi.m_ShopItemStock.ContainsKey(id))
				{
					if (FTK_itemsDB.GetDB().IsItemUnlocked(id))
					{
						// The item qualifies if any enabled market matches one of its flags.
						// Example: town market off, night market on and m_NightMarket set makes it
						// eligible.
						bool inEnabledMarket = false;
						if (_townMarket && ftk_itembase.m_TownMarket)
						{
							inEnabledMarket = true;
						}
						if (_nightMarket && ftk_itembase.m_NightMarket)
						{
							inEnabledMarket = true;
						}
						if (_dungeonMerch && ftk_itembase.m_DungeonMerchant)
						{
							inEnabledMarket = true;
						}
						if (inEnabledMarket)
						{
							eligibleItems.Add(ftk_itembase);
						}
					}
				}
			}
		}
		if (eligibleItems.Count > 0)
		{
			// The int overload of Random.Range excludes the upper bound, so every index from 0 to
			// Count - 1 is equally likely.
			int index = UnityEngine.Random.Range(0, eligibleItems.Count);
			FTK_itembase.ID pickedID = FTK_itembase.GetEnum(eligibleItems[index].m_ID);
			int shopStock = 0;
			int goldValue = 0;
			if (FTK_itemsDB.GetDB().IsContainID(pickedID.ToString()))
			{
				shopStock = FTK_itemsDB.GetDB().GetEntry(pickedID)._shopStock;
				goldValue = FTK_itemsDB.GetDB().GetEntry(pickedID)._goldValue;
			}
			else
			{
				shopStock = FTK_weaponStats2DB.GetDB().GetEntry(pickedID)._shopStock;
				goldValue = FTK_weaponStats2DB.GetDB().GetEntry(pickedID)._goldValue;
			}
			_poi.m_ShopItemStock[pickedID] = shopStock;
			_poi.m_ShopItemStockCurrent.Add(pickedID, shopStock);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each service passes its base cost through the town's GetTownServiceCost and deducts the
	/// result as a negative gold change. The inn only increments the character's m_InnQue counter;
	/// no effect is applied here.
	/// </summary>
	public void StayAtInn(CharacterOverworld _cow, MiniHexTown _town)
	{
		_cow.m_CharacterStats.ChangeGold(-_town.GetTownServiceCost(_cow, this.m_BaseInnCost, true), true, true);
		_cow.m_CharacterStats.m_InnQue++;
		_cow.OnServiceUse();
	}

	public void Meditation(CharacterOverworld _cow, MiniHexTown _town)
	{
		_cow.m_CharacterStats.ChangeGold(-_town.GetTownServiceCost(_cow, this.m_BaseMeditationCost, true), true, true);
		// Sets focus to the character's maximum.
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
		// The next pipe is the current pipe's id plus one, and the cost is read from that next
		// entry's upgrade cost.
		FTK_pipe.ID nextPipeID = (FTK_pipe.ID)((int)_cow.m_CharacterStats.m_Pipe + 1);
		int upgradeCost = FTK_pipeDB.GetDB().GetEntry(nextPipeID).m_UpgradeToCost;
		if (_poi is MiniHexTown)
		{
			MiniHexTown miniHexTown = (MiniHexTown)_poi;
			upgradeCost = miniHexTown.GetTownServiceCost(_cow, upgradeCost, false);
		}
		else
		{
			// Points of interest other than towns scale the cost by their cost multiplier and
			// round it. Example: 100 × 1.25 gives 125.
			upgradeCost = FTKUtil.RoundToInt(upgradeCost * _poi.GetCostMultiplier(_cow));
		}
		_cow.m_CharacterStats.ChangeGold(-upgradeCost, true, true);
		_cow.m_CharacterStats.RPCAllSelf("SetNewPipe", new object[]
		{
			nextPipeID
		});
		_cow.OnServiceUse();
	}

	[FullInspector.InspectorDivider]
	[FullInspector.InspectorHeader("Service Costs")]
	public int m_BaseInnCost;

	public int m_BaseMeditationCost;

	public int m_BaseHealerCost;

	public int m_BasePriestCost;

	/// <summary>
	/// Shop type to item categories. A shop type with no entry makes Initialize and
	/// GenerateUniqueShopItem throw KeyNotFoundException.
	/// </summary>
	public Dictionary<TownManager.ShopType, GridEditor.FTK_itembase.ObjectType[]> m_ShopDictionarys;

	public Dictionary<TownManager.ShopType, TownManager.ShuffleLootDrop> m_ShuffleDictionarys = new Dictionary<TownManager.ShopType, TownManager.ShuffleLootDrop>();

	public FTK_itembase.ID[][] m_SimpleArmorTiers;

	public FTK_itembase.ID[] m_FishMarketItems;

	[FTKSerialize]
	public List<GridEditor.FTK_itembase.ID> m_ActiveArtifactItems = new List<GridEditor.FTK_itembase.ID>();

	/// <summary>
	/// A shuffle bag: each category is handed out once per pass in random order, and the list is
	/// reshuffled when the pass ends. Example: A, B, C shuffled to B, A, C returns B, A and C, and
	/// the fourth call reshuffles. The constructor copies the categories into its own list, so
	/// shuffling leaves the manager's array in its original order.
	/// </summary>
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
			// An empty category list has nothing at index 0, so this throws
			// ArgumentOutOfRangeException.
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

		/// <summary>
		/// Position of the next category to hand out. When it equals the list count the pass is
		/// used up.
		/// </summary>
		public int m_ShuffleIndex;

		public List<GridEditor.FTK_itembase.ObjectType> m_ShuffleDrops = new List<GridEditor.FTK_itembase.ObjectType>();

		public TownManager.ShopType m_Type;
	}

	public enum ShopType
	{
		/// <summary>
		/// None is -1, so the real shop types start at 0.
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
