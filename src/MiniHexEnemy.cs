/*
 * Models an enemy point of interest on an overworld hex. It takes its enemy type string from
 * network instantiation data, and Awake uses that string to look up the combat entry and build the
 * visible model. The display methods turn the type into localized titles and POI profiles, and
 * camps and crews get a wrapped name. UpdateTurn and EnemyDayTimeCleanup decide when to broadcast
 * DecayHexRPC so the hex goes away. GetEnemiesForCombat fills the parallel lists that a fight's
 * roster is built from.
 */
using Google2u;
using GridEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniHexEnemy : MiniHexInfo
{
	/// <summary>
	/// Slot 3 of the instantiation data holds the enemy type, so COUNT works out to 4, the first
	/// slot after it.
	/// </summary>
	public enum InstantiationDataEnemy
	{
		EnemyType = 3,
		
		COUNT
	}
	
	/// <summary>
	/// Enemy ID string, used both for the combat table lookup and for building "STR_" localization
	/// keys.
	/// </summary>
	public string m_EnemyType;
	
	/// <summary>
	/// Not serialized; Awake rebuilds it from m_EnemyType.
	/// </summary>
	[NonSerialized]
	public FTK_enemyCombat m_EnemyCombat;
	
	private Animator m_Controller;
	
	/// <summary>
	/// True while the placeholder model stands in for the real one; GetPOIDisplayValue then shows
	/// the unknown-enemy name.
	/// </summary>
	[HideInInspector]
	public bool m_IsDemisVisual;
	
	protected override void ResolveInstantiationData()
	{
		this.m_EnemyType = (string)this.m_PhotonView.instantiationData[3];
	}
	
	protected override void Awake()
	{
		base.Awake();
		// Must run before GenerateEnemyHexAsset, which reads m_EnemyCombat for the prefab ID and
		// the randomize check.
		this.m_EnemyCombat = TableManager.Instance.Get<FTK_enemyCombatDB>().GetEntryByStringID(this.m_EnemyType);
		this.GenerateEnemyHexAsset(true);
	}
	
	public override bool IsEncounterable()
	{
		return true;
	}
	
	public override MiniHexInfo.MenuPOIDisplayValues GetMenuDisplayValues()
	{
		MiniHexInfo.MenuPOIDisplayValues menuPOIDisplayValues = new MiniHexInfo.MenuPOIDisplayValues(this);
		menuPOIDisplayValues.m_Bottom = FTKHub.Localized<TextEnemyDescription>("STR_" + this.m_EnemyType);
		// Both bosses and scourges get the scourge tint on the menu title.
		if (this.m_EnemyCombat.m_IsBoss || this.m_EnemyCombat.m_IsScourge)
		{
			menuPOIDisplayValues.m_TitleColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		}
		return menuPOIDisplayValues;
	}
	
	/// <summary>
	/// Destroys any model already attached and spawns a new one. With the Demis haunt active and a
	/// randomizable enemy, it uses the placeholder prefab and skips the Animator, listener setup
	/// and intro. Otherwise it wires the real prefab's listener and scales the prefab uniformly.
	/// AppearHex runs in both cases.
	/// </summary>
	public void GenerateEnemyHexAsset(bool _playIntro)
	{
		if (this.m_AttachedObject != null)
		{
			UnityEngine.Object.Destroy(this.m_AttachedObject);
		}
		bool showRealModel = true;
		this.m_IsDemisVisual = false;
		if (HauntManager.IsDemisActive(false) && this.m_EnemyCombat.CanBeRandomized())
		{
			showRealModel = false;
			this.m_IsDemisVisual = true;
			this.AttachGameObject(UnityEngine.Object.Instantiate<GameObject>(FTKHex.Instance.m_DemisEnemyPlaceHolderPrefab), false);
		}
		else
		{
			this.AttachGameObject(UnityEngine.Object.Instantiate<GameObject>(FTKHub.Instance.GetEnemyPrefab(this.m_EnemyCombat.m_ID)), false);
		}
		if (showRealModel)
		{
			this.m_Controller = this.m_AttachedObject.GetComponent<Animator>();
			CharacterEventListener component = this.m_AttachedObject.GetComponent<CharacterEventListener>();
			component.m_EnemyID = FTK_enemyCombat.GetEnum(this.m_EnemyType);
			component.m_MiniHexInfo = this;
			// Example: an m_OverworldScale of 0.5 gives a local scale of (0.5, 0.5, 0.5).
			this.m_AttachedObject.transform.localScale = new Vector3(component.m_OverworldScale, component.m_OverworldScale, component.m_OverworldScale);
			component.InitializeOverworldHex(this.m_EnemyType, true);
			if (_playIntro)
			{
				this.m_Controller.SetTrigger("Appear");
				component.PlayOverworldAppearSound();
			}
		}
		this.AppearHex(FTK_hexDecayTime.ID.Fast, false);
	}
	
	public override string GetPOIDisplayValue()
	{
		string text = string.Empty;
		if (this.m_IsDemisVisual)
		{
			text = FTKHub.Localized<TextEnemy>("STR_UnknownEnemy");
		}
		else
		{
			text = FTKHub.Localized<TextEnemy>("STR_" + this.m_EnemyType);
		}
		// The camp check comes first, so a camp whose entry also has m_OverworldCrew gets the camp
		// wording, not the swarm wording.
		if (this is MiniHexEnemyCamp)
		{
			text = string.Format(FTKHub.Localized<TextMisc>("STR_enemyCamp"), text);
		}
		else if (this.m_EnemyCombat.m_OverworldCrew)
		{
			text = string.Format(FTKHub.Localized<TextMisc>("STR_enemySwarm"), text);
		}
		return text;
	}
	
	public string GetEnemyDisplayValueForEncounterCard()
	{
		return FTKHub.Localized<TextEnemy>("STR_" + this.m_EnemyType);
	}
	
	public override MiniHexInfo.PoiProfile GetPOIProfile()
	{
		MiniHexInfo.PoiProfile poiProfile = new MiniHexInfo.PoiProfile();
		poiProfile.m_Title = this.GetPOIDisplayValue();
		poiProfile.m_StateDifficulty = true;
		poiProfile.m_StateDifficultyValue = this.m_EnemyCombat.GetEnemyLevel();
		// The same camp-or-crew condition sets the multi-enemy flag and picks the EnemyCamp effect
		// text below.
		poiProfile.m_StateMultiEnemy = (this is MiniHexEnemyCamp || this.m_EnemyCombat.m_OverworldCrew);
		if (this is MiniHexEnemyCamp || this.m_EnemyCombat.m_OverworldCrew)
		{
			poiProfile.m_Effect = FTKHub.Localized<TextInfo>(string.Concat(new string[]
			{
				"STR_",
				MiniHexInfo.MiniHexType.EnemyCamp.ToString(),
				"Effect"
			}));
		}
		else
		{
			poiProfile.m_Effect = FTKHub.Localized<TextInfo>(string.Concat(new string[]
			{
				"STR_",
				MiniHexInfo.MiniHexType.Enemy.ToString(),
				"Effect"
			}));
		}
		// The effect is always scourge-tinted, but the title only is for scourges, not for bosses
		// as in the menu.
		poiProfile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		if (this.m_EnemyCombat.m_IsScourge)
		{
			poiProfile.m_TitleColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		}
		return poiProfile;
	}
	
	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		// An enemy that is a quest destination never decays here.
		if (this.m_DestForQuests != null && this.m_DestForQuests.Count > 0)
		{
			return;
		}
		FTK_enemyCombat.DestroyHex destroyHex = this.m_EnemyCombat.m_DestroyHex;
		// Full chaos overrides the table's rule: dungeon spawns last half a day and all others go
		// at end of turn.
		if (GameFlow.Instance.FullChaos)
		{
			if (this.m_EnemyCombat.m_SpawnDungeon)
			{
				destroyHex = FTK_enemyCombat.DestroyHex.HalfDay;
			}
			else
			{
				destroyHex = FTK_enemyCombat.DestroyHex.EndOfTurn;
			}
		}
		if (GameLogic.Instance.IsCleanUpHex(destroyHex, this, _isNewRound))
		{
			base.RPCAllSelf("DecayHexRPC", new object[]
			{
				this.m_EnemyCombat.m_DecayTime
			});
		}
	}
	
	public override void OnMouseOver()
	{
		base.OnMouseOver();
	}
	
	public override void OnMouseOff()
	{
		// Only clears the range drawing and does not call the base handler.
		if (this.m_HexLand.m_InRangeDrawer.IsOn)
		{
			base.DrawInRange(false, false, false);
		}
	}
	
	public override bool ShowInRange()
	{
		return true;
	}
	
	public override int GetInRangeRadius(bool _enemyAmbushed)
	{
		// An ambushed enemy draws no radius and gets no range bonus.
		if (_enemyAmbushed)
		{
			return 0;
		}
		return GameLogic.Instance.GetCombatRadius(this.m_HexLand.m_HexInfo.m_Realm);
	}
	
	public override bool GetInRangeBonus(bool _enemyAmbushed)
	{
		return !_enemyAmbushed;
	}
	
	/// <summary>
	/// Applies only to non-scourge enemies whose rule is NightTime and that carry no quest markers.
	/// The decay chance is 1 / (rounds till night × 3). For example, 2 rounds gives 6, a chance of
	/// 1/6, and 0 rounds gives a certain decay. Enemies below the tier's minimum overworld
	/// difficulty always decay.
	/// </summary>
	public void EnemyDayTimeCleanup()
	{
		if (!this.m_EnemyCombat.m_IsScourge && this.m_EnemyCombat.m_DestroyHex == FTK_enemyCombat.DestroyHex.NightTime && this.m_QuestMarkers.Count == 0)
		{
			int roundsTillNight = FTKHub.Instance.m_TimeOfDayProperties.GetRoundsTillNight() * 3;
			float decayChance = 1f;
			if (roundsTillNight > 0)
			{
				decayChance = 1f / roundsTillNight;
			}
			if (this.m_EnemyCombat.GetEnemyLevel() < GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_OverworldMinDifficulty)
			{
				decayChance = 1f;
			}
			if (UnityEngine.Random.value < decayChance)
			{
				base.RPCAllSelf("DecayHexRPC", new object[]
				{
					this.m_EnemyCombat.m_DecayTime
				});
			}
		}
	}
	
	/// <summary>
	/// nearbyEnemiesList and hexLandIDList grow in step, one hex ID per enemy entry. enemyCount is
	/// the budget of extra slots that the caller still has. The chaos beast replaces the whole
	/// roster with itself and brings in all of the party. The kraken adds its head plus two
	/// tentacles, all on its own hex. Fight types gather nearby enemies and then summon extras. Any
	/// other combat type adds only this enemy.
	/// </summary>
	public virtual void GetEnemiesForCombat(GameFlow.CombatType _initiatives, List<HexLand> nearbyHex, ref int enemyCount, List<MiniHexEnemy> _enemyPOI, List<string> nearbyEnemiesList, List<HexLandID> hexLandIDList, bool _hideCrew, ref string _encounterBase, out bool _includeParty, out bool _includeAllParty)
	{
		bool isKraken = false;
		_includeParty = false;
		_includeAllParty = false;
		bool isChaosBeast = false;
		// m_ID is a string, so it is compared against the enum names.
		if (this.m_EnemyCombat.m_ID == FTK_enemyCombat.ID.krakenHead.ToString())
		{
			isKraken = true;
		}
		else if (this.m_EnemyCombat.m_ID == FTK_enemyCombat.ID.chaosBeast.ToString())
		{
			_encounterBase = "baseCH";
			_includeParty = true;
			_includeAllParty = true;
			isChaosBeast = true;
		}
		if (isChaosBeast)
		{
			nearbyEnemiesList.Clear();
			hexLandIDList.Clear();
			_enemyPOI.Clear();
			nearbyEnemiesList.Add(this.m_EnemyType);
			hexLandIDList.Add(new HexLandID(this.m_HexLand));
			// A zeroed budget tells the caller to add no more enemies.
			enemyCount = 0;
			_enemyPOI.Add(this);
		}
		else if (isKraken)
		{
			nearbyEnemiesList.Add(this.m_EnemyType);
			hexLandIDList.Add(new HexLandID(this.m_HexLand));
			nearbyEnemiesList.Add(FTK_enemyCombat.ID.krakenTentacle.ToString());
			hexLandIDList.Add(new HexLandID(this.m_HexLand));
			nearbyEnemiesList.Add(FTK_enemyCombat.ID.krakenTentacleMirror.ToString());
			hexLandIDList.Add(new HexLandID(this.m_HexLand));
			enemyCount = 0;
			_enemyPOI.Add(this);
		}
		else if (_initiatives == GameFlow.CombatType.Fight || _initiatives == GameFlow.CombatType.FightSolo || _initiatives == GameFlow.CombatType.FightDefend)
		{
			using (List<HexLand>.Enumerator enumerator = nearbyHex.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					HexLand hexLand = enumerator.Current;
					// Camps are never pulled in as neighbours. Once the budget reaches zero the
					// loop keeps running but adds nothing.
					if (enemyCount > 0 && hexLand.HasPOI() && hexLand.m_POI is MiniHexEnemy && !(hexLand.m_POI is MiniHexEnemyCamp))
					{
						MiniHexEnemy miniHexEnemy = (MiniHexEnemy)hexLand.m_POI;
						nearbyEnemiesList.Add(miniHexEnemy.m_EnemyType);
						hexLandIDList.Add(new HexLandID(hexLand));
						_enemyPOI.Add(miniHexEnemy);
						enemyCount--;
					}
				}
			}
			bool isHangManActive = HauntManager.IsHangManActive(false);
			if (enemyCount != 0)
			{
				int extrasToSummon = 0;
				List<FTK_enemyCombat.ID> list = new List<FTK_enemyCombat.ID>();
				if (this.m_EnemyCombat.m_OverworldCrew)
				{
					extrasToSummon = 2;
					// Crew enemies draw from a pool given 3 and a level range from one below this
					// enemy's level up to its level.
					list = this.m_EnemyCombat.GetCrew(3, this.m_EnemyCombat.GetEnemyLevel() - 1, this.m_EnemyCombat.GetEnemyLevel());
				}
				else if (isHangManActive)
				{
					extrasToSummon = 1;
					int overworldMaxDifficulty = GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_OverworldMaxDifficulty;
					// Hang man extras come from the tier's maximum overworld difficulty and the
					// level above it.
					list = GameLogic.Instance.m_HauntManager.GetHangManEnemiesToSpawn(overworldMaxDifficulty, overworldMaxDifficulty + 1);
				}
				if (extrasToSummon > 0)
				{
					// Stops at whichever runs out first. For example, with a budget of 1 and a
					// crew, only one of the two extras is added.
					while (enemyCount != 0 && extrasToSummon != 0)
					{
						bool hideExtra = _hideCrew;
						FTK_enemyCombat.ID extraID = list[UnityEngine.Random.Range(0, list.Count)];
						// Hang man enemies stay visible even when crew are hidden.
						if (_hideCrew && isHangManActive && GameLogic.Instance.m_HauntManager.m_HangManEnemies.Contains(extraID))
						{
							hideExtra = false;
						}
						if (hideExtra)
						{
							nearbyEnemiesList.Add(FTK_enemyCombat.ID.None.ToString());
						}
						else
						{
							nearbyEnemiesList.Add(extraID.ToString());
						}
						// Extras reuse the first recorded hex ID.
						hexLandIDList.Add(hexLandIDList[0]);
						enemyCount--;
						extrasToSummon--;
					}
				}
			}
		}
		else
		{
			// Non-fight combat leaves enemyCount untouched.
			nearbyEnemiesList.Add(this.m_EnemyType);
			hexLandIDList.Add(new HexLandID(this.m_HexLand));
			_enemyPOI.Add(this);
		}
	}
}
