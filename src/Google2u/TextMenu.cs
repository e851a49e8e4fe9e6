/*
 * Builds a fixed table of interface text in which each row pairs a string key with the same
 * message in nine languages. Creating an instance runs the constructor, which appends one
 * TextMenuRow per key to Rows in a single pass, so the table is complete as soon as the object
 * exists. rowNames repeats the keys in the same sequence as the rows, which lets a key's index in
 * the array match its row's position in the list. Some texts contain composite-format placeholders
 * such as {0} and {1}, which stay literal here until a caller supplies the values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Google2u
{
	public sealed partial class TextMenu : IGoogle2uDB
	{
		/// <summary>
		/// Key list kept parallel to Rows: entry i is the first argument of the i-th Add call in
		/// the constructor, so a key's index here is also its row's index in Rows. Adding, removing
		/// or reordering a row without making the same change here puts the two lists out of step.
		/// Both this array and Rows are public and mutable, so any holder of an instance can change
		/// them after construction.
		/// </summary>
		public string[] rowNames = new string[] {
		  "STR_assembleParty",
		  "STR_audioSettings",
		  "STR_BattleWarning",
		  "STR_buttonAccept",
		  "STR_buttonAmbush",
		  "STR_buttonAttack",
		  "STR_buttonAscend",
		  "STR_buttonAttempt",
		  "STR_buttonAudio",
		  "STR_buttonBack",
		  "STR_buttonBackpack",
		  "STR_buttonCustomBackpack",
		  "STR_buttonBash",
		  "STR_buttonBuy",
		  "STR_buttonBuyIn",
		  "STR_buttonCancel",
		  "STR_buttonClass",
		  "STR_buttonClassInfo",
		  "STR_buttonCollect",
		  "STR_buttonConfirm",
		  "STR_buttonConfirmReset",
		  "STR_buttonConnect",
		  "STR_buttonConsume",
		  "STR_buttonControls",
		  "STR_buttonCreate",
		  "STR_buttonDecipher",
		  "STR_buttonDefend",
		  "STR_buttonDescend",
		  "STR_buttonDestroy",
		  "STR_buttonDevote",
		  "STR_buttonDisable",
		  "STR_buttonDisableHelpers",
		  "STR_buttonDisarmTrap",
		  "STR_buttonDiscard",
		  "STR_buttonDisembark",
		  "STR_buttonDrink",
		  "STR_buttonDrop",
		  "STR_buttonEasy",
		  "STR_buttonEmbark",
		  "STR_buttonEnable",
		  "STR_buttonEnableHelpers",
		  "STR_buttonEndTurn",
		  "STR_buttonEnter",
		  "STR_buttonEnterAlone",
		  "STR_buttonEnterParty",
		  "STR_buttonEquip",
		  "STR_buttonExit",
		  "STR_buttonExitDesktop",
		  "STR_buttonExitMain",
		  "STR_buttonExitNoSave",
		  "STR_buttonExplore",
		  "STR_buttonFastTravel",
		  "STR_buttonFight",
		  "STR_buttonFightScourge",
		  "STR_buttonFTK",
		  "STR_buttonGamble",
		  "STR_buttonGameOptions",
		  "STR_buttonGiveTo",
		  "STR_buttonHairColor",
		  "STR_buttonHard",
		  "STR_buttonHeal",
		  "STR_buttonHealer",
		  "STR_buttonHelmet",
		  "STR_buttonCustomHelmet",
		  "STR_buttonHelp",
		  "STR_buttonHonor",
		  "STR_buttonIdentify",
		  "STR_buttonIgnite",
		  "STR_buttonIgnore",
		  "STR_buttonJoin",
		  "STR_buttonJournal",
		  "STR_buttonLand",
		  "STR_buttonLaunch",
		  "STR_buttonLeave",
		  "STR_buttonLocalCoop",
		  "STR_buttonLockpicks",
		  "STR_buttonLoot",
		  "STR_buttonLoreStore",
		  "STR_buttonMainColor",
		  "STR_buttonMarket",
		  "STR_buttonMeditate",
		  "STR_buttonMeditation",
		  "STR_buttonMenuClose",
		  "STR_buttonMoreInfo",
		  "STR_buttonNewGame",
		  "STR_buttonNext",
		  "STR_buttonNo",
		  "STR_buttonNormal",
		  "STR_buttonOK",
		  "STR_buttonOnlineCoop",
		  "STR_buttonOnward",
		  "STR_buttonOpen",
		  "STR_buttonOptions",
		  "STR_buttonPartyHeal",
		  "STR_buttonPartyRest",
		  "STR_buttonPass",
		  "STR_buttonPickupParty",
		  "STR_buttonPlay",
		  "STR_buttonProceed",
		  "STR_buttonPrompt",
		  "STR_buttonQuestBoard",
		  "STR_buttonQuit",
		  "STR_buttonRandomize",
		  "STR_buttonReady",
		  "STR_buttonRefresh",
		  "STR_buttonRepair",
		  "STR_buttonReset",
		  "STR_buttonResetLore",
		  "STR_buttonRest",
		  "STR_buttonResume",
		  "STR_buttonResumeGame",
		  "STR_buttonRetreat",
		  "STR_buttonReturnToGame",
		  "STR_buttonRevive",
		  "STR_buttonSacrifice",
		  "STR_buttonSaveExit",
		  "STR_buttonSell",
		  "STR_buttonServices",
		  "STR_buttonShop",
		  "STR_buttonSideQuests",
		  "STR_buttonSkinColor",
		  "STR_buttonSneak",
		  "STR_buttonSolo",
		  "STR_buttonStart",
		  "STR_buttonTake",
		  "STR_buttonTavern",
		  "STR_buttonThrowCoins",
		  "STR_buttonTrain",
		  "STR_buttonTribute",
		  "STR_buttonUnderstood",
		  "STR_buttonUnlock",
		  "STR_buttonUpgrade",
		  "STR_buttonUpgradePipe",
		  "STR_buttonUse",
		  "STR_buttonVariation",
		  "STR_buttonVideo",
		  "STR_buttonViewWares",
		  "STR_buttonYes",
		  "STR_cannotSave",
		  "STR_canSave",
		  "STR_characterSelectTitle",
		  "STR_confirmLorePurchase",
		  "STR_confirmTitle",
		  "STR_controlBack",
		  "STR_controlCameraControl",
		  "STR_controlCenterCamera",
		  "STR_controlCombatTitle",
		  "STR_controlConfirm",
		  "STR_controlController",
		  "STR_controlConvertFocus",
		  "STR_controlCycleCamera",
		  "STR_controlDragCamera",
		  "STR_controlEndTurn",
		  "STR_controlInventory",
		  "STR_controlKeyboard",
		  "STR_controlMoreInfo",
		  "STR_controlNavigateMenu",
		  "STR_controlOverworldTitle",
		  "STR_controlPanLeft",
		  "STR_controlPanRight",
		  "STR_controlPause",
		  "STR_controlRSClick",
		  "STR_controlStats",
		  "STR_controlTargetNext",
		  "STR_controlTargetPrevious",
		  "STR_controlTextChat",
		  "STR_controlZoomIn",
		  "STR_controlZoomOut",
		  "STR_craftingAdventure",
		  "STR_createGameTitle",
		  "STR_custom",
		  "STR_DevoteToReceive",
		  "STR_dungeonClear",
		  "STR_dungeonInside",
		  "STR_dungeonLeave",
		  "STR_dungeonLockpicks",
		  "STR_dungeonLockpicksPrompt",
		  "STR_dungeonPrompt",
		  "STR_dungeonStair",
		  "STR_EncounterEnemy",
		  "STR_enterPassword",
		  "STR_error",
		  "STR_errorNameLength",
		  "STR_errorPasswordLength",
		  "STR_errorVersion",
		  "STR_FullFocus",
		  "STR_FullHeal",
		  "STR_game",
		  "STR_gameAudioBG",
		  "STR_gameAutoEndTurn",
		  "STR_gameAutoSave",
		  "STR_gameEdgeScroll",
		  "STR_gameEnableTutorial",
		  "STR_gameLockCursor",
		  "STR_gameName",
		  "STR_gameResetWarning",
		  "STR_GiveTo",
		  "STR_GotAmbushed",
		  "STR_hidden",
		  "STR_ItemsForSale",
		  "STR_leftClickExplicit",
		  "STR_leftClick",
		  "STR_LocationWarning",
		  "STR_MiniEncounterGoldCost",
		  "STR_MoreInfo",
		  "STR_musicVolume",
		  "STR_nameEnterPrompt",
		  "STR_new",
		  "STR_NoMoreQuests",
		  "STR_NoQuestCurrently",
		  "STR_onlineAdventure",
		  "STR_onlineCreator",
		  "STR_onlineDifficulty",
		  "STR_onlineName",
		  "STR_onlinePlayers",
		  "STR_PartyHasQuest",
		  "STR_password",
		  "STR_pathblocked",
		  "STR_pauseTitle",
		  "STR_PayTributeToReceive",
		  "STR_QuestType",
		  "STR_QuestType_Bounty",
		  "STR_QuestType_Chaos",
		  "STR_QuestType_Delivery",
		  "STR_QuestType_Dunegon",
		  "STR_QuestType_Fetch",
		  "STR_QuestType_MiniEncounter",
		  "STR_QuestType_Visit",
		  "STR_restartRequired",
		  "STR_Reward",
		  "STR_RewardType_Chaos",
		  "STR_RewardType_Gold",
		  "STR_RewardType_Item",
		  "STR_RewardType_Life",
		  "STR_RewardType_XP",
		  "STR_RewardTypeNone",
		  "STR_rightClick",
		  "STR_SneakEnemy",
		  "STR_soundVolume",
		  "STR_specialAbilities",
		  "STR_stairs",
		  "STR_startingEquipment",
		  "STR_toContinue",
		  "STR_TownMarket",
		  "STR_videoAmbientOcclusion",
		  "STR_videoAnitAliasing",
		  "STR_videoAutoDetect",
		  "STR_videoBloom",
		  "STR_videoCustomQuality",
		  "STR_videoDisplay",
		  "STR_videoDisplayPresets",
		  "STR_videoDisplaySelect",
		  "STR_videoDOF",
		  "STR_videoFog",
		  "STR_videoMotionBlur",
		  "STR_videoQuality",
		  "STR_videoResolution",
		  "STR_videoSettings",
		  "STR_videoTiltShift",
		  "STR_videoVignette",
		  "STR_videoVsync",
		  "STR_videoWindowed",
		  "STR_volunteers",
		  "STR_WhenHauntActive",
		  "STR_REGION_US_WEST",
		  "STR_REGION_US_EAST",
		  "STR_REGION_EUROPE",
		  "STR_REGION_ASIA",
		  "STR_REGION_JAPAN",
		  "STR_REGION_AUSTRALIA",
		  "STR_REGION_SOUTH_AMERICA",
		  "STR_REGION_CANADA_EAST",
		  "STR_REGION_SOUTH_KOREA",
		  "STR_REGION_INDIA",
		  "STR_REGION_CHINA",
		  "STR_BestServer",
		  "STR_Connecting",
		  "STR_buttonSave",
		  "STR_perfectDisplay",
		  "STR_battleButtonsPhysDmg",
		  "STR_battleButtonsMagDmg",
		  "STR_battleButtonsStandardAttack",
		  "STR_battleButtonsTargetSelf",
		  "STR_battleButtonsLeaveCombat",
		  "STR_battleButtonsRandomWeapon",
		  "STR_battleButtonsEquipWeapon",
		  "STR_battleButtonsFlee",
		  "STR_battleButtonsEliteFlee",
		  "STR_battleButtonsPartyHeal",
		  "STR_battleButtonsTargetParty",
		  "STR_battleButtonsPartyHealGodsbeard",
		  "STR_battleButtonsSingleTarget",
		  "STR_battleButtonsDrawAttention",
		  "STR_RollingMovement",
		  "STR_RealmDisplayMovementRoll",
		  "STR_voteButtonsDeciding",
		  "STR_voteButtonsWaiting",
		  "STR_voteButtonsChooseAnAction",
		  "STR_dungeonComeToStairwell",
		  "STR_dungeonDeepUnderground",
		  "STR_dungeonDungeonClear",
		  "STR_dungeonCantOpenChest",
		  "STR_dungeonUseInventory",
		  "STR_dungeonDescendNextLevel",
		  "STR_dungeonProceedFurther",
		  "STR_dungeonSafelyLeave",
		  "STR_TravelTo",
		  "STR_Choose",
		  "STR_RespawnIn",
		  "STR_SelectPlayer",
		  "STR_MustMakeSacrifice",
		  "STR_LoreSpendPrompt",
		  "STR_LoreSpendNotEnough",
		  "STR_promptLeaveGame",
		  "STR_promptAreYouSure",
		  "STR_promptLoseProgress",
		  "STR_promptRange",
		  "STR_promptRange2",
		  "STR_rangeTitle",
		  "STR_onlineRequiresPassword",
		  "STR_onlineVersionMismatch",
		  "STR_onlineIncorrectPassword",
		  "STR_trainer",
		  "STR_VSyncOne",
		  "STR_controlToggleStats",
		  "STR_VSyncTwo",
		  "STR_VSyncOff",
		  "STR_vsync",
		  "STR_gameSettings",
		  "STR_availableQuests",
		  "STR_items",
		  "STR_cost",
		  "STR_stock",
		  "STR_InnDesc",
		  "STR_InnTitle",
		  "STR_MeditationDesc",
		  "STR_MeditationTitle",
		  "STR_HealerDesc",
		  "STR_HealerTitle",
		  "STR_BlessingDesc",
		  "STR_BlessingTitle",
		  "STR_PipeSmithDesc",
		  "STR_PipeSmithTitle",
		  "STR_GambleDesc",
		  "STR_GambleTitle",
		  "STR_onlineStatus",
		  "STR_onlineCanJoin",
		  "STR_onlineNoJoin",
		  "STR_buttonRemove",
		  "STR_startCreate",
		  "STR_clickCreate",
		  "STR_battleButtonsTargetGroup",
		  "STR_battleButtonsSplashDamage",
		  "STR_battleButtonsTargetFriendly",
		  "STR_buttonEnglish",
		  "STR_buttonFrench",
		  "STR_buttonItalian",
		  "STR_buttonGerman",
		  "STR_buttonPortugese",
		  "STR_buttonChinese",
		  "STR_buttonChineseTrad",
		  "STR_buttonRussian",
		  "STR_buttonSpanish",
		  "STR_ReturnToMain",
		  "STR_ReturnToMain2",
		  "STR_language",
		  "STR_ResumeOnlineAdventure",
		  "STR_resumeAdventure",
		  "STR_region",
		  "STR_day",
		  "STR_buttonGive",
		  "STR_buttonAll",
		  "STR_buttonShare",
		  "STR_videoPresetMinSpec",
		  "STR_videoPresetLow",
		  "STR_videoPresetMid",
		  "STR_videoPresetHigh",
		  "STR_videoPresetDream",
		  "STR_sharegold",
		  "STR_enemyRaceArmored",
		  "STR_enemyRaceIce",
		  "STR_enemyRaceLightning",
		  "STR_enemyRaceFire",
		  "STR_enemyRaceFlying",
		  "STR_enemyRaceBeast",
		  "STR_enemyRaceDark",
		  "STR_enemyRaceHumanoid",
		  "STR_enemyRacePlant",
		  "STR_enemyRaceScourge",
		  "STR_enemyRaceSpirit",
		  "STR_enemyRaceUndead",
		  "STR_enemyRaceVermin",
		  "STR_rewardChaos",
		  "STR_rewardScourge",
		  "STR_rewardLife",
		  "STR_rewardMaxHealth",
		  "STR_rewardMaxFocus",
		  "STR_rewardResistance",
		  "STR_rewardArmor",
		  "STR_rewardEvasion",
		  "STR_rewardStrength",
		  "STR_rewardIntelligence",
		  "STR_rewardAwareness",
		  "STR_rewardTalent",
		  "STR_rewardSpeed",
		  "STR_rewardVitality",
		  "STR_rewardLuck",
		  "STR_oldAdventureButton",
		  "STR_exploreObjective",
		  "STR_buttonUnequip",
		  "STR_buttonBuyEquip",
		  "STR_otherChoose",
		  "STR_otherExplore",
		  "STR_gameMode",
		  "STR_experimentalWarning",
		  "STR_enterEmail",
		  "STR_email",
		  "STR_bugformTitle",
		  "STR_gameDefinition",
		  "STR_bugDescription",
		  "STR_enterDescription",
		  "STR_details",
		  "STR_buttonSubmit",
		  "STR_gameDefNameFTK",
		  "STR_bugformNote",
		  "STR_NameError",
		  "STR_buttonReportBugs",
		  "STR_buttonLoadGame",
		  "STR_buttonContinue",
		  "STR_buttonCreateGame",
		  "STR_passwordOptional",
		  "STR_adventureType",
		  "STR_buttonDelete",
		  "STR_deleteSaveGame",
		  "STR_deleteSaveGame2",
		  "STR_gameDefNameDungeon",
		  "STR_gameDefEasyFTK",
		  "STR_gameDefNormalFTK",
		  "STR_gameDefHardFTK",
		  "STR_gameDefEasyDungeon",
		  "STR_gameDefNormalDungeon",
		  "STR_gameDefHardDungeon",
		  "STR_gameDefInfoFTK",
		  "STR_gameDefInfoDungeon",
		  "STR_controlPanUp",
		  "STR_controlPanDown",
		  "STR_pingMap",
		  "STR_weaponInfo",
		  "STR_automatedBugDescription",
		  "STR_buttonSearch",
		  "STR_buttonDig",
		  "STR_buttonClimb",
		  "STR_buttonDive",
		  "STR_buttonAvoid",
		  "STR_buttonEscape",
		  "STR_buttonInvestigate",
		  "STR_buttonPrevent",
		  "STR_rewardLore",
		  "STR_RevivePlayer",
		  "STR_discord01",
		  "STR_discord02",
		  "STR_discordDetailText",
		  "STR_discordTitle",
		  "STR_pressToBegin",
		  "STR_1PWarning",
		  "STR_buttonPress",
		  "STR_battleButtonsSplashTargets",
		  "STR_gameDefNameFrost",
		  "STR_Click_return_main",
		  "STR_buttonCustomize",
		  "STR_buttonCustomSkin",
		  "STR_buttonRescue",
		  "STR_Credits",
		  "STR_helmetMoose",
		  "STR_helmetWinter",
		  "STR_SkinUndead",
		  "STR_SkinMale",
		  "STR_SkinFemale",
		  "STR_backpackMerchant",
		  "STR_backpackBarrel",
		  "STR_backpackKS",
		  "STR_backpackQuiver",
		  "STR_backpackBasket",
		  "STR_helmetPail",
		  "STR_backpackWarrior",
		  "STR_SkinCat",
		  "STR_KeyShift",
		  "STR_KeyCtrl",
		  "STR_KeyAlt",
		  "STR_KeyCmd",
		  "STR_KeyRShift",
		  "STR_KeyRCtrl",
		  "STR_KeyRAlt",
		  "STR_KeyRCmd",
		  "STR_middleClick",
		  "STR_resetWarning",
		  "STR_resetTutorialWarning",
		  "STR_gameIgnoreControllers",
		  "STR_RemoteMenu_Town",
		  "STR_RemoteMenu_Shop",
		  "STR_RemoteMenu_Service",
		  "STR_RemoteMenu_GetQuest",
		  "STR_RemoteMenu_Combat",
		  "STR_RemoteMenu_Chat",
		  "STR_RemoteMenu_OptionMenu",
		  "STR_ToolTipModeTitle",
		  "STR_ToolTipModeBody",
		  "STR_dungeonForward",
		  "STR_dungeonBack",
		  "STR_controllerSelect",
		  "STR_controllerStart",
		  "STR_controllerX",
		  "STR_buttonResetTutorial",
		  "STR_waitRemotePlayer",
		  "STR_overview",
		  "STR_adventureOptions",
		  "STR_controllerY",
		  "STR_controllerB",
		  "STR_controllerA",
		  "STR_controllerRStick",
		  "STR_controllerLStick",
		  "STR_controllerDPad",
		  "STR_controllerBumpers",
		  "STR_controllerTriggers",
		  "STR_DiffEasy",
		  "STR_DiffMedium",
		  "STR_DiffHard",
		  "STR_none",
		  "STR_helmetPirate",
		  "STR_helmetFisherman",
		  "STR_helmetTophat",
		  "STR_backpackPelt",
		  "STR_helmetExplorerStart",
		  "STR_FIND_BEST_SERVER",
		  "STR_LoreStoreUpdated",
		  "STR_gameDefInfoFrost",
		  "STR_AUTH_FAIL_GOG",
		  "STR_AUTH_FAIL_STEAM",
		  "STR_FAIL_TO_CONNECT",
		  "STR_NETWORK_ERROR_CODE",
		  "STR_TRY_CONNECT_BEST_SERVER",
		  "STR_YOU_HAVE_DISCONNECTED",
		  "STR_saveVersionWarning",
		  "STR_saveVersionWarningPress",
		  "STR_hr",
		  "STR_min",
		  "STR_sec",
		  "STR_playTime",
		  "STR_Thanks_For_Playing",
		  "STR_level",
		  "STR_controlCycleCameraPrevious",
		  "STR_controlCycleCameraNext",
		  "STR_loadgamePlaytime",
		  "STR_noOneNearby",
		  "STR_ToolTip_ReportBug",
		  "STR_oneCharacterWarning",
		  "STR_cannotSaveHost",
		  "STR_gameShowBugButton",
		  "STR_congrats",
		  "STR_helmetKS",
		  "STR_Version"
		};

		/// <summary>
		/// The initializer runs before the constructor body, so the list already exists when the
		/// first Add call executes. Rows keep the order of the Add calls below, which is also the
		/// order of rowNames.
		/// </summary>
		public List<TextMenuRow> Rows = new List<TextMenuRow>();
		/// <summary>
		/// With no access modifier this constructor is private, so an instance can be created only
		/// from code inside TextMenu. Every call builds a fresh set of rows, and no instance shares
		/// its list with another.
		/// </summary>
		TextMenu()
		{
			// Argument order for every row: the key, then English, French, Italian, German,
			// Spanish, Brazilian Portuguese, Russian, Simplified Chinese and Traditional Chinese.
			// The language-name rows further down use this same column order. A row with fewer or
			// more strings would not match this shape, so new rows should copy it exactly.
			Rows.Add(new TextMenuRow("STR_assembleParty", "Assemble Party", "Former le groupe", "Crea gruppo", "Gruppe zusammenstellen", "Reunir al grupo", "Reunir grupo", "Собрать группу", "组建队伍", "組建隊伍"));
			Rows.Add(new TextMenuRow("STR_audioSettings", "Audio Settings", "Paramètres audio", "Impostazioni audio", "Audio-Einstellungen", "Ajustes de sonido", "Configurações de áudio", "Настройки аудио", "音频设置", "音頻設置"));
			// The French column puts a space before "!" and the Spanish column opens with "¡". The
			// other punctuation-heavy rows below follow these same per-language conventions.
			Rows.Add(new TextMenuRow("STR_BattleWarning", "You might not be ready for this battle!", "Vous n'êtes peut-être pas prêt pour cette bataille !", "Potresti non essere pronto per questa battaglia!", "Du bist eventuell noch nicht für diesen Kampf bereit!", "¡Puede que no estés listo para esta batalla!", "Talvez você não esteja preparado para esta batalha!", "Вы можете быть не готовы к этой битве!", "你可能还没准备好来面对这些！", "你可能還沒準備好來面對這些！"));
			// First of the STR_button keys, which mostly hold short verbs or nouns. These short
			// texts are not full sentences, so most of them carry no end punctuation.
			Rows.Add(new TextMenuRow("STR_buttonAccept", "Accept", "Accepter", "Accetta", "Annehmen", "Aceptar", "Aceitar", "Принять", "接受", "接受"));
			Rows.Add(new TextMenuRow("STR_buttonAmbush", "Ambush", "Embuscade", "Imboscata", "Hinterhalt", "Emboscada", "Emboscada", "Засада", "伏击", "伏擊"));
			Rows.Add(new TextMenuRow("STR_buttonAttack", "Attack", "Attaque", "Attacco", "Angreifen", "Atacar", "Atacar", "Атака", "攻击", "攻擊"));
			// Ascend pairs with STR_buttonDescend, which sits a few rows further down because the
			// list is not strictly alphabetical.
			Rows.Add(new TextMenuRow("STR_buttonAscend", "Ascend", "Monter", "Sali", "Aufsteigen", "Ascender", "Ascender", "Подъем", "上楼", "上樓"));
			Rows.Add(new TextMenuRow("STR_buttonAttempt", "Attempt", "Essayer", "Prova", "Versuch", "Intentar", "Tentativa", "Попытка", "尝试", "嘗試"));
			Rows.Add(new TextMenuRow("STR_buttonAudio", "Audio", "Audio", "Audio", "Audio", "Sonido", "Áudio", "Аудио", "音频", "音頻"));
			Rows.Add(new TextMenuRow("STR_buttonBack", "Back", "Retour", "Indietro", "Zurück", "Volver", "Voltar", "Назад", "后退", "後退"));
			// STR_buttonBackpack and the next row, STR_buttonCustomBackpack, hold identical text
			// in all nine columns. They are still separate rows, so editing one does not change
			// the other.
			Rows.Add(new TextMenuRow("STR_buttonBackpack", "Backpack", "Sac à dos", "Zaino", "Rucksack", "Mochila", "Mochila", "Рюкзак", "背包", "背包"));
			Rows.Add(new TextMenuRow("STR_buttonCustomBackpack", "Backpack", "Sac à dos", "Zaino", "Rucksack", "Mochila", "Mochila", "Рюкзак", "背包", "背包"));
			Rows.Add(new TextMenuRow("STR_buttonBash", "Bash", "Cogner", "Colpisci", "Einschlagen", "Aporrear", "Surrar", "Сильный удар", "猛击", "猛擊"));
			Rows.Add(new TextMenuRow("STR_buttonBuy", "Buy", "Acheter", "Acquista", "Kaufen", "Comprar", "Comprar", "Купить", "购买", "購買"));
			// The columns of this row are not literal word-for-word matches; the Portuguese
			// column, for example, is a longer phrase. Column width can therefore vary a lot from
			// row to row.
			Rows.Add(new TextMenuRow("STR_buttonBuyIn", "Buy In", "Mise", "Quota d'ingresso", "Einkaufen", "Participar", "Pagar para jogar", "Поставить", "买入", "買入"));
			Rows.Add(new TextMenuRow("STR_buttonCancel", "Cancel", "Annuler", "Annulla", "Abbrechen", "Cancelar", "Cancelar", "Отмена", "取消", "取消"));
			Rows.Add(new TextMenuRow("STR_buttonClass", "Class", "Classe", "Classe", "Klasse", "Clase", "Classe", "Класс", "职业", "職業"));
			Rows.Add(new TextMenuRow("STR_buttonClassInfo", "Class Info", "Informations de classe", "Informazioni classe", "Klasseninfo", "Información de clase", "Informações da classe", "Информация о классе", "职业信息", "職業信息"));
			Rows.Add(new TextMenuRow("STR_buttonCollect", "Collect", "Récupérer", "Raccogli", "Sammeln", "Recoger", "Coletar", "Собрать", "收集", "收集"));
			Rows.Add(new TextMenuRow("STR_buttonConfirm", "Confirm", "Confirmer", "Conferma", "Bestätigen", "Confirmar", "Confirmar", "Подтвердить", "确认", "確認"));
			// Confirm Reset is a separate row from STR_buttonConfirm and STR_buttonReset, so its
			// wording is set here rather than built from those two.
			Rows.Add(new TextMenuRow("STR_buttonConfirmReset", "Confirm Reset", "Confirmer la réinitialisation", "Conferma ripristino", "Zurücksetzen bestätigen", "Confirmar restablecer", "Confirmar redefinição", "Подтвердить сброс", "确认重置", "確認重置"));
			Rows.Add(new TextMenuRow("STR_buttonConnect", "Connect", "Connecter", "Connetti", "Verbinden", "Conectar", "Conectar", "Подключиться", "连接", "連接"));
			Rows.Add(new TextMenuRow("STR_buttonConsume", "Consume", "Consommer", "Consuma", "Verbrauchen", "Consumir", "Consumir", "Израсходовать", "使用", "使用"));
			Rows.Add(new TextMenuRow("STR_buttonControls", "Controls", "Contrôles", "Controlli", "Steuerung", "Controles", "Controles", "Управление", "控制", "控制"));
			Rows.Add(new TextMenuRow("STR_buttonCreate", "Create", "Créer", "Crea", "Erstellen", "Crear", "Criar", "Создать", "创建", "創建"));
			Rows.Add(new TextMenuRow("STR_buttonDecipher", "Decipher", "Déchiffrer", "Decifra", "Entziffern", "Descifrar", "Decifrar", "Расшифровать", "破译", "破譯"));
			Rows.Add(new TextMenuRow("STR_buttonDefend", "Defend", "Défendre", "Difendi", "Verteidigen", "Defender", "Defender-se", "Защитить", "防御", "防禦"));
			Rows.Add(new TextMenuRow("STR_buttonDescend", "Descend", "Descendre", "Scendi", "Absteigen", "Descender", "Descer", "Спуститься", "下降", "下降"));
			Rows.Add(new TextMenuRow("STR_buttonDestroy", "Destroy", "Détruire", "Distruggi", "Zerstören", "Destruir", "Destruir", "Уничтожить", "摧毁", "摧毀"));
			Rows.Add(new TextMenuRow("STR_buttonDevote", "Devote", "Dévouer", "Consacra", "Verschreiben", "Consagrar", "Devotar-se", "Посвятить себя", "奉献", "奉獻"));
			Rows.Add(new TextMenuRow("STR_buttonDisable", "Disable", "Désactiver", "Disabilita", "Deaktivieren", "Desactivar", "Desativar", "Отключить", "关闭", "關閉"));
			// STR_buttonDisableHelpers and STR_buttonEnableHelpers further down word the same
			// toggle from opposite sides. Each language column keeps the same noun in both rows.
			Rows.Add(new TextMenuRow("STR_buttonDisableHelpers", "Disable Helpers", "Désactiver les aides", "Disabilita aiuti", "Helfer deaktivieren", "Deshabilitar consejos", "Desativar dicas", "Отключить помощников", "关闭助手", "關閉助手"));
			// The key names a trap, but the text itself is just the verb "Disarm" in each column.
			Rows.Add(new TextMenuRow("STR_buttonDisarmTrap", "Disarm", "Désactiver", "Disarma", "Entwaffnen", "Desarmar", "Desarmar", "Разоружение", "解除", "解除"));
			Rows.Add(new TextMenuRow("STR_buttonDiscard", "Discard", "Jeter", "Scarta", "Verwerfen", "Descartar", "Descartar", "Отказаться", "丢弃", "丟棄"));
			Rows.Add(new TextMenuRow("STR_buttonDisembark", "Disembark", "Débarquer", "Sbarca", "Aussteigen", "Desembarcar", "Desembarcar", "Высадиться", "登陆", "登陸"));
			Rows.Add(new TextMenuRow("STR_buttonDrink", "Drink", "Boire", "Bevi", "Trinken", "Beber", "Beber", "Выпить", "饮用", "飲用"));
			Rows.Add(new TextMenuRow("STR_buttonDrop", "Drop", "Laisser tomber", "Lascia", "Fallen lassen", "Tirar", "Largar", "Уронить", "掉落", "掉落"));
			// The key speaks of an easy level, but the text is a rank title. The same pattern
			// holds for STR_buttonNormal ("Journeyman") and STR_buttonHard ("Master").
			Rows.Add(new TextMenuRow("STR_buttonEasy", "Apprentice", "Apprenti", "Apprendista", "Lehrling", "Aprendiz", "Aprendiz", "Ученик", "学徒", "學徒"));
			Rows.Add(new TextMenuRow("STR_buttonEmbark", "Embark", "Embarquer", "Imbarca", "Einsteigen", "Embarcar", "Embarcar", "Подняться на борт", "登船", "登船"));
			Rows.Add(new TextMenuRow("STR_buttonEnable", "Enable", "Activer", "Abilita", "Aktivieren", "Activar", "Ativar", "Включить", "启用", "啟用"));
			Rows.Add(new TextMenuRow("STR_buttonEnableHelpers", "Enable Helpers", "Activer les aides", "Abilita aiuti", "Helfer aktivieren", "Habilitar consejos", "Ativar dicas", "Включить помощников", "启用助手", "啟用助手"));
			Rows.Add(new TextMenuRow("STR_buttonEndTurn", "End Turn", "Fin du tour", "Fine turno", "Zug beenden", "Finalizar turno", "Finalizar turno", "Завершить ход", "结束回合", "結束回合"));
			Rows.Add(new TextMenuRow("STR_buttonEnter", "Enter", "Entrer", "Entra", "Betreten", "Entrar", "Entrar", "Войти", "进入", "進入"));
			// STR_buttonEnterAlone and STR_buttonEnterParty are the two ways of entering, and each
			// ends with a different word after the shared verb.
			Rows.Add(new TextMenuRow("STR_buttonEnterAlone", "Enter Alone", "Entrer seul", "Entra da solo", "Allein betreten", "Entrar en solitario", "Entrar sozinho", "Войти одному", "独自进入", "獨自進入"));
			Rows.Add(new TextMenuRow("STR_buttonEnterParty", "Enter Party", "Entrer avec le groupe", "Entra con gruppo", "Als Gruppe betreten", "Entrar con el grupo", "Entrar com o grupo", "Войти группой", "队伍进入", "隊伍進入"));
			Rows.Add(new TextMenuRow("STR_buttonEquip", "Equip", "Équiper", "Equipaggia", "Ausrüsten", "Equipar", "Equipar", "Экипировать", "装备", "裝備"));
			// STR_buttonExit and STR_buttonExitNoSave hold identical text in every column, so the
			// key, not the visible label, tells the two actions apart.
			Rows.Add(new TextMenuRow("STR_buttonExit", "Exit", "Quitter", "Esci", "Beenden", "Salir", "Sair", "Выход", "退出", "退出"));
			// Exit to Desktop and the next row, Exit to Main Menu, share an opening in most
			// columns and differ only in their destination.
			Rows.Add(new TextMenuRow("STR_buttonExitDesktop", "Exit to Desktop", "Retour au bureau", "Torna al desktop", "Zum Desktop", "Salir al escritorio", "Sair para área de trabalho", "Выйти на рабочий стол", "返回桌面", "返回桌面"));
			Rows.Add(new TextMenuRow("STR_buttonExitMain", "Exit to Main Menu", "Retour au menu principal", "Torna al menu principale", "Zum Hauptmenü", "Salir al menú principal", "Sair para o menu principal", "Выйти в главное меню", "返回主菜单", "返回主菜單"));
			// Same nine strings as STR_buttonExit. The key suggests no save is made, but nothing
			// in the text says so.
			Rows.Add(new TextMenuRow("STR_buttonExitNoSave", "Exit", "Quitter", "Esci", "Beenden", "Salir", "Sair", "Выход", "退出", "退出"));
			// The key is just "Explore", but the text in every column says "explore further".
			// STR_dungeonProceedFurther, later in the list, carries a similar meaning under a
			// different key.
			Rows.Add(new TextMenuRow("STR_buttonExplore", "Explore Further", "Explorer davantage", "Continua a esplorare", "Weiter erforschen", "Explorar más", "Explorar mais", "Исследовать дальше", "进一步探索", "進一步探索"));
			Rows.Add(new TextMenuRow("STR_buttonFastTravel", "Fast Travel", "Trajet rapide", "Viaggio rapido", "Schnellreise", "Viaje rápido", "Viagem rápida", "Быстрое передвижение", "快速移动", "快速移動"));
			Rows.Add(new TextMenuRow("STR_buttonFight", "Fight", "Combattre", "Combatti", "Kampf", "Luchar", "Lutar", "Сражение", "战斗", "戰鬥"));
			// Fight Scourge is a separate row from STR_buttonFight. The noun appears again in
			// STR_enemyRaceScourge and STR_rewardScourge, and each language keeps its own word for
			// it across those rows.
			Rows.Add(new TextMenuRow("STR_buttonFightScourge", "Fight Scourge", "Combattre le fléau", "Combatti il Flagello", "Geißel bekämpfen", "Luchar contra la Plaga", "Combater flagelo", "Сразиться со Скверной", "对战灾厄", "對戰災厄"));
			// The Russian and Traditional Chinese columns keep the English phrase instead of
			// translating it, and the Traditional Chinese column ends it with a full-width
			// exclamation mark.
			Rows.Add(new TextMenuRow("STR_buttonFTK", "For The King!", "Pour le roi !", "Per il Re!", "Für den König!", "¡Por el rey!", "Pelo Rei!", "For The King!", "为了吾王！", "For The King！"));
			Rows.Add(new TextMenuRow("STR_buttonGamble", "Gamble", "Parier", "Scommetti", "Riskieren", "Apostar", "Apostar", "Азартная игра", "赌博", "賭博"));
			// The key says options, but the text is just the word for "game". STR_game later in
			// the list holds the same nine strings.
			Rows.Add(new TextMenuRow("STR_buttonGameOptions", "Game", "Partie", "Partita", "Spiel", "Partida", "Jogo", "Игра", "游戏", "遊戲"));
			// The German and Russian columns end with a colon, while the others end on the
			// preposition. Any text placed after this label will therefore follow a colon in those
			// two languages only.
			Rows.Add(new TextMenuRow("STR_buttonGiveTo", "Give to", "Donner à", "Dai a", "Geben an:", "Dar a", "Dar para", "Передать:", "给予", "給予"));
			Rows.Add(new TextMenuRow("STR_buttonHairColor", "Hair Color", "Couleur de cheveux", "Colore capelli", "Haarfarbe", "Color de pelo", "Cor do cabelo", "Цвет волос", "发色", "髮色"));
			// Text is a rank title; see STR_buttonEasy for the pattern.
			Rows.Add(new TextMenuRow("STR_buttonHard", "Master", "Maître", "Maestro", "Meister", "Maestro", "Mestre", "Мастер", "大师", "大師"));
			Rows.Add(new TextMenuRow("STR_buttonHeal", "Heal", "Soigner", "Guarisci", "Heilen", "Sanar", "Curar", "Лечение", "治疗", "治療"));
			Rows.Add(new TextMenuRow("STR_buttonHealer", "Healer", "Guérisseur", "Guaritore", "Heiler", "Sanador", "Curandeiro", "Целитель", "治疗师", "治療師"));
			// STR_buttonHelmet and the next row, STR_buttonCustomHelmet, hold the same nine
			// strings, like the backpack pair above.
			Rows.Add(new TextMenuRow("STR_buttonHelmet", "Helmet", "Casque", "Elmo", "Helm", "Casco", "Elmo", "Шлем", "头盔", "頭盔"));
			Rows.Add(new TextMenuRow("STR_buttonCustomHelmet", "Helmet", "Casque", "Elmo", "Helm", "Casco", "Elmo", "Шлем", "头盔", "頭盔"));
			Rows.Add(new TextMenuRow("STR_buttonHelp", "Help", "Aide", "Aiuto", "Hilfe", "Ayuda", "Ajuda", "Справка", "帮助", "幫助"));
			Rows.Add(new TextMenuRow("STR_buttonHonor", "Honor", "Honneur", "Onore", "Ehre", "Honor", "Honra", "Честь", "荣誉", "榮譽"));
			// The English column names a scroll, while most other columns use only the single noun
			// for identification.
			Rows.Add(new TextMenuRow("STR_buttonIdentify", "Identify Scroll", "Identification", "Identificazione", "Identifikation", "Identificación", "Identificação", "Свиток определения", "洞察卷轴", "洞察捲軸"));
			Rows.Add(new TextMenuRow("STR_buttonIgnite", "Ignite", "Allumage", "Accendi", "Entzünden", "Prender", "Acender", "Возгорание", "点燃", "點燃"));
			Rows.Add(new TextMenuRow("STR_buttonIgnore", "Ignore", "Ignorer", "Ignora", "Ignorieren", "Ignorar", "Ignorar", "Игнорировать", "忽略", "忽略"));
			Rows.Add(new TextMenuRow("STR_buttonJoin", "Join", "Rejoindre", "Unisciti", "Beitreten", "Unirse", "Entrar", "Присоединиться", "加入", "加入"));
			Rows.Add(new TextMenuRow("STR_buttonJournal", "Journal", "Journal", "Diario", "Tagebuch", "Diario", "Diário", "Журнал", "日志", "日誌"));
			Rows.Add(new TextMenuRow("STR_buttonLand", "Land", "Atterrir", "Atterra", "Landen", "Aterrizar", "Pousar", "Приземление", "着陆", "著陸"));
			Rows.Add(new TextMenuRow("STR_buttonLaunch", "Launch", "Lancer", "Lancia", "Starten", "Lanzar", "Zarpar", "Запуск", "起飞", "起飛"));
			Rows.Add(new TextMenuRow("STR_buttonLeave", "Leave", "Quitter", "Esci", "Verlassen", "Irse", "Sair", "Выйти", "离开", "離開"));
			// STR_buttonLocalCoop pairs with STR_buttonOnlineCoop further down. The two labels
			// differ only in the word for local or online.
			Rows.Add(new TextMenuRow("STR_buttonLocalCoop", "Local Co-Op", "Coop locale", "Co-Op locale", "Lokales Co-Op", "Cooperativo local", "Cooperativo local", "Локальная группа", "本地联机", "本地聯機"));
			// Same nine strings as STR_dungeonLockpicks. STR_buttonUnlock holds the bare noun
			// without the verb.
			Rows.Add(new TextMenuRow("STR_buttonLockpicks", "Use Lockpicks", "Utiliser des crochets", "Usa grimaldelli", "Dietriche verwenden", "Usar ganzúas", "Usar gazuas", "Использовать отмычки", "使用开锁器", "使用開鎖器"));
			Rows.Add(new TextMenuRow("STR_buttonLoot", "Loot", "Piller", "Saccheggia", "Plündern", "Saquear", "Saquear", "Собрать добычу", "搜刮", "搜刮"));
			// "Lore" is translated with a different noun in each language. Rows such as
			// STR_buttonResetLore, STR_confirmLorePurchase and the STR_LoreSpend prompts reuse the
			// same noun per column, so a terminology change has to touch all of them.
			Rows.Add(new TextMenuRow("STR_buttonLoreStore", "Lore Store", "Boutique du savoir", "Negozio del folklore", "Wissensladen", "Tienda de Saber", "Loja de História", "Лавка открытий", "学识商店", "學識商店"));
			Rows.Add(new TextMenuRow("STR_buttonMainColor", "Main Color", "Couleur principale", "Colore principale", "Hauptfarbe", "Color principal", "Cor principal", "Основной цвет", "主色调", "主色調"));
			Rows.Add(new TextMenuRow("STR_buttonMarket", "Market", "Marché", "Mercato", "Markt", "Mercado", "Mercado", "Рынок", "市场", "市場"));
			// The verb Meditate and the noun Meditation in the next row both come out as 冥想 in the
			// two Chinese columns, while the other columns tell them apart.
			Rows.Add(new TextMenuRow("STR_buttonMeditate", "Meditate", "Méditer", "Medita", "Meditieren", "Meditar", "Meditar", "Медитировать", "冥想", "冥想"));
			Rows.Add(new TextMenuRow("STR_buttonMeditation", "Meditation", "Méditation", "Meditazione", "Meditation", "Meditación", "Meditação", "Медитация", "冥想", "冥想"));
			Rows.Add(new TextMenuRow("STR_buttonMenuClose", "Close", "Fermer", "Chiudi", "Schließen", "Cerrar", "Fechar", "Закрыть", "关闭", "關閉"));
			// Identical text to STR_controlMoreInfo and STR_MoreInfo.
			Rows.Add(new TextMenuRow("STR_buttonMoreInfo", "More Info", "Plus d'informations", "Altre informazioni", "Mehr Informationen", "Más información", "Mais informações", "Доп. информация", "更多信息", "更多信息"));
			Rows.Add(new TextMenuRow("STR_buttonNewGame", "New Game", "Nouvelle partie", "Nuova partita", "Neues Spiel", "Nueva partida", "Novo jogo", "Новая игра", "新游戏", "新遊戲"));
			Rows.Add(new TextMenuRow("STR_buttonNext", "Next", "Suivant", "Prossimo", "Nächster", "Siguiente", "Próximo", "Далее", "下一个", "下一個"));
			Rows.Add(new TextMenuRow("STR_buttonNo", "No", "Non", "No", "Nein", "No", "Não", "Нет", "否", "否"));
			// Text is a rank title; see STR_buttonEasy.
			Rows.Add(new TextMenuRow("STR_buttonNormal", "Journeyman", "Compagnon", "Artigiano", "Reisender", "Oficial", "Artífice", "Путешественник", "熟手", "熟手"));
			Rows.Add(new TextMenuRow("STR_buttonOK", "OK", "OK", "OK", "OK", "Sí", "OK", "OK", "确定", "確定"));
			Rows.Add(new TextMenuRow("STR_buttonOnlineCoop", "Online Co-Op", "Coop en ligne", "Co-Op online", "Online-Co-Op", "Cooperativo en línea", "Cooperativo on-line", "Интернет-группа", "在线合作", "在線合作"));
			// Onward carries an exclamation mark, and the Chinese columns use the full-width form.
			Rows.Add(new TextMenuRow("STR_buttonOnward", "Onward!", "En avant !", "Avanti!", "Vorwärts!", "¡Vamos!", "Em frente!", "Вперед!", "前进！", "前進！"));
			Rows.Add(new TextMenuRow("STR_buttonOpen", "Open", "Ouvrir", "Apri", "Öffnen", "Abrir", "Abrir", "Открыть", "打开", "打開"));
			Rows.Add(new TextMenuRow("STR_buttonOptions", "Options", "Options", "Opzioni", "Optionen", "Opciones", "Opções", "Настройки", "选项", "選項"));
			Rows.Add(new TextMenuRow("STR_buttonPartyHeal", "Party Heal", "Soin du groupe", "Guarisci gruppo", "Gruppenheilung", "Sanación de grupo", "Cura de grupo", "Исцеление группы", "全体治疗", "全體治療"));
			Rows.Add(new TextMenuRow("STR_buttonPartyRest", "Party Rest", "Repos du groupe", "Riposo di gruppo", "Gruppenpause", "Descanso de grupo", "Descanso de grupo", "Отдых группы", "扎营休息", "紮營休息"));
			Rows.Add(new TextMenuRow("STR_buttonPass", "Pass", "Passer", "Passa", "Aussetzen", "Pasar", "Passar", "Пропуск", "待命", "待命"));
			// The two Chinese columns describe everyone boarding, while the other columns describe
			// picking up the party.
			Rows.Add(new TextMenuRow("STR_buttonPickupParty", "Pickup Party", "Ramassage du groupe", "Recupera gruppo", "Gruppe abholen", "Recoger al grupo", "Selecionar grupo", "Подобрать группу", "全员上船", "全員上船"));
			Rows.Add(new TextMenuRow("STR_buttonPlay", "Play", "Jouer", "Gioca", "Spielen", "Jugar", "Jogar", "Играть", "开始", "開始"));
			Rows.Add(new TextMenuRow("STR_buttonProceed", "Proceed", "Continuer", "Procedi", "Fortfahren", "Proceder", "Prosseguir", "Продолжить", "前进", "前進"));
			// The English uses three ASCII dots, while the Chinese columns use the two-character
			// ellipsis "……". STR_voteButtonsChooseAnAction carries the same wording without any
			// ellipsis.
			Rows.Add(new TextMenuRow("STR_buttonPrompt", "Choose an Action...", "Choisir une action...", "Scegli un'azione...", "Aktion wählen ...", "Elige una acción...", "Escolha uma ação...", "Выберите действие...", "选择一个动作……", "選擇一個動作……"));
			Rows.Add(new TextMenuRow("STR_buttonQuestBoard", "Quest Board", "Quêtes annexes", "Missioni", "Quest-Brett", "Misiones", "Missões", "Доска заданий", "任务板", "任務板"));
			Rows.Add(new TextMenuRow("STR_buttonQuit", "Quit", "Abandonner", "Esci", "Aufhören", "Salir", "Sair", "Выход", "离开", "離開"));
			Rows.Add(new TextMenuRow("STR_buttonRandomize", "Randomize", "Aléatoire", "Casuale", "Randomisieren", "Aleatorio", "Aleatório", "Случайный выбор", "随机生成", "隨機生成"));
			Rows.Add(new TextMenuRow("STR_buttonReady", "Ready", "Prêt", "Pronto", "Bereit", "Listo", "Pronto", "Готово", "准备就绪", "準備就緒"));
			Rows.Add(new TextMenuRow("STR_buttonRefresh", "Refresh", "Actualiser", "Aggiorna", "Aktualisieren", "Actualizar", "Atualizar", "Обновить", "刷新", "刷新"));
			Rows.Add(new TextMenuRow("STR_buttonRepair", "Repair", "Réparer", "Ripara", "Reparieren", "Reparar", "Consertar", "Починить", "修复", "修復"));
			// Reset is the generic label. STR_buttonConfirmReset, STR_buttonResetLore and
			// STR_buttonResetTutorial each word their reset separately.
			Rows.Add(new TextMenuRow("STR_buttonReset", "Reset", "Réinitialiser", "Reset", "Zurücksetzen", "Restablecer", "Redefinir", "Сброс", "重置", "重置"));
			Rows.Add(new TextMenuRow("STR_buttonResetLore", "Reset Lore", "Réinitialiser le savoir", "Azzera folklore", "Wissen zurücksetzen", "Restablecer Saber", "Redefinir História", "Обнулить лоры", "重置学识", "重置學識"));
			Rows.Add(new TextMenuRow("STR_buttonRest", "Rest", "Repos", "Riposa", "Ausruhen", "Descansar", "Descansar", "Отдых", "休息", "休息"));
			Rows.Add(new TextMenuRow("STR_buttonResume", "Resume", "Reprendre", "Riprendi", "Fortsetzen", "Reanudar", "Retomar", "Продолжить", "继续", "繼續"));
			// The text "Resume Game" is quoted inside STR_canSave and echoed in bold inside
			// STR_resumeAdventure and STR_ResumeOnlineAdventure. A wording change here leaves
			// those sentences pointing at the old label unless they are edited too.
			Rows.Add(new TextMenuRow("STR_buttonResumeGame", "Resume Game", "Reprendre la partie", "Riprendi partita", "Spiel fortsetzen", "Reanudar partida", "Retomar jogo", "Продолжить игру", "继续游戏", "繼續遊戲"));
			Rows.Add(new TextMenuRow("STR_buttonRetreat", "Retreat", "Partir", "Ritirata", "Zurückziehen", "Retirada", "Recuar", "Отступить", "撤退", "撤退"));
			// Return to Game is a separate row from STR_buttonResume and STR_buttonResumeGame, and
			// each of the three has its own wording.
			Rows.Add(new TextMenuRow("STR_buttonReturnToGame", "Return to Game", "Revenir à la partie", "Ritorna al gioco", "Zurück zum Spiel", "Volver al juego", "Voltar ao jogo", "Вернуться к игре", "返回游戏", "返回游戲"));
			Rows.Add(new TextMenuRow("STR_buttonRevive", "Revive", "Ranimer", "Rianima", "Widerbeleben", "Revivir", "Reviver", "Оживить", "复活", "復活"));
			Rows.Add(new TextMenuRow("STR_buttonSacrifice", "Sacrifice", "Sacrifice", "Sacrifica", "Opfern", "Sacrificar", "Sacrificar", "Пожертвовать", "献祭", "獻祭"));
			// Save and Exit differs from STR_buttonSave ("Save/Exit"), which uses a slash instead
			// of the joining word.
			Rows.Add(new TextMenuRow("STR_buttonSaveExit", "Save and Exit", "Sauvegarder et quitter", "Salva ed esci", "Speichern und beenden", "Guardar y salir", "Salvar e sair", "Сохранить игру и выйти", "保存并退出", "保存並退出"));
			Rows.Add(new TextMenuRow("STR_buttonSell", "Sell", "Vendre", "Vendi", "Verkaufen", "Vender", "Vender", "Продать", "出售", "出售"));
			Rows.Add(new TextMenuRow("STR_buttonServices", "Services", "Services", "Servizi", "Dienste", "Servicios", "Serviços", "Услуги", "服务", "服務"));
			Rows.Add(new TextMenuRow("STR_buttonShop", "Shop", "Boutique", "Negozio", "Laden", "Tienda", "Loja", "Магазин", "商店", "商店"));
			Rows.Add(new TextMenuRow("STR_buttonSideQuests", "Side Quests", "Quêtes annexes", "Missioni secondarie", "Nebenquests", "Misiones secundarias", "Missões secundárias", "Побочные задания", "支线任务", "支線任務"));
			Rows.Add(new TextMenuRow("STR_buttonSkinColor", "Skin Tone", "Teint", "Colore della pelle", "Hautfarbe", "Tono de piel", "Cor da pele", "Цвет кожи", "肤色", "膚色"));
			Rows.Add(new TextMenuRow("STR_buttonSneak", "Sneak", "Discrétion", "Sgattaiola", "Schleichen", "Escabullirse", "Esgueirar", "Прокрадывание", "潜行", "潛行"));
			// The key says Solo, but every column spells it out as a single-player adventure.
			Rows.Add(new TextMenuRow("STR_buttonSolo", "Solo Adventure", "Aventure en solo", "Avventura in solitaria", "Solo-Abenteuer", "Aventura en solitario", "Aventura individual", "Одиночное приключение", "单人冒险", "單人冒險"));
			// The Russian word here, "Начать", is the one quoted inside STR_startCreate's Russian
			// text.
			Rows.Add(new TextMenuRow("STR_buttonStart", "Start", "Commencer", "Inizia", "Start", "Empezar", "Iniciar", "Начать", "开始", "開始"));
			Rows.Add(new TextMenuRow("STR_buttonTake", "Take", "Prendre", "Prendi", "Nehmen", "Coger", "Pegar", "Взять", "拿取", "拿取"));
			Rows.Add(new TextMenuRow("STR_buttonTavern", "Tavern", "Taverne", "Taverna", "Taverne", "Taberna", "Taberna", "Таверна", "酒馆", "酒館"));
			Rows.Add(new TextMenuRow("STR_buttonThrowCoins", "Throw Coins", "Lancer des pièces", "Tira monete", "Münzen werfen", "Tirar monedas", "Jogar moedas", "Бросить монетки", "扔硬币", "扔硬幣"));
			Rows.Add(new TextMenuRow("STR_buttonTrain", "Train", "Entraînement", "Allena", "Trainieren", "Entrenar", "Treinar", "Тренировка", "训练", "訓練"));
			// Tribute is the button; STR_PayTributeToReceive is the heading shown with what the
			// tribute gives.
			Rows.Add(new TextMenuRow("STR_buttonTribute", "Tribute", "Tribut", "Omaggia", "Tribut", "Rendir tributo", "Tributo", "Почитание", "供奉", "供奉"));
			Rows.Add(new TextMenuRow("STR_buttonUnderstood", "Understood", "Compris", "Capito", "Verstanden", "Entendido", "Entendido", "Понятно", "知道了", "知道了"));
			// The key says Unlock, but the text is the bare noun for lockpicks, without the verb
			// used in STR_buttonLockpicks.
			Rows.Add(new TextMenuRow("STR_buttonUnlock", "Lockpicks", "Crochets", "Grimaldelli", "Dietriche", "Ganzúas", "Gazuas", "Отмычки", "开锁器", "開鎖器"));
			Rows.Add(new TextMenuRow("STR_buttonUpgrade", "Upgrade", "Améliorer", "Migliora", "Aufwerten", "Mejorar", "Melhorar", "Улучшение", "升级", "升級"));
			// Upgrade Pipe pairs with the STR_PipeSmithDesc and STR_PipeSmithTitle service rows
			// further down.
			Rows.Add(new TextMenuRow("STR_buttonUpgradePipe", "Upgrade Pipe", "Améliorer la pipe", "Migliora pipa", "Pfeife aufwerten", "Mejorar pipa", "Melhorar cachimbo", "Улучшить трубку", "升级烟斗", "升級煙斗"));
			Rows.Add(new TextMenuRow("STR_buttonUse", "Use", "Utiliser", "Usa", "Benutzen", "Usar", "Usar", "Использовать", "使用", "使用"));
			Rows.Add(new TextMenuRow("STR_buttonVariation", "Variation", "Variation", "Variazione", "Variation", "Variación", "Variação", "Вариант", "变种", "變種"));
			Rows.Add(new TextMenuRow("STR_buttonVideo", "Video", "Vidéo", "Video", "Video", "Vídeo", "Vídeo", "Видео", "画面", "畫面"));
			Rows.Add(new TextMenuRow("STR_buttonViewWares", "View Wares", "Voir les marchandises", "Vedi mercanzia", "Waren anschauen", "Ver mercancías", "Ver bens", "Просмотреть товары", "查看货物", "查看貨物"));
			// Last of the short STR_button labels in this run. Several later STR_button rows
			// follow, such as the language names and the event actions.
			Rows.Add(new TextMenuRow("STR_buttonYes", "Yes", "Oui", "Sì", "Ja", "Sí", "Sim", "Да", "是", "是"));
			// Full sentences begin here. These end with a period in most columns and an
			// ideographic full stop in the Chinese columns.
			Rows.Add(new TextMenuRow("STR_cannotSave", "Saving only available during movement phase or between dungeon rooms.", "La sauvegarde est uniquement disponible pendant la phase de déplacement ou entre les salles de donjon.", "Puoi salvare solo durante la fase di movimento o tra le stanze dei sotterranei.", "Speichern ist nur während der Bewegungsphase oder zwischen Dungeon-Räumen möglich.", "Solo se puede guardar mientras estás en movimiento o entre salas de mazmorras.", "Salvamento disponível apenas durante a fase de movimento ou entre salas de masmorras.", "Сохранение возможно только при передвижении или между комнатами в подземелье.", "你只能在移动，地牢探索的间隔进行保存。", "你只能在移動，地牢探索的間隔進行保存。"));
			// The Portuguese column escapes its quotation marks as \" so the C# literal stays
			// closed. The German and Russian columns use their own quotation characters, which
			// need no escaping. Each language quotes its own translation of the
			// STR_buttonResumeGame label.
			Rows.Add(new TextMenuRow("STR_canSave", "Saved games can be resumed by choosing Resume Game in the Main Menu.", "Vous pouvez reprendre une partie sauvegardée en choisissant Reprendre la partie dans le menu principal.", "Le partite salvate possono essere riprese scegliendo Riprendi partita nel Menu principale.", "Gespeicherte Spiele können fortgesetzt werden, indem du im Hauptmenü „Spiel fortsetzen“ wählst.", "Las partidas guardadas pueden reanudarse desde el menú principal, en Reanudar partida.", "Para retomar jogos salvos, selecione \"Retomar jogo\" no menu principal.", "Сохраненную игру можно возобновить, выбрав «Продолжить игру» в главном меню.", "保存的游戏可通过在主菜单中选择继续游戏来继续。", "保存的遊戲可通過在主菜單中選擇繼續遊戲來繼續。"));
			// The key says character select, but the text reads as selecting a party.
			Rows.Add(new TextMenuRow("STR_characterSelectTitle", "Party Select", "Sélectionner le groupe", "Selezione gruppo", "Gruppe auswählen", "Selección de grupo", "Seleção de grupo", "Выбор группы", "选择英雄", "選擇英雄"));
			// Lore Purchase is a dialog heading, while STR_LoreSpendPrompt holds the question
			// asked under it.
			Rows.Add(new TextMenuRow("STR_confirmLorePurchase", "Lore Purchase", "Achat de savoir", "Acquisto folklore", "Kauf im Wissensladen", "Compra de Saber", "Compra de História", "Покупка открытий", "学识解锁", "學識解鎖"));
			Rows.Add(new TextMenuRow("STR_confirmTitle", "Confirm", "Confirmer", "Conferma", "Bestätigen", "Confirmar", "Confirmar", "Подтвердить", "确认", "確認"));
			// First of the STR_control rows, which name input actions for the control reference
			// screens. This one spaces its slash (" / "), while STR_controllerB writes the same
			// pair with a bare slash.
			Rows.Add(new TextMenuRow("STR_controlBack", "Back / Exit", "Retour/Quitter", "Indietro/Esci", "Zurück / Beenden", "Volver/Salir", "Voltar / Sair", "Назад / Выход", "后退 / 退出", "後退 / 退出"));
			Rows.Add(new TextMenuRow("STR_controlCameraControl", "Camera Control", "Contrôle de la caméra", "Controllo videocamera", "Kamerasteuerung", "Control de la cámara", "Controle da câmera", "Управление камерой", "镜头控制", "鏡頭控制"));
			Rows.Add(new TextMenuRow("STR_controlCenterCamera", "Center Camera", "Centrer la caméra", "Centra videocamera", "Kamera zentrieren", "Centrar cámara", "Centralizar câmera", "Центральная камера", "居中镜头", "居中鏡頭"));
			// STR_controlCombatTitle and STR_controlOverworldTitle are section headings for the
			// hotkey lists that follow them.
			Rows.Add(new TextMenuRow("STR_controlCombatTitle", "Combat Hotkeys", "Raccourcis de combat", "Tasti rapidi per il combattimento", "Kampf-Hotkeys", "Teclas rápidas de combate", "Teclas de atalho de combate", "Горячие клавиши боя", "战斗热键", "戰鬥熱鍵"));
			Rows.Add(new TextMenuRow("STR_controlConfirm", "Confirm / Action", "Confirmer/Action", "Conferma/Azione", "Bestätigen / Aktion", "Confirmar/Acción", "Confirmar / Ação", "Подтвердить / Действие", "确认 / 动作", "確認 / 動作"));
			Rows.Add(new TextMenuRow("STR_controlController", "Controller", "Manette", "Controller", "Controller", "Mando", "Controle", "Джойстик", "控制器", "控制器"));
			Rows.Add(new TextMenuRow("STR_controlConvertFocus", "Convert Focus", "Convertir la concentration", "Converti Concentrazione", "Fokus umwandeln", "Convertir Concentración", "Converter foco", "Преобразовать фокус", "转换焦点", "轉換焦點"));
			// The plain Cycle Camera label sits apart from the STR_controlCycleCameraPrevious and
			// STR_controlCycleCameraNext rows near the end of the table.
			Rows.Add(new TextMenuRow("STR_controlCycleCamera", "Cycle Camera", "Changer de caméra", "Cambia visuale", "Kamera durchlaufen", "Cambiar de cámara", "Alternar câmera", "Круговая камера", "循环镜头", "循環鏡頭"));
			Rows.Add(new TextMenuRow("STR_controlDragCamera", "Drag Camera Pan", "Faire glisser pour déplacer la caméra", "Trascina per panoramica", "Kamera schwenken", "Desplazar movimiento de cámara", "Arrastar câmera panorâmica", "Перетащить панораму", "平移镜头", "平移鏡頭"));
			// Identical text to STR_buttonEndTurn. STR_controllerSelect shows the same label but
			// differs in the Italian column.
			Rows.Add(new TextMenuRow("STR_controlEndTurn", "End Turn", "Fin du tour", "Fine turno", "Zug beenden", "Finalizar turno", "Finalizar turno", "Завершить ход", "结束回合", "結束回合"));
			Rows.Add(new TextMenuRow("STR_controlInventory", "Inventory", "Inventaire", "Inventario", "Inventar", "Inventario", "Inventário", "Инвентарь", "物品栏", "物品欄"));
			Rows.Add(new TextMenuRow("STR_controlKeyboard", "Keyboard", "Clavier", "Tastiera", "Tastatur", "Teclado", "Teclado", "Клавиатура", "键盘", "鍵盤"));
			Rows.Add(new TextMenuRow("STR_controlMoreInfo", "More Info", "Plus d'informations", "Altre informazioni", "Mehr Informationen", "Más información", "Mais informações", "Доп. информация", "更多信息", "更多信息"));
			Rows.Add(new TextMenuRow("STR_controlNavigateMenu", "Navigate Menus", "Parcourir les menus", "Naviga tra i menu", "Menüs navigieren", "Navegar por los menús", "Navegar pelos menus", "Навигация по меню", "导航菜单", "導航菜單"));
			Rows.Add(new TextMenuRow("STR_controlOverworldTitle", "Overworld Hotkeys", "Raccourcis de la carte du monde", "Tasti rapidi superficie", "Oberwelt-Hotkeys", "Teclas de supramundo", "Teclas de atalho do mundo à superfície", "Горячие клавиши мира", "主世界热键", "主世界熱鍵"));
			// The four pan directions are split up: left and right here, up and down in
			// STR_controlPanUp and STR_controlPanDown further down the list.
			Rows.Add(new TextMenuRow("STR_controlPanLeft", "Pan Camera Left", "Déplacer la caméra vers la gauche", "Sposta visuale a sinistra", "Kamera nach links schwenken", "Girar cámara a la izquierda", "Câmera panorâmica p/ esq.", "Панорамирование влево", "向左平移镜头", "向左平移鏡頭"));
			Rows.Add(new TextMenuRow("STR_controlPanRight", "Pan Camera Right", "Déplacer la caméra vers la droite", "Sposta visuale a destra", "Kamera nach rechts schwenken", "Girar cámara a la derecha", "Câmera panorâmica p/ dir.", "Панорамирование вправо", "向右平移镜头", "向右平移鏡頭"));
			Rows.Add(new TextMenuRow("STR_controlPause", "Pause / Options", "Pause/Options", "Pausa/Opzioni", "Anhalten / Optionen", "Pausar/Opciones", "Pausar / Opções", "Пауза / Найстройки", "暂停 / 选项", "暫停 / 選項"));
			// Pairs a click with its action using a colon, in the same style as the lines inside
			// STR_controllerRStick and STR_controllerLStick.
			Rows.Add(new TextMenuRow("STR_controlRSClick", "Click: Center Camera", "Cliquer sur : Centrer la caméra", "Click: Centra visuale", "Klicken: Kamera zentrieren", "Hacer clic: Centrar cámara", "Clique: Centralizar câmera", "Щелкните: Центральная камера", "单击：居中镜头", "單擊：居中鏡頭"));
			// STR_controlStats and STR_controlToggleStats are separate rows with different wording
			// for a similar toggle.
			Rows.Add(new TextMenuRow("STR_controlStats", "Toggle Stat Bar", "Activer la barre des attributs", "Attiva/Disattiva barra statistiche", "Werte-Leiste umschalten", "Activar/desactivar Barra de valores", "Ativar/desativar barra de atributos", "Переключить панель состояния", "切换属性栏", "切換屬性欄"));
			Rows.Add(new TextMenuRow("STR_controlTargetNext", "Target Next Enemy", "Cibler l'ennemi suivant", "Nemico successivo", "Nächsten Feind anvisieren", "Apuntar al siguiente enemigo", "Mirar no próximo inimigo", "Выбрать следующего противника", "瞄准下一个敌人", "瞄準下一個敵人"));
			Rows.Add(new TextMenuRow("STR_controlTargetPrevious", "Target Previous Enemy", "Cibler l'ennemi précédent", "Nemico precedente", "Vorherigen Feind anvisieren", "Apuntar al enemigo anterior", "Mirar no inimigo anterior", "Выбрать предыдущего противника", "瞄准上一个敌人", "瞄准上一個敵人"));
			// Text Chat is the hotkey label. STR_RemoteMenu_Chat describes someone else typing.
			Rows.Add(new TextMenuRow("STR_controlTextChat", "Text Chat", "Discussion", "Chat", "Text-Chat", "Chat de texto", "Bate-papo de texto", "Текстовый чат", "文字聊天", "文字聊天"));
			Rows.Add(new TextMenuRow("STR_controlZoomIn", "Zoom Camera In", "Zoom avant", "Aumenta zoom", "Kamerazoom rein", "Acercar cámara", "Aproximar câmera", "Приблизить камеру", "拉近镜头", "拉近鏡頭"));
			Rows.Add(new TextMenuRow("STR_controlZoomOut", "Zoom Camera Out", "Zoom arrière", "Diminuisci zoom", "Kamerazoom raus", "Alejar cámara", "Afastar câmera", "Отдалить камеру", "拉远镜头", "拉遠鏡頭"));
			// STR_craftingAdventure and the next row, STR_createGameTitle, hold identical text in
			// every column.
			Rows.Add(new TextMenuRow("STR_craftingAdventure", "Crafting Adventure", "Fabrication de l'aventure", "Creazione avventura", "Abenteuer wird erstellt", "Creando aventura", "Preparando aventura", "Создаем приключение", "制作冒险", "製作冒險"));
			Rows.Add(new TextMenuRow("STR_createGameTitle", "Crafting Adventure", "Fabrication de l'aventure", "Creazione avventura", "Abenteuer wird erstellt", "Creando aventura", "Preparando aventura", "Создаем приключение", "制作冒险", "製作冒險"));
			// The German column abbreviates the word with a trailing period.
			Rows.Add(new TextMenuRow("STR_custom", "Custom", "Personnalisé", "Personalizzato", "Benutzerdef.", "Personalizar", "Personalizado", "Особый", "自定义", "自定義"));
			// Ends with a colon in every column except the two Chinese ones, so a list of what is
			// received can follow. STR_PayTributeToReceive has the same shape.
			Rows.Add(new TextMenuRow("STR_DevoteToReceive", "Devote to receive:", "Dévouer pour recevoir :", "Con la consacrazione riceverai:", "Verschreibe dich und erhalte:", "Conságrate para recibir:", "Devote-se para receber:", "Посвятить себя, чтобы получить:", "供奉以获得", "供奉以獲得"));
			// Ends with an ellipsis and differs in wording from STR_dungeonDungeonClear, which
			// ends with a period. The two rows are independent.
			Rows.Add(new TextMenuRow("STR_dungeonClear", "This dungeon is cleared...", "Ce donjon est vide...", "Questo sotterraneo è stato completato...", "Dieser Dungeon wurde geräumt ...", "Esta mazmorra está despejada...", "Masmorra concluída...", "Это подземелье зачищено...", "这个地牢已被清除…...", "這個地牢已被清除…..."));
			// The English-to-Russian text matches STR_dungeonDeepUnderground, but the Chinese
			// columns use different dot sequences, so the two rows are not interchangeable copies.
			Rows.Add(new TextMenuRow("STR_dungeonInside", "You are deep underground...", "Vous errez dans les profondeurs...", "Sei nelle profondità del sottosuolo...", "Du bist tief im Untergrund ...", "Estás bajo tierra, muy profundo...", "Você está nas profundezas do subterrâneo...", "Вы глубоко под землей...", "你身处地下深处…...", "你身處地下深處…..."));
			// Identical text to STR_buttonLeave.
			Rows.Add(new TextMenuRow("STR_dungeonLeave", "Leave", "Quitter", "Esci", "Verlassen", "Irse", "Sair", "Выйти", "离开", "離開"));
			// Identical text to STR_buttonLockpicks. STR_dungeonLockpicksPrompt, the next row,
			// describes the situation this button answers.
			Rows.Add(new TextMenuRow("STR_dungeonLockpicks", "Use Lockpicks", "Utiliser des crochets", "Usa grimaldelli", "Dietriche verwenden", "Usar ganzúas", "Usar gazuas", "Использовать отмычки", "使用开锁器", "使用開鎖器"));
			Rows.Add(new TextMenuRow("STR_dungeonLockpicksPrompt", "A locked door blocks your way forward...", "Une porte verrouillée bloque votre progression...", "Una porta chiusa a chiave ti impedisce di proseguire...", "Eine verschlossene Tür versperrt dir den Weg ...", "Una puerta cerrada impide continuar...", "Uma porta trancada obstrui o caminho à frente...", "Путь преграждает запертая дверь...", "紧锁的大门阻挡了你们前进的步伐……", "緊鎖的大門阻擋了你們前進的步伐……"));
			// The question ends with a colon (a full-width one in Chinese), so the choices are
			// meant to follow it. The Spanish column is instead a complete question with "¿…?".
			Rows.Add(new TextMenuRow("STR_dungeonPrompt", "Do you want to:", "Voulez-vous :", "Vuoi:", "Möchtest du:", "¿Qué quieres hacer?", "Você quer:", "Хотите ли вы:", "你想要：", "你想要："));
			// Like the other dungeon narration lines, this ends with an ellipsis: three ASCII dots
			// in most columns and "……" in Chinese.
			Rows.Add(new TextMenuRow("STR_dungeonStair", "You find stairs leading down into darkness...", "Vous trouvez des escaliers qui s'enfoncent dans le noir...", "Trovi delle scale che scendono nelle tenebre...", "Du findest eine Treppe, die hinunter in die Dunkelheit führt ...", "Encuentras escaleras que bajan hacia la oscuridad...", "Você encontra escadas que descem para a escuridão...", "Вы нашли ступени, спускающиеся во тьму...", "你找到了深入黑暗的楼梯……", "你找到了深入黑暗的樓梯……"));
			Rows.Add(new TextMenuRow("STR_EncounterEnemy", "You have sighted an enemy.", "Vous avez repéré un ennemi.", "Hai individuato un nemico.", "Du hast einen Feind gesichtet.", "Has avistado a un enemigo.", "Você viu um inimigo.", "Вы заметили врага.", "你发现了一个敌人。", "你發現了一個敵人。"));
			// Shows the password as possibly required. STR_passwordOptional shows it as optional,
			// and both Chinese columns hold the same text in these two rows.
			Rows.Add(new TextMenuRow("STR_enterPassword", "Password (if required)", "Mot de passe (le cas échéant)", "Password (se richiesta)", "Passwort (falls nötig)", "Contraseña (si es necesario)", "Senha (se necessária)", "Пароль (при необходимости)", "密码（可选）", "密碼（可選）"));
			Rows.Add(new TextMenuRow("STR_error", "Error", "Erreur", "Errore", "Fehler", "Error", "Erro", "Ошибка", "错误", "錯誤"));
			// STR_errorNameLength and STR_errorPasswordLength name a length problem, but neither
			// holds a number, so the limit itself is not stated in this text.
			Rows.Add(new TextMenuRow("STR_errorNameLength", "Name too short", "Nom trop court", "Nome troppo corto", "Name zu kurz", "El nombre es demasiado corto", "Nome curto demais", "Слишком короткое имя", "名称过短", "名稱過短"));
			Rows.Add(new TextMenuRow("STR_errorPasswordLength", "Password too short", "Mot de passe trop court", "Password troppo corta", "Passwort zu kurz", "La contraseña es demasiado corta", "Senha curta demais", "Слишком короткий пароль", "密码过短", "密碼過短"));
			// The version error here has no placeholders. STR_onlineVersionMismatch carries the
			// two version values as {0} and {1}.
			Rows.Add(new TextMenuRow("STR_errorVersion", "Version Mismatch", "Versions du jeu différentes", "La versione non corrisponde", "Versionen-Diskrepanz", "No hay coincidencia", "Versão diferente", "Версии не совпадают", "版本不匹配", "版本不匹配"));
			Rows.Add(new TextMenuRow("STR_FullFocus", "Full Focus", "Concentration pleine", "Concentrazione piena", "Voller Fokus", "Concentración total", "Foco total", "Полный Фокус", "完全恢复专注", "完全恢復專注"));
			Rows.Add(new TextMenuRow("STR_FullHeal", "Full Restore", "Restauration totale", "Recupero totale", "Vollständige Wiederherstellung", "Restauración total", "Restauração Total", "Полное восстановление", "完全恢复", "完全恢復"));
			// Same nine strings as STR_buttonGameOptions.
			Rows.Add(new TextMenuRow("STR_game", "Game", "Partie", "Partita", "Spiel", "Partida", "Jogo", "Игра", "游戏", "遊戲"));
			Rows.Add(new TextMenuRow("STR_gameAudioBG", "Audio On In Background", "Son activé en fond", "Audio in sottofondo attivo", "Audio läuft im Hintergrund", "Sonido de fondo activado", "Áudio ativado em segundo plano", "Фоновое аудио вкл.", "后台播放音乐", "後台播放音樂"));
			Rows.Add(new TextMenuRow("STR_gameAutoEndTurn", "Auto End Turn", "Fin du tour automatique", "Fine turno automatica", "Zug autom. beenden", "Acabar turno automáticamente", "Finalizar turno automaticamente", "Автозавершение хода", "自动结束回合", "自動結束回合"));
			// Several columns are abbreviated with a trailing period, which keeps those labels
			// short.
			Rows.Add(new TextMenuRow("STR_gameAutoSave", "Auto Save", "Sauvegarde auto.", "Autosalvat.", "Autom. speichern", "Guardar automáticamente", "Auto salvamento", "Автосохран.", "自动保存", "自動保存"));
			Rows.Add(new TextMenuRow("STR_gameEdgeScroll", "Mouse Edge Control", "Déplacement de la caméra via les bords de l’écran", "Controllo bordi mouse", "Maus-Eckensteuerung", "Control del movimiento del ratón", "Controle de borda do mouse", "Выравнивание мышью", "鼠标边沿控制", "鼠標邊沿控制"));
			Rows.Add(new TextMenuRow("STR_gameEnableTutorial", "Enable Tutorials", "Activer les didacticiels", "Attiva i tutorial", "Tutorials aktivieren", "Activar tutoriales", "Ativar tutoriais", "Разрешить обучение", "启用教程", "啟用教程"));
			Rows.Add(new TextMenuRow("STR_gameLockCursor", "Lock Cursor On Screen", "Verrouiller le curseur à l'écran", "Blocca il cursore sullo schermo", "Cursor auf Bildschirm sperren", "Bloquear el cursor en pantalla", "Travar cursor na tela", "Блокировка курсора на экране", "将光标锁定在屏幕上", "將光標鎖定在屏幕上"));
			Rows.Add(new TextMenuRow("STR_gameName", "Game Name", "Nom de la partie", "Nome partita", "Spielname", "Nombre de la partida", "Nome do jogo", "Название игры", "游戏名称", "遊戲名稱"));
			Rows.Add(new TextMenuRow("STR_gameResetWarning", "Attention! This will reset all your unlocks and lore points and cannot be undone.", "Attention ! Ceci réinitialisera tous les éléments et les points de savoir déverrouillés, et vous ne pourrez pas revenir en arrière.", "Attenzione! Stai per azzerare tutto quello che è stato sbloccato e i punti storia. Non sarà possibile annullare.", "Achtung! Alle deine Freischaltungen und Wissenspunkte werden zurückgesetzt und das kann nicht rückgängig gemacht werden.", "¡Atención! Esto restablecerá todos los desbloqueos y los puntos de Saber y no podrá deshacerse.", "Atenção! Esta ação é irreversível e redefinirá todos os desbloqueios e pontos de História.", "Внимание! Все разблокированные элементы и очки истории будут сброшены. Это действие необратимо.", "注意！这将重置你所有的解锁物品和学识点数，而且此操作无法撤销。", "注意！這將重置你所有的解鎖物品和學識點數，而且此操作無法撤銷。"));
			// Differs from STR_buttonGiveTo only in the capital T of the English column. The
			// German and Russian columns end in a colon here too.
			Rows.Add(new TextMenuRow("STR_GiveTo", "Give To", "Donner à", "Dai a", "Geben an:", "Dar a", "Dar para", "Передать:", "给予", "給予"));
			// {0} is a composite-format placeholder. Passed through string.Format(text, "Scout")
			// it gives "Scout has been ambushed!", while the Chinese columns attach the name
			// directly to the verb with no space. Any literal brace added to a translation would
			// have to be doubled ({{ or }}), or string.Format throws a FormatException.
			Rows.Add(new TextMenuRow("STR_GotAmbushed", "{0} has been ambushed!", "{0} est tombé dans une embuscade", "{0} è stato colto in un'imboscata!", "{0} ist in einen Hinterhalt geraten!", "¡Han tendido una emboscada a {0}!", "{0} sofreu uma emboscada!", "{0} попадает в засаду!", "{0}被伏击了！", "{0}被伏擊了！"));
			Rows.Add(new TextMenuRow("STR_hidden", "Hidden", "Caché", "Nascosto", "Versteckt", "Escondido", "Oculto", "Скрытый", "隐藏", "隱藏"));
			Rows.Add(new TextMenuRow("STR_ItemsForSale", "Items For Sale", "Objets à vendre", "Oggetti in vendita", "Gegenstände zum Verkauf", "Objetos a la venta", "Itens à venda", "Предметы на продажу", "出售物品", "出售物品"));
			// The explicit left-click label, as opposed to the plain "Click" in STR_leftClick.
			Rows.Add(new TextMenuRow("STR_leftClickExplicit", "Left-Click", "Clic gauche", "Click sinistro", "Linksklick", "Clic izquierdo", "Clique esquerdo", "Щелкните ЛКМ", "左击", "左擊"));
			// The Russian column uses the same mouse-button abbreviation as the explicit
			// left-click row, and the Chinese columns keep only the single character for "click".
			Rows.Add(new TextMenuRow("STR_leftClick", "Click", "Clic", "Click", "Klick", "Clic", "Clique", "ЛКМ", "击", "擊"));
			Rows.Add(new TextMenuRow("STR_LocationWarning", "Your party might not be ready for this!", "Votre groupe n'est peut-être pas prêt pour ça !", "Il tuo gruppo potrebbe non essere pronto!", "Deine Gruppe ist eventuell noch nicht dafür bereit!", "¡Puede que el grupo no esté listo para esto!", "Seu grupo pode não estar pronto para isto!", "Ваша группа может быть не готова к этой битве!", "你的队伍可能还没做好准备来迎接这个！", "你的隊伍可能還沒做好準備來迎接這個！"));
			// string.Format(text, 25) gives "Cost: 25". The French column spaces the colon, giving
			// "Coût : 25", and the Chinese columns use a full-width colon.
			Rows.Add(new TextMenuRow("STR_MiniEncounterGoldCost", "Cost: {0}", "Coût : {0}", "Costo: {0}", "Kosten: {0}", "Coste: {0}", "Custo: {0}", "Стоимость: {0}", "花费：{0}", "花費：{0}"));
			Rows.Add(new TextMenuRow("STR_MoreInfo", "More Info", "Plus d'informations", "Altre informazioni", "Mehr Informationen", "Más información", "Mais informações", "Доп. информация", "更多信息", "更多信息"));
			Rows.Add(new TextMenuRow("STR_musicVolume", "Music Volume", "Volume de la musique", "Volume musica", "Musiklautstärke", "Volumen de la música", "Volume da música", "Громкость музыки", "音乐音量", "音樂音量"));
			Rows.Add(new TextMenuRow("STR_nameEnterPrompt", "Enter Your Name", "Saisissez votre nom", "Inserisci il tuo nome", "Gib deinen Namen ein", "Introduce tu nombre", "Insira seu nome", "Введите свое имя", "输入你的昵称", "輸入你的暱稱"));
			// Spanish and Portuguese put the adjective in the plural, while the Russian column
			// uses a verb.
			Rows.Add(new TextMenuRow("STR_new", "NEW!", "NOUVEAU !", "NUOVO!", "NEU!", "¡NUEVOS!", "NOVOS!", "Создать!", "新建！", "新建！"));
			// STR_NoMoreQuests says none are left. STR_NoQuestCurrently, the next row, says none
			// are available for now and suggests trying later.
			Rows.Add(new TextMenuRow("STR_NoMoreQuests", "There are no more quests available in this town.", "Il n'y a plus de quêtes disponibles dans cette ville.", "Non ci sono altre missioni disponibili in questa città.", "In dieser Stadt gibt es keine Quests mehr.", "No hay más misiones disponibles en este pueblo.", "Não há mais missões disponíveis nesta cidade.", "В этом городе больше нет заданий", "这个镇子里没有其他可完成的任务了。", "這個鎮子裡沒有其他可完成的任務了。"));
			Rows.Add(new TextMenuRow("STR_NoQuestCurrently", "There are currently no quests available in this town. Try again later.", "Il n'y a aucune quête disponible dans cette ville pour l'instant. Réessayez plus tard.", "Al momento non ci sono missioni disponibili in questa città. Riprova più tardi.", "In dieser Stadt gibt es derzeit keine Quests. Versuche es später erneut.", "No hay misiones disponibles en este pueblo en este momento. Vuelve a intentarlo más tarde.", "Não há missões disponíveis nesta cidade no momento. Tente mais tarde.", "В этом городе в данное время нет заданий Повторите попытку позже.", "这个镇子里目前没有其他可完成的任务。稍后再试吧。", "這個鎮子裡目前沒有其他可完成的任務。稍後再試吧。"));
			Rows.Add(new TextMenuRow("STR_onlineAdventure", "Online Adventures", "Aventures en ligne", "Avventure online", "Online-Abenteuer", "Aventuras en línea", "Aventuras on-line", "Интернет-приключения", "在线冒险", "在線冒險"));
			Rows.Add(new TextMenuRow("STR_onlineCreator", "Creator", "Éditeur", "Creatore", "Erschaffer", "Creador", "Criador", "Создатель", "创建者", "創建者"));
			Rows.Add(new TextMenuRow("STR_onlineDifficulty", "Difficulty", "Difficulté", "Difficoltà", "Schwierigkeit", "Dificultad", "Dificuldade", "Сложность", "难度", "難度"));
			Rows.Add(new TextMenuRow("STR_onlineName", "Online Name", "Nom en ligne", "Nome online", "Online-Name", "Nombre en línea", "Nome on-line", "Интернет-имя", "在线昵称", "在線暱稱"));
			Rows.Add(new TextMenuRow("STR_onlinePlayers", "Players", "Joueurs", "Giocatori", "Spieler", "Jugadores", "Jogadores", "Игроки", "玩家", "玩家"));
			// Stands alongside STR_NoMoreQuests and STR_NoQuestCurrently as one of the quest-board
			// refusal messages.
			Rows.Add(new TextMenuRow("STR_PartyHasQuest", "Your party must complete the current quest before taking another.", "Votre groupe doit terminer la quête actuelle avant d'en commencer une autre.", "Il tuo gruppo deve completare la missione attuale prima di iniziarne un'altra.", "Deine Gruppe muss die aktuelle Quest abschließen, bevor sie eine neue beginnen kann.", "Tu grupo debe completar la misión actual antes de empezar otra.", "Para aceitar outra missão, o grupo deve concluir a atual.", "Группа не может взять новое задание, пока не завершит уже взятое.", "在接受新的任务之前，你的队伍必须完成当前的任务。", "在接受新的任務之前，你的隊伍必須完成當前的任務。"));
			Rows.Add(new TextMenuRow("STR_password", "Password", "Mot de passe", "Password", "Passwort", "Contraseña", "Senha", "Пароль", "密码", "密碼"));
			Rows.Add(new TextMenuRow("STR_pathblocked", "Path Blocked!", "Chemin bloqué !", "Passaggio bloccato!", "Pfad blockiert!", "¡Camino bloqueado!", "Caminho bloqueado!", "Путь перекрыт!", "道路被封锁！", "道路被封鎖！"));
			Rows.Add(new TextMenuRow("STR_pauseTitle", "Options Menu", "Menu des options", "Menu opzioni", "Optionen-Menü", "Menú de opciones", "Menu de opções", "Меню настроек", "选项菜单", "選項菜單"));
			Rows.Add(new TextMenuRow("STR_PayTributeToReceive", "Tribute to receive:", "Faire un tribut pour recevoir :", "Omaggia per ricevere:", "Entrichte Tribut und erhalte:", "Rinde tributo para recibir:", "Faça um tributo para receber:", "Почитание для получения:", "供奉，以获得：", "供奉，以獲得："));
			// The heading for the quest-type labels in the seven rows below.
			Rows.Add(new TextMenuRow("STR_QuestType", "Type Of Quest", "Type de quête", "Tipo missione", "Questtyp", "Tipo de misión", "Tipo de missão", "Тип задания", "任务类型", "任務類型"));
			Rows.Add(new TextMenuRow("STR_QuestType_Bounty", "Bounty", "Prime", "Taglia", "Kopfgeld", "Recompensa", "Prêmio", "Награда за голову", "赏金", "賞金"));
			// The key names Chaos, but the label is a verb meaning to disrupt, unlike
			// STR_RewardType_Chaos, which reads as reducing chaos.
			Rows.Add(new TextMenuRow("STR_QuestType_Chaos", "Disrupt", "Perturbation", "Ferma", "Stören", "Frustrar", "Romper", "Срыв планов", "干扰", "干擾"));
			Rows.Add(new TextMenuRow("STR_QuestType_Delivery", "Delivery", "Livraison", "Consegna", "Lieferung", "Entrega", "Entrega", "Доставка", "运送", "運送"));
			Rows.Add(new TextMenuRow("STR_QuestType_Dunegon", "Dungeon", "Donjon", "Sotterraneo", "Dungeon", "Mazmorra", "Masmorra", "Подземелье", "地牢", "地牢"));
			Rows.Add(new TextMenuRow("STR_QuestType_Fetch", "Retrieval", "Récupération", "Recupero", "Wiedererlangung", "Recuperación", "Resgate", "Возвращение", "取回", "取回"));
			// The Chinese columns drop the "mini" part and keep only the word for encounter.
			Rows.Add(new TextMenuRow("STR_QuestType_MiniEncounter", "Mini Encounter", "Mini-rencontre", "Mini-scontro", "Mini-Begegnung", "Encuentro corto", "Miniencontro", "Мини-встреча", "遭遇", "遭遇"));
			// Same nine strings as STR_otherExplore.
			Rows.Add(new TextMenuRow("STR_QuestType_Visit", "Exploration", "Exploration", "Esplorazione", "Erforschung", "Exploración", "Exploração", "Исследование", "探险", "探險"));
			// The leading asterisk matches the trailing asterisk on STR_videoDisplaySelect's
			// label, so this line reads as the footnote for options marked that way.
			Rows.Add(new TextMenuRow("STR_restartRequired", "*Restart Required", "*Redémarrage nécessaire", "*Riavvio richiesto", "*Neustart erforderlich", "*Se necesita reiniciar", "*Reinicialização necessária", "*Требуется перезагрузка", "*要求重启", "*要求重啟"));
			// A heading for the reward labels. The STR_RewardType rows name the kind of reward,
			// and the STR_reward rows further down carry amounts.
			Rows.Add(new TextMenuRow("STR_Reward", "Reward", "Récompense", "Ricompensa", "Belohnung", "Recompensa", "Recompensa", "Награда", "奖励", "獎勵"));
			Rows.Add(new TextMenuRow("STR_RewardType_Chaos", "Reduce Chaos", "Réduction du chaos", "Riduci Caos", "Chaos reduzieren", "Reducir Caos", "Reduzir caos", "Уменьшить Хаос", "减少混沌", "減少混沌"));
			Rows.Add(new TextMenuRow("STR_RewardType_Gold", "Gold", "Or", "Oro", "Gold", "Oro", "Ouro", "Золото", "金币", "金幣"));
			Rows.Add(new TextMenuRow("STR_RewardType_Item", "Item", "Objet", "Oggetto", "Gegenstand", "Objeto", "Item", "Предмет", "物品", "物品"));
			Rows.Add(new TextMenuRow("STR_RewardType_Life", "Life", "Vie", "Vita", "Leben", "Vida", "Vidas", "Жизнь", "生命", "生命"));
			// The English and Russian columns name party XP, while the Chinese columns say only
			// experience points.
			Rows.Add(new TextMenuRow("STR_RewardType_XP", "Party XP", "EXP de groupe", "PE gruppo", "Gruppen-EP", "EXP de grupo", "EXP de grupo", "опыта группы", "经验值", "經驗值"));
			// The key lacks the underscore the other STR_RewardType keys use, so any code that
			// builds these keys from a prefix plus a type name would not produce it.
			Rows.Add(new TextMenuRow("STR_RewardTypeNone", "No Reward", "Pas de récompense", "Nessuna ricompensa", "Keine Belohnung", "Sin recompensa", "Nenhuma recompensa", "Без награды", "无奖励", "無獎勵"));
			// The Russian column uses the abbreviation for the right mouse button, matching the
			// left-button rows above.
			Rows.Add(new TextMenuRow("STR_rightClick", "Right-Click", "Clic droit", "Click destro", "Rechtsklick", "Clic derecho", "Clique direito", "ПКМ", "右击", "右擊"));
			Rows.Add(new TextMenuRow("STR_SneakEnemy", "An enemy blocks your path.", "Un ennemi vous barre le chemin.", "Un nemico ti blocca il cammino.", "Ein Feind blockiert deinen Pfad.", "Un enemigo te bloquea el paso.", "Um inimigo bloqueia o caminho.", "Враг преграждает вам путь", "有个敌人挡住了你的去路。", "有個敵人擋住了你的去路。"));
			// The key says sound, but the English label says SFX. STR_musicVolume is the other
			// volume slider label.
			Rows.Add(new TextMenuRow("STR_soundVolume", "SFX Volume", "Volume des bruitages", "Volume effetti", "SFX-Lautstärke", "Volumen de los efectos especiales", "Volume dos efeitos sonoros", "Громкость звуковых эффектов", "特效音量", "特效音量"));
			Rows.Add(new TextMenuRow("STR_specialAbilities", "Special Abilities", "Capacités spéciales", "Abilità speciali", "Spezialfähigkeiten", "Habilidades especiales", "Habilidades especiais", "Специальные возможности", "专长技能", "專長技能"));
			Rows.Add(new TextMenuRow("STR_stairs", "Stairs", "Escaliers", "Scale", "Treppe", "Escaleras", "Escada", "Лестница", "楼梯", "樓梯"));
			Rows.Add(new TextMenuRow("STR_startingEquipment", "Starting Equipment", "Équipement de départ", "Equipaggiamento iniziale", "Startausrüstung", "Equipo de inicio", "Equipamento inicial", "Начальная экипировка", "初始装备", "初始裝備"));
			// Starts in lower case in most columns, so it reads as the second half of a phrase,
			// for example after a click or press label, rather than standing alone.
			Rows.Add(new TextMenuRow("STR_toContinue", "to Continue", "pour continuer", "per continuare", "um weiterzumachen", "para continuar", "para continuar", "для продолжения", "继续", "繼續"));
			Rows.Add(new TextMenuRow("STR_TownMarket", "Town Market", "Marché de la ville", "Mercato cittadino", "Stadtmarkt", "Mercado del pueblo", "Mercado da cidade", "Городской рынок", "城镇市集", "城鎮市集"));
			// First of the STR_video graphics-option labels. Most are single feature names without
			// punctuation.
			Rows.Add(new TextMenuRow("STR_videoAmbientOcclusion", "Ambient Occlusion", "Occlusion ambiante", "Occlusione ambientale", "Umgebungsverdeckung", "Oclusión ambiental", "Oclusão do ambiente", "Объемный свет", "环境遮蔽", "環境遮蔽"));
			// The key is spelled AnitAliasing. The text is the standard term for anti-aliasing in
			// each language.
			Rows.Add(new TextMenuRow("STR_videoAnitAliasing", "Anti-Aliasing", "Anticrénelage", "Anti-Aliasing", "Anti-Aliasing", "Antialiasing", "Suavização", "Сглаживание", "抗锯齿", "抗鋸齒"));
			Rows.Add(new TextMenuRow("STR_videoAutoDetect", "Auto-Detect Quality", "Détection automatique de la qualité", "Rilevamento automatico qualità", "Qualität autom. erkennen", "Detección automática de calidad", "Detectar qualidade automaticamente", "Автоматическое определение качества", "自动检测质量", "自動檢測質量"));
			// The English, Italian and German columns keep the English term, while the others
			// translate it.
			Rows.Add(new TextMenuRow("STR_videoBloom", "Bloom", "Flou lumineux", "Bloom", "Bloom", "Foco de luz difuminado", "Brilho", "Свечение", "全屏泛光", "全屏泛光"));
			Rows.Add(new TextMenuRow("STR_videoCustomQuality", "Custom Quality", "Qualité personnalisée", "Qualità personalizzata", "Benutzerdefinierte Qualität", "Calidad personalizada", "Qualidade personalizada", "Заданное пользователем качество", "自定义质量", "自定義質量"));
			Rows.Add(new TextMenuRow("STR_videoDisplay", "Display", "Affichage", "Schermo", "Anzeige", "Pantalla", "Tela", "Дисплей", "显示", "顯示"));
			Rows.Add(new TextMenuRow("STR_videoDisplayPresets", "Display Presets", "Préréglages de l'affichage", "Predefinite schermo", "Anzeigenvoreinstellungen", "Opciones predeterminadas", "Predefinições da tela", "Предварительные настройки дисплея", "显示预设", "顯示預設"));
			// The trailing asterisk points to the "*Restart Required" note in STR_restartRequired.
			Rows.Add(new TextMenuRow("STR_videoDisplaySelect", "Display Selector*", "Sélecteur d'écran*", "Selezione schermo*", "Anzeigenauswahl*", "Selección de pantalla*", "Seletor de tela*", "Селектор дисплея*", "显示选择器*", "選擇顯示器*"));
			Rows.Add(new TextMenuRow("STR_videoDOF", "Depth of Field", "Profondeur de champ", "Profondità di campo", "Tiefenschärfe", "Profundidad de campo", "Profundidade de campo", "Глубина поля", "景深", "景深"));
			Rows.Add(new TextMenuRow("STR_videoFog", "Fog", "Brouillard", "Nebbia", "Grauschleier", "Niebla", "Sombra", "Туман", "迷雾", "迷霧"));
			Rows.Add(new TextMenuRow("STR_videoMotionBlur", "Motion Blur", "Flou cinétique", "Sfocatura di movimento", "Bewegungsunschärfe", "Rastro de movimiento", "Suavização de movimento", "Размытие в движении", "动态模糊", "動態模糊"));
			Rows.Add(new TextMenuRow("STR_videoQuality", "Quality", "Qualité", "Qualità", "Qualität", "Calidad", "Qualidade", "Качество", "质量", "質量"));
			Rows.Add(new TextMenuRow("STR_videoResolution", "Resolution", "Résolution", "Risoluzione", "Auflösung", "Resolución", "Resolução", "Разрешение", "分辨率", "分辨率"));
			Rows.Add(new TextMenuRow("STR_videoSettings", "Video Settings", "Paramètres graphiques", "Impostazioni video", "Videoeinstellungen", "Ajustes de vídeo", "Configurações de vídeo", "Настройки видео", "画面设置", "畫面設置"));
			Rows.Add(new TextMenuRow("STR_videoTiltShift", "Tilt Shift", "Décentrement", "Tilt-shift", "Tilt-Shift", "Efecto diorama", "Movimento de inclinação", "Управление перспективой", "移轴镜头", "移軸鏡頭"));
			Rows.Add(new TextMenuRow("STR_videoVignette", "Vignette", "Vignettage", "Vignette", "Vignette", "Viñeta", "Vinheta", "Виньетирование", "晕影", "暈影"));
			// Identical text to STR_vsync. STR_VSyncOne, STR_VSyncTwo and STR_VSyncOff hold the
			// individual settings.
			Rows.Add(new TextMenuRow("STR_videoVsync", "VSync", "Synchronisation verticale", "VSync", "VSync", "Sincronización vertical", "Sincronização vertical", "VSync", "垂直同步", "垂直同步"));
			// The Chinese columns use a single term for windowed mode, without a separate word for
			// "mode".
			Rows.Add(new TextMenuRow("STR_videoWindowed", "Windowed Mode", "Mode fenêtré", "Modalità finestra", "Fenstermodus", "Modo ventana", "Modo de janela", "Режим окон", "窗口化", "窗口化"));
			Rows.Add(new TextMenuRow("STR_volunteers", "Volunteers", "Volontaires", "Volontari", "Freiwillige", "Voluntarios", "Voluntários", "Добровольцы", "志愿者", "志願者"));
			Rows.Add(new TextMenuRow("STR_WhenHauntActive", "When Haunt is active:", "Lorsqu'un repaire est actif :", "Quando il Luogo Infestato è attivo:", "Wenn Spukhöhle aktiviert ist:", "Cuando la Guarida está activa:", "Quando o antro está ativo:", "Когда логово активно:", "当灾厄苏醒时：", "當災厄甦醒時："));
			// First of the STR_REGION rows, which hold place names for server regions. The two
			// Chinese columns put the direction in full-width parentheses.
			Rows.Add(new TextMenuRow("STR_REGION_US_WEST", "U.S. (West)", "États-Unis (ouest)", "U.S.A. (Ovest)", "U.S. (Westen)", "EE. UU. (Oeste)", "E.U.A. (oeste)", "США (Запад)", "美国（西部）", "美國（西部）"));
			Rows.Add(new TextMenuRow("STR_REGION_US_EAST", "U.S. (East)", "États-Unis (est)", "U.S.A. (Est)", "U.S. (Osten)", "EE. UU. (Este)", "E.U.A. (leste)", "США (Восток)", "美国（东部）", "美國（東部）"));
			Rows.Add(new TextMenuRow("STR_REGION_EUROPE", "Europe", "Europe", "Europa", "Europa", "Europa", "Europa", "Европа", "欧洲", "歐洲"));
			Rows.Add(new TextMenuRow("STR_REGION_ASIA", "Asia", "Asie", "Asia", "Asien", "Asia", "Ásia", "Азия", "亚洲", "亞洲"));
			Rows.Add(new TextMenuRow("STR_REGION_JAPAN", "Japan", "Japon", "Giappone", "Japan", "Japón", "Japão", "Япония", "日本", "日本"));
			Rows.Add(new TextMenuRow("STR_REGION_AUSTRALIA", "Australia", "Australie", "Australia", "Australien", "Australia", "Austrália", "Австралия", "澳大利亚", "澳大利亞"));
			Rows.Add(new TextMenuRow("STR_REGION_SOUTH_AMERICA", "South America", "Amérique du Sud", "Sud America", "Südamerika", "América del Sur", "América do Sul", "Южная Америка", "南美洲", "南美洲"));
			Rows.Add(new TextMenuRow("STR_REGION_CANADA_EAST", "Canada (East)", "Canada (est)", "Canada (Est)", "Kanada (Osten)", "Canadá (Este)", "Canadá (leste)", "Канада (Восток)", "加拿大（东部）", "加拿大（東部）"));
			Rows.Add(new TextMenuRow("STR_REGION_SOUTH_KOREA", "South Korea", "Corée du Sud", "Corea del Sud", "Südkorea", "Corea del Sur", "Coreia do Sul", "Южная Корея", "韩国", "韓國"));
			Rows.Add(new TextMenuRow("STR_REGION_INDIA", "India", "Inde", "India", "Indien", "India", "Índia", "Индия", "印度", "印度"));
			Rows.Add(new TextMenuRow("STR_REGION_CHINA", "China", "Chine", "Cina", "China", "China", "China", "Китай", "中国", "中國"));
			// The key names the best server, but the text is just "Auto". STR_FIND_BEST_SERVER and
			// STR_TRY_CONNECT_BEST_SERVER hold the longer wording.
			Rows.Add(new TextMenuRow("STR_BestServer", "Auto", "Auto", "Auto", "Auto", "Automático", "Automático", "Авто", "自动", "自動"));
			// The key says connecting, but the text is figurative in every language and does not
			// mention a connection.
			Rows.Add(new TextMenuRow("STR_Connecting", "Releasing Ravens", "Envoi des corbeaux", "Rilascio corvi", "Raben freilassen", "Liberando cuervos", "Liberando corvos", "Выпуск воронов", "放出渡鸦", "放出渡鴉"));
			// The Chinese columns use the full-width slash "／", while STR_buttonSaveExit spells
			// out "and".
			Rows.Add(new TextMenuRow("STR_buttonSave", "Save/Exit", "Sauvegarder/Quitter", "Salva/Esci", "Speichern/Beenden", "Guardar/Salir", "Salvar/Sair", "Сохранить / Выйти", "保存／退出", "保存／退出"));
			// Two placeholders: string.Format(text, 95, 40) gives "Perfect (95%) = 40". The
			// French, German and Spanish columns put a space before the percent sign, giving
			// "Parfait (95 %) = 40".
			Rows.Add(new TextMenuRow("STR_perfectDisplay", "Perfect ({0}%) = {1}", "Parfait ({0} %) = {1}", "Perfetto ({0}%) = {1}", "Perfekt ({0} %) = {1}", "Perfecto ({0} %) = {1}", "Perfeito ({0}%) = {1}", "Идеально ({0}%) = {1}", "完美 ({0}%) = {1}", "完美 ({0}%) = {1}"));
			// First of the STR_battleButtons labels. The English abbreviates damage as "DMG", and
			// the French, Italian and Spanish columns use their own abbreviations.
			Rows.Add(new TextMenuRow("STR_battleButtonsPhysDmg", "Physical DMG", "DGT physiques", "DAN fisici", "Körperlicher Schaden", "DÑ. físico", "Dano físico", "Физический урон", "物理伤害", "物理傷害"));
			Rows.Add(new TextMenuRow("STR_battleButtonsMagDmg", "Magic DMG", "DGT magiques", "DAN magici", "Magischer Schaden", "DÑ. mágico", "Dano mágico", "Магический урон", "魔法伤害", "魔法傷害"));
			Rows.Add(new TextMenuRow("STR_battleButtonsStandardAttack", "Standard Attack", "Attaque normale", "Attacco standard", "Standardangriff", "Ataque estándar", "Ataque padrão", "Стандартная атака", "标准攻击", "標準攻擊"));
			Rows.Add(new TextMenuRow("STR_battleButtonsTargetSelf", "Target Self", "Cibler soi-même", "Bersaglia te stesso", "Auf sich selbst zielen", "Apuntar a ti mismo", "Ser alvo", "Цель: я", "以自己为目标", "以自己為目標"));
			Rows.Add(new TextMenuRow("STR_battleButtonsLeaveCombat", "Leave Combat", "Quitter le combat", "Abbandona il combattimento", "Kampf verlassen", "Salir del combate", "Deixar combate", "Выйти из боя", "离开战斗", "離開戰鬥"));
			// The English capitalizes BackPack mid-word, while STR_buttonBackpack writes it as
			// Backpack.
			Rows.Add(new TextMenuRow("STR_battleButtonsRandomWeapon", "Get Random Weapon From BackPack", "Prendre une arme aléatoire dans le sac à dos", "Prendi un'arma casuale dallo zaino", "Zufällige Waffe aus Rucksack holen", "Coger un arma aleatoria de la mochila", "Pegar arma aleatória da mochila", "Достать случайное оружие из рюкзака", "从背包中获取随机武器", "從背包中獲取隨機武器"));
			Rows.Add(new TextMenuRow("STR_battleButtonsEquipWeapon", "Equip Weapon", "Équiper une arme", "Equipaggia arma", "Waffe anlegen", "Equipar arma", "Equipar arma", "Экипировать оружие", "装备武器", "裝備武器"));
			// Flee is the plain label. STR_battleButtonsEliteFlee, the next row, adds an "elite"
			// qualifier in every language.
			Rows.Add(new TextMenuRow("STR_battleButtonsFlee", "Flee", "Fuite", "Fuga", "Fliehen", "Huir", "Fugir", "Побег", "逃跑", "逃跑"));
			Rows.Add(new TextMenuRow("STR_battleButtonsEliteFlee", "Elite Flee", "Fuite d'élite", "Fuga Élite", "Elite-Fliehen", "Huida de élite", "Fuga de elite", "Элитный побег", "逃脱精通", "逃脫精通"));
			// Identical text to STR_buttonPartyHeal.
			Rows.Add(new TextMenuRow("STR_battleButtonsPartyHeal", "Party Heal", "Soin du groupe", "Guarisci gruppo", "Gruppenheilung", "Sanación de grupo", "Cura de grupo", "Исцеление группы", "全体治疗", "全體治療"));
			Rows.Add(new TextMenuRow("STR_battleButtonsTargetParty", "Target Party", "Cibler le groupe", "Bersaglia il gruppo", "Auf Gruppe zielen", "Apuntar a grupo", "Mirar no grupo", "Цель: группа", "以己方全队为目标", "以己方全隊為目標"));
			// Only the German column contains "\n", which forces a line break inside that label.
			// The other languages wrap wherever the display wraps them.
			Rows.Add(new TextMenuRow("STR_battleButtonsPartyHealGodsbeard", "Use Godsbeard to Heal Entire Party", "Utiliser de la barbededieu pour soigner tout le groupe", "Usa Barba divina per curare tutto il gruppo", "Benutze Gottesbart zur Heilung der\ngesamten Gruppe", "Usar Barba de dios para curar a todo el grupo", "Usar barba-divina para curar todo o grupo", "Используйте божбородку, чтобы вылечить всю группу", "使用神赐芒草治疗全队", "使用神賜芒草治療全隊"));
			Rows.Add(new TextMenuRow("STR_battleButtonsSingleTarget", "Single Target", "Cible unique", "Bersaglio singolo", "Einzelnes Ziel", "Único objetivo", "Alvo único", "Одиночная цель", "单一目标", "單一目標"));
			Rows.Add(new TextMenuRow("STR_battleButtonsDrawAttention", "Draw Attention", "Attirer l'attention", "Attira l'attenzione", "Aufmerksamkeit auf sich lenken", "Llamar la atención", "Chamar atenção", "Привлечь внимание", "吸引注意", "吸引注意"));
			// string.Format(text, 7) gives "Rolling Movement: 7". The Chinese columns use a
			// full-width colon before the number.
			Rows.Add(new TextMenuRow("STR_RollingMovement", "Rolling Movement: {0}", "Lancer pour le déplacement : {0}", "Tiro per il movimento: {0}", "Auswürfeln der Bewegung: {0}", "Tirando por movimiento: {0}", "Movimento da rolagem: {0}", "Бросок: {0}", "移动判定：{0}", "移動判定：{0}"));
			// Because the placeholders are numbered, a translation can reorder them. With ("A", 3,
			// "B") the English gives "A, Day 3, B", while the Portuguese "{0}, {2} do {1}º dia"
			// gives "A, B do 3º dia". The Simplified Chinese column ends with a trailing space
			// after {2}.
			Rows.Add(new TextMenuRow("STR_RealmDisplayMovementRoll", "{0}, Day {1}, {2}", "{0}, Jour {1}, {2}", "{0}, giorno {1}, {2}", "{0}, Tag {1}, {2}", "{0}, día {1}, {2}", "{0}, {2} do {1}º dia", "{0}, день {1}, {2}", "{0}，第 {1} 天，{2} ", "{0}，第 {1} 天，{2}"));
			// The three STR_voteButtons rows cover deciding, waiting and the prompt to choose.
			Rows.Add(new TextMenuRow("STR_voteButtonsDeciding", "Deciding...", "Prise de décision...", "Decisione in corso...", "Entscheiden ...", "Decidiendo...", "Decidindo...", "Решение...", "正在做出决定......", "正在做出決定......"));
			Rows.Add(new TextMenuRow("STR_voteButtonsWaiting", "Waiting...", "En attente...", "Attesa...", "Warten ...", "Esperando...", "Aguardando...", "Ожидание...", "等候中......", "等候中......"));
			// The same wording as STR_buttonPrompt, but without the ellipsis and with a lower-case
			// second word.
			Rows.Add(new TextMenuRow("STR_voteButtonsChooseAnAction", "Choose an action", "Choisir une action", "Scegli un'azione", "Wähle eine Aktion", "Elige una acción", "Escolha uma ação", "Выберите действие", "选择一个动作", "選擇一個動作"));
			// A statement with no end punctuation in the English column, unlike the other
			// narration lines around it.
			Rows.Add(new TextMenuRow("STR_dungeonComeToStairwell", "You have come to a stairwell", "Vous arrivez devant un escalier", "Sei davanti a una rampa di scale", "Du bist an eine Treppe gekommen", "Has llegado a una escalera", "Você encontrou uma escadaria", "Вы подошли к лестнице", "你来到一个楼梯间", "你來到一個樓梯間"));
			Rows.Add(new TextMenuRow("STR_dungeonDeepUnderground", "You are deep underground...", "Vous errez dans les profondeurs...", "Sei nelle profondità del sottosuolo...", "Du bist tief im Untergrund ...", "Estás bajo tierra, muy profundo...", "Você está nas profundezas do subterrâneo...", "Вы глубоко под землей...", "你身处地下深处......", "你身處地下深處......"));
			// Ends with a period, unlike STR_dungeonClear's ellipsis. The Russian column says
			// there is nothing left in the dungeon.
			Rows.Add(new TextMenuRow("STR_dungeonDungeonClear", "This dungeon is clear.", "Ce donjon est vide.", "Questo sotterraneo è stato completato.", "Dieser Dungeon wurde geräumt.", "Esta mazmorra está despejada.", "Masmorra concluída.", "В этом подземелье ничего нет.", "这座地牢已被彻底净除。", "這座地牢已被徹底淨除。"));
			Rows.Add(new TextMenuRow("STR_dungeonCantOpenChest", "You have no way of opening this chest.", "Vous n'avez aucun moyen d'ouvrir ce coffre.", "Non puoi aprire questo scrigno in nessun modo.", "Du kannst diese Truhe nicht öffnen.", "No tienes modo de abrir este cofre.", "Não há como abrir este baú.", "Вы не можете открыть сундук.", "你无法打开这个盒子。", "你無法打開這個盒子。"));
			Rows.Add(new TextMenuRow("STR_dungeonUseInventory", "Make any final preparations before proceeding. Press \"Ready\" when you are done.", "Faites vos derniers préparatifs avant de continuer. Appuyez sur «\u00A0Prêt\u00A0» lorsque vous avez terminé.", "Completa i preparativi finali prima di procedere. Premi \"Pronto\" quando hai terminato.", "Triff letzte Vorbereitungen, bevor du fortfährst. Drücke „Bereit“, wenn du fertig bist.", "Ultima los preparativos antes de proceder. Pulsa \"Listo\" cuando estés dispuesto.", "Faça os últimos preparos antes de prosseguir. Pressione \"Pronto\" quando tiver concluído.", "Сделайте последние приготовления. Нажмите «Готово», когда закончите.", "在前进之前做好最后的准备工作。完成后按“准备就绪”。", "在前進之前做好最後的準備工作。完成後按“準備就緒”。"));
			// STR_dungeonDescendNextLevel, STR_dungeonProceedFurther and STR_dungeonSafelyLeave
			// read as three alternatives, each written to follow STR_dungeonPrompt's "Do you want
			// to:".
			Rows.Add(new TextMenuRow("STR_dungeonDescendNextLevel", "Descend to the next level", "Descendre au niveau suivant", "Scendi al livello successivo", "Ins nächste Level absteigen", "Descender al siguiente nivel", "Descer para o próximo nível", "Спуститесь на следующий уровень", "下降到下一层", "下降到下一層"));
			Rows.Add(new TextMenuRow("STR_dungeonProceedFurther", "Proceed further", "Poursuivre la progression", "Vai oltre", "Weitermachen", "Seguir adelante", "Avançar", "Продолжать дальше", "进一步前进", "進一步前進"));
			Rows.Add(new TextMenuRow("STR_dungeonSafelyLeave", "Safely leave the dungeon", "Quitter le donjon sans prendre de risque", "Esci dal sotterraneo in sicurezza", "Den Dungeon sicher verlassen", "Salir de la mazmorra a salvo", "Sair da masmorra em segurança", "Благополучно покинуть подземелье", "安全离开地牢", "安全離開地牢"));
			// A fragment that ends on a preposition or equivalent, so a destination name has to
			// follow it.
			Rows.Add(new TextMenuRow("STR_TravelTo", "Travel to", "Se rendre à", "Viaggia verso", "Reise nach", "Viajar a", "Viajar para", "Переместиться в", "前往", "前往"));
			Rows.Add(new TextMenuRow("STR_Choose", "Choose", "Choisir", "Scegli", "Wählen", "Elegir", "Escolha", "Выбрать", "选择", "選擇"));
			// Like STR_TravelTo, this label ends before its object, here whatever the respawn is
			// in.
			Rows.Add(new TextMenuRow("STR_RespawnIn", "Respawn In", "Réapparaître dans", "Rigenerazione tra", "Wiederbeleben in", "Reaparecer en", "Ressurgir em", "Вернуться в", "重生于", "重生於"));
			Rows.Add(new TextMenuRow("STR_SelectPlayer", "Select Player", "Sélectionner un joueur", "Seleziona giocatore", "Spieler auswählen", "Seleccionar jugador", "Selecione o jogador", "Выбрать игрока", "选择玩家", "選擇玩家"));
			Rows.Add(new TextMenuRow("STR_MustMakeSacrifice", "We must all make sacrifices.", "Nous devons tous faire des sacrifices.", "Tutti dobbiamo fare sacrifici.", "Wir müssen alle Opfer bringen.", "Todos debemos hacer sacrificios.", "Todos fazemos sacrifícios.", "Нам всем приходится приносить жертвы.", "我们都必须作出牺牲。", "我們都必須作出犧牲。"));
			// string.Format(text, 50, "X") gives "Are you sure you want to spend 50 Lore on X?".
			// The Chinese columns place {1} before {0}, so X comes first, and the Russian column
			// turns {0} into a parenthetical.
			Rows.Add(new TextMenuRow("STR_LoreSpendPrompt", "Are you sure you want to spend {0} Lore on {1}?", "Êtes-vous sûr de vouloir dépenser {0} point(s) de savoir pour : {1} ?", "Vuoi davvero spendere {0} Folklore su {1}?", "Bist du dir sicher, dass du {0} Wissen für {1} ausgeben willst?", "¿Seguro que quieres gastar {0} Saber en {1}?", "Gastar {0} de História em {1}?", "Вы действительно хотите потратить лоры ({0})? Награда: {1}?", "你确定要在 {1} 上支出 {0} 学识吗？", "你確定要在 {1} 上支出 {0} 學識嗎？"));
			Rows.Add(new TextMenuRow("STR_LoreSpendNotEnough", "You do not have enough Lore for that", "Vous n'avez pas assez de points de savoir pour ça", "Non hai abbastanza Folklore", "Dafür hast du nicht genug Wissen", "No tienes suficiente Saber para eso", "Você não tem História suficiente para isto", "Не хватает лоров", "你没有足够的学识来购买那个", "你沒有足夠的學識來購買那個"));
			Rows.Add(new TextMenuRow("STR_promptLeaveGame", "Leave Game", "Quitter la partie", "Esci dalla partita", "Spiel verlassen", "Salir de la partida", "Sair do jogo", "Выйти из игры", "离开游戏", "離開遊戲"));
			// The Portuguese and Russian columns drop the question's subject and keep only the
			// verb.
			Rows.Add(new TextMenuRow("STR_promptAreYouSure", "Are you sure?", "Êtes-vous sûr ?", "Sei sicuro?", "Bist du sicher?", "¿Estás seguro?", "Confirmar?", "Продолжить?", "你确定吗?", "你確定嗎?"));
			Rows.Add(new TextMenuRow("STR_promptLoseProgress", "You will lose your progress since your last save!", "Vous perdrez toute votre progression depuis votre dernière sauvegarde !", "Perderai i progressi successivi all'ultimo salvataggio!", "Du wirst deinen Fortschritt seid dem letzten Speichern verlieren!", "¡Perderás todo el progreso desde la última vez que guardaste!", "Você perderá o progresso desde o último jogo salvo!", "Вы потеряете все, что сделали после последнего сохранения!", "你将丢失自上次保存之后的进程！", "你將丟失自上次保存之後的進程！"));
			// STR_promptRange, STR_promptRange2 and STR_rangeTitle form a set: two message lines
			// and a heading for the out-of-range case.
			Rows.Add(new TextMenuRow("STR_promptRange", "Cannot complete request.", "Impossible de réaliser la requête.", "Impossibile completare la richiesta.", "Anfrage kann nicht erfüllt werden.", "No se puede completar la solicitud.", "Impossível cumprir a missão.", "Не удается выполнить запрос.", "无法完成请求。", "無法完成請求。"));
			Rows.Add(new TextMenuRow("STR_promptRange2", "Party member is no longer in range.", "Le membre du groupe n'est plus à portée.", "Membro del gruppo fuori portata.", "Gruppenmitglied ist nicht mehr in Reichweite.", "El miembro del grupo ya no está disponible.", "Membro do grupo fora de alcance.", "Член группы вне досягаемости.", "队伍成员不再在范围内。", "隊伍成員不再在範圍內。"));
			Rows.Add(new TextMenuRow("STR_rangeTitle", "Out Of Range", "Hors de portée", "Fuori portata", "Außer Reichweite", "Fuera de alcance", "Fora de alcance", "Вне досягаемости", "超出范围", "超出範圍"));
			Rows.Add(new TextMenuRow("STR_onlineRequiresPassword", "Game requires password", "Cette partie nécessite un mot de passe", "La partita necessita di una password", "Spiel benötigt Passwort", "Se necesita la contraseña", "Senha obrigatória neste jogo", "Игра запрашивает пароль", "游戏需要密码", "遊戲需要密碼"));
			// {0} is the host's version and {1} is the local one. string.Format(text, "a", "b")
			// gives "Host running a, you b", and every column keeps {0} before {1}.
			Rows.Add(new TextMenuRow("STR_onlineVersionMismatch", "Host running {0}, you {1}", "L'hôte utilise la version {0}, vous la version {1}", "La versione dell'host è {0}, la tua è {1}", "Gastgeber spielt auf {0}, du auf {1}", "La versión del anfitrión es {0} y la tuya {1}", "Versão do host: {0}; a sua: {1}", "Хост: {0}, вы: {1}", "主机版本为 {0} ，你 {1}", "主機版本為 {0} ，你 {1}"));
			Rows.Add(new TextMenuRow("STR_onlineIncorrectPassword", "Incorrect password", "Mauvais mot de passe", "Password errata", "Falsches Passwort ", "Contraseña incorrecta", "Senha incorreta", "Неправильный пароль", "密码错误", "密碼錯誤"));
			Rows.Add(new TextMenuRow("STR_trainer", "Trainer", "Entraîneur", "Istruttore", "Lehrer", "Adiestrador", "Treinador", "Инструктор", "训练大师", "訓練大師"));
			// STR_VSyncOne, STR_VSyncTwo and STR_VSyncOff are the setting values, while STR_vsync
			// and STR_videoVsync hold the setting name.
			Rows.Add(new TextMenuRow("STR_VSyncOne", "VSync x1", "Synchronisation verticale x1", "VSync x1", "VSync x1", "Sincronización vertical x1", "Sincronização vertical x1", "VSync x1", "垂直同步 x1", "垂直同步 x1"));
			// This control row sits between two VSync rows both here and in rowNames, which is the
			// order the parallel lists require.
			Rows.Add(new TextMenuRow("STR_controlToggleStats", "Toggle Stats", "Activer les attributs", "Attiva/Disattiva statistiche", "Werte umschalten", "Activar/desactivar valores", "Alternar atributos", "Переключить параметры", "切换属性值", "切換屬性值"));
			Rows.Add(new TextMenuRow("STR_VSyncTwo", "VSync x2", "Synchronisation verticale x2", "VSync x2", "VSync x2", "Sincronización vertical x2", "Sincronização vertical x2", "VSync x2", "垂直同步 x2", "垂直同步 x2"));
			Rows.Add(new TextMenuRow("STR_VSyncOff", "VSync Off", "Désactivée", "VSync Off", "VSync aus", "Sin sincronización vertical", "Sincronização vertical desl.", "Откл. VSync", "垂直同步关闭", "垂直同步關閉"));
			Rows.Add(new TextMenuRow("STR_vsync", "VSync", "Synchronisation verticale", "VSync", "VSync", "Sincronización vertical", "Sincronização vertical", "VSync", "垂直同步", "垂直同步"));
			// Game Options is a separate row from STR_buttonGameOptions, which shows just "Game".
			Rows.Add(new TextMenuRow("STR_gameSettings", "Game Options", "Options de jeu", "Opzioni di gioco", "Spieloptionen", "Opciones de juego", "Opções de jogo", "Настройки игры", "游戏选项", "遊戲選項"));
			Rows.Add(new TextMenuRow("STR_availableQuests", "Available Quests", "Quêtes disponibles", "Missioni disponibili", "Verfügbare Quests", "Misiones disponibles", "Missões disponíveis", "Доступные задания", "可用任务", "可用任務"));
			Rows.Add(new TextMenuRow("STR_items", "Items", "Objets", "Oggetti", "Gegenstände", "Objetos", "Itens", "Предметы", "物品", "物品"));
			Rows.Add(new TextMenuRow("STR_cost", "Cost", "Coût", "Costo", "Kosten", "Coste", "Custo", "Стоимость", "花费", "花費"));
			// The Russian word here is the same one STR_controlInventory uses for inventory.
			Rows.Add(new TextMenuRow("STR_stock", "Stock", "Stock", "Disp.", "Vorrat", "Reservas", "Estoque", "Инвентарь", "存货", "存貨"));
			// The service rows come in description/title pairs: Inn, Meditation, Healer, Blessing,
			// PipeSmith and Gamble, each with its Desc row before its Title row.
			Rows.Add(new TextMenuRow("STR_InnDesc", "Staying at the Inn will replenish a modest amount of HP and Focus.", "Passez une nuit à l'auberge pour regagner une petite quantité de PV et de concentration.", "È possibile guadagnare una piccola quantità di PS e Concentrazione alloggiando alla Locanda.", "Durch einen Aufenthalt im Gasthaus wird eine bescheidene Menge an LP und Fokus wiedererlangt.", "Al quedarte en la Posada, recuperarás una pequeña cantidad de PS y Concentración.", "Hospede-se na estalagem para recuperar uma pequena quantidade de PV e foco.", "На постоялом дворе можно восстановить небольшое количество ОЖ и Фокуса.", "待在旅馆将重新获得适量的生命值和专注。", "待在旅館將重新獲得適量的生命值和專注。"));
			Rows.Add(new TextMenuRow("STR_InnTitle", "Inn", "Auberge", "Locanda", "Gasthaus", "Posada", "Estalagem", "Постоялый двор", "旅馆", "旅館"));
			Rows.Add(new TextMenuRow("STR_MeditationDesc", "Guided meditation will replenish all focus points.", "La méditation guidée vous redonnera tous vos points de concentration.", "La meditazione guidata ripristinerà tutti i punti Concentrazione.", "Geleitete Meditation wird alle Fokuspunkte wiederherstellen.", "La meditación guiada restaurará todos los puntos de Concentración.", "A meditação guiada restaurará todos os pontos de foco.", "С помощью направленной медитации можно восстановить все очки фокуса.", "引导冥想将恢复所有专注点数。", "引導冥想將恢復所有專注點數。"));
			// Identical text to STR_buttonMeditation.
			Rows.Add(new TextMenuRow("STR_MeditationTitle", "Meditation", "Méditation", "Meditazione", "Meditation", "Meditación", "Meditação", "Медитация", "冥想", "冥想"));
			Rows.Add(new TextMenuRow("STR_HealerDesc", "A visit to the Healer will fully replenish HP and remove ailments.", "Une visite chez le guérisseur vous redonnera tous vos PV et fera disparaître vos afflictions.", "Una visita al Guaritore ripristinerà completamente i PS e rimuoverà le malattie.", "Ein Besuch beim Heiler wird alle LP wiederherstellen und Leiden heilen.", "Una visita al sanador te hará recuperar todos los PS y eliminará todas las Aflicciones.", "Uma visita ao curandeiro restaurará o PV e removerá penalidades.", "Посетив целителя, вы полностью восстановите ОЖ и вылечитесь от всех недугов.", "拜访治疗师将完全恢复生命值并移除疾病。", "拜訪治療師將完全恢復生命值並移除疾病。"));
			// Identical text to STR_buttonHealer.
			Rows.Add(new TextMenuRow("STR_HealerTitle", "Healer", "Guérisseur", "Guaritore", "Heiler", "Sanador", "Curandeiro", "Целитель", "治疗师", "治療師"));
			Rows.Add(new TextMenuRow("STR_BlessingDesc", "The process of blessing removes all curses.", "Le processus de bénédiction fera disparaître toutes les malédictions.", "Il processo di benedizione rimuove tutte le maledizioni.", "Der Vorgang des Segnens entfernt alle Flüche.", "Las bendiciones eliminan todas las maldiciones.", "O processo de bênção remove todas as maldições.", "Благословение снимает все проклятья.", "祝福的过程能移除所有的诅咒。", "祝福的過程能移除所有的詛咒。"));
			Rows.Add(new TextMenuRow("STR_BlessingTitle", "Blessing", "Bénédiction", "Benedizione", "Segnen", "Bendición", "Bênção", "Благословение", "祝福", "祝福"));
			Rows.Add(new TextMenuRow("STR_PipeSmithDesc", "Upgrade your pipe to get the most out of herbs.", "Améliorez votre pipe pour tirer le maximum des herbes.", "Migliora la pipa per massimizzare l'effetto delle erbe.", "Werte deine Pfeife auf, um das Beste aus den Kräutern herauszuholen.", "Mejora tu pipa para sacar el máximo partido a tus hierbas.", "Melhore o cachimbo para aproveitar as ervas ao máximo.", "Улучшайте трубку, чтобы травы лучше действовали.", "升级你的烟斗以充分利用草药。", "升級你的煙斗以充分利用草藥。"));
			// The French column uses a masculine noun, while Spanish, Portuguese and Russian use
			// feminine forms.
			Rows.Add(new TextMenuRow("STR_PipeSmithTitle", "PipeSmith", "Pipier", "Artigiano della pipa", "Pfeifenschmiedin", "Artesana de pipas", "Cachimbeira", "Трубочница", "烟斗工匠", "煙斗工匠"));
			// The German column ends with a trailing space after the period. The Simplified
			// Chinese column is a free rendering rather than a literal one.
			Rows.Add(new TextMenuRow("STR_GambleDesc", "Play a game of chance to earn extra gold.", "Jouez à un jeu de hasard pour obtenir plus d'or.", "Sfida la sorte per guadagnare oro extra.", "Spiele ein Glücksspiel und verdiene extra Gold. ", "Juega un juego de azar para ganar Oro adicional.", "Jogue para ter a chance de ganhar ouro adicional.", "Сыграйте на удачу, чтобы получить больше золота.", "赌一赌，摩托变路虎。", "賭一賭，嬴更多金幣吧！"));
			// Identical text to STR_buttonGamble.
			Rows.Add(new TextMenuRow("STR_GambleTitle", "Gamble", "Parier", "Scommetti", "Riskieren", "Apostar", "Apostar", "Азартная игра", "赌博", "賭博"));
			Rows.Add(new TextMenuRow("STR_onlineStatus", "Status", "Statut", "Status", "Status", "Estado", "Status", "Статус", "状态", "狀態"));
			// STR_onlineCanJoin and STR_onlineNoJoin are the two values shown under the
			// STR_onlineStatus heading.
			Rows.Add(new TextMenuRow("STR_onlineCanJoin", "Can Join", "Peut rejoindre", "Può unirsi", "Kann beitreten", "Puedes unirte", "Pode entrar", "Можно присоединиться", "可以加入", "可以加入"));
			Rows.Add(new TextMenuRow("STR_onlineNoJoin", "In Progress", "En cours", "In corso", "Im Gange", "En curso", "Em andamento", "В процессе", "进行中", "進行中"));
			Rows.Add(new TextMenuRow("STR_buttonRemove", "Remove", "Supprimer", "Rimuovi", "Entfernen", "Eliminar", "Remover", "Удалить", "移除", "移除"));
			// The controller-worded join prompt. The Russian column quotes "Начать", the
			// STR_buttonStart label, with escaped \" marks.
			Rows.Add(new TextMenuRow("STR_startCreate", "Press Start to Join", "Appuyer sur commencer pour rejoindre", "Premi Inizia per unirti", "Start drücken, um beizutreten", "Pulsa Empezar para unirte", "Aperte Iniciar para entrar", "Нажмите \"Начать\", чтобы присоединиться", "按“开始”加入", "按“開始”加入"));
			// The mouse-worded counterpart of STR_startCreate.
			Rows.Add(new TextMenuRow("STR_clickCreate", "Click to Join", "Cliquer pour rejoindre", "Clicca per unirti", "Klicken, um beizutreten", "Haz clic para unirte", "Clique para entrar", "Щелкните, чтобы присоединиться", "点击加入", "點擊加入"));
			Rows.Add(new TextMenuRow("STR_battleButtonsTargetGroup", "Target Group", "Cibler le groupe", "Bersaglia gruppo", "Zielgruppe", "Apuntar a grupo", "Mirar no grupo", "Выбрать группу", "以团队为目标", "以團隊為目標"));
			// string.Format(text, 12) gives "12 Splash Damage". The Russian and Spanish columns
			// put the number before a genitive phrase.
			Rows.Add(new TextMenuRow("STR_battleButtonsSplashDamage", "{0} Splash Damage", "{0} dégâts de zone", "{0} Danni ad Area", "{0} Flächenschaden", "{0} de daño de salpicadura", "{0} de dano de esguicho", "{0} урона от всплеска", "{0} 溅射伤害", "{0} 濺射傷害"));
			Rows.Add(new TextMenuRow("STR_battleButtonsTargetFriendly", "Target Friendly", "Cibler l'ami", "Bersaglia alleato", "Ziel freundlich", "Apuntar amistosamente", "Mirar em aliado", "Дружеский выбор", "以友军为目标", "以友軍為目標"));
			// The language-name rows hold each language's own name in its own script in nearly
			// every column, so the language list shows native names whatever language the rest of
			// the text is in.
			Rows.Add(new TextMenuRow("STR_buttonEnglish", "English", "English", "English", "English", "English", "English", "English", "English", "English"));
			Rows.Add(new TextMenuRow("STR_buttonFrench", "Français", "Français", "Français", "Français", "Français", "Français", "Français", "Français", "Français"));
			Rows.Add(new TextMenuRow("STR_buttonItalian", "Italiano", "Italiano", "Italiano", "Italiano", "Italiano", "Italiano", "Italiano", "Italiano", "Italiano"));
			Rows.Add(new TextMenuRow("STR_buttonGerman", "Deutsch", "Deutsch", "Deutsch", "Deutsch", "Deutsch", "Deutsch", "Deutsch", "Deutsche", "Deutsche"));
			Rows.Add(new TextMenuRow("STR_buttonPortugese", "Português (BR)", "Português (BR)", "Português (BR)", "Português (BR)", "Português (BR)", "Português (BR)", "Português (BR)", "Português (BR)", "Português (BR)"));
			// The Simplified Chinese name is written in simplified characters in most columns and
			// in traditional characters in the last column.
			Rows.Add(new TextMenuRow("STR_buttonChinese", "简体中文", "简体中文", "简体中文", "简体中文", "简体中文", "简体中文", "简体中文", "简体中文", "簡體中文"));
			// The Traditional Chinese name is written in traditional characters in most columns
			// and in simplified characters in the Simplified Chinese column.
			Rows.Add(new TextMenuRow("STR_buttonChineseTrad", "繁體中文", "繁體中文", "繁體中文", "繁體中文", "繁體中文", "繁體中文", "繁體中文", "繁体中文", "繁體中文"));
			Rows.Add(new TextMenuRow("STR_buttonRussian", "Русский", "Русский", "Русский", "Русский", "Русский", "Русский", "Русский", "Русский", "Русский"));
			Rows.Add(new TextMenuRow("STR_buttonSpanish", "Español", "Español", "Español", "Español", "Español", "Español", "Español", "Español", "Español"));
			// A heading, with STR_ReturnToMain2 as the question under it.
			Rows.Add(new TextMenuRow("STR_ReturnToMain", "Return to Main Menu", "Retour au menu principal", "Torna al menu principale", "Zurück zum Hauptmenü", "Volver al menú principal", "Retornar ao menu principal", "Вернуться в главное меню", "返回主菜单", "返回主菜單"));
			Rows.Add(new TextMenuRow("STR_ReturnToMain2", "Leave the current game and return to the main menu?", "Quitter la partie et retourner au menu principal ?", "Vuoi abbandonare la partita corrente e tornare al menu principale?", "Möchtest du das aktuelle Spiel verlassen und zum Hauptmenü zurückkehren?", "¿Abandonar la partida actual y volver al menú principal?", "Deixar o jogo atual e voltar ao menu principal?", "Выйти из игры и вернуться в главное меню?", "要离开当前游戏，返回主菜单吗？", "要離開當前遊戲，返回主菜單嗎？"));
			Rows.Add(new TextMenuRow("STR_language", "Language", "Langue", "Lingua", "Sprache", "Idioma", "Idioma", "Язык", "语言", "語言"));
			// Identical text to STR_resumeAdventure, the next row. "\n" splits it into three
			// lines, and the <b>…</b> tags wrap the names of the STR_buttonResumeGame and
			// STR_buttonNewGame labels in every column; those tags show as bold only where the
			// displaying text supports that markup.
			Rows.Add(new TextMenuRow("STR_ResumeOnlineAdventure", "You have an unfinished adventure!\n<b>Resume Game</b> to continue where you left off.\n<b>New Game</b> will overwrite your current game.", "Vous n'avez pas terminé une aventure !\n<b>Reprendre la partie</b> pour la poursuivre là ou vous l'aviez laissée.\n<b>Nouvelle partie</b> écrasera votre partie actuelle.", "Hai un'avventura da finire!\n<b>Riprendi Partita</b> per continuare da dove hai lasciato.\n<b>Nuova Partita</b> sovrascriverà la partita attuale.", "Eins deiner Abenteuer ist noch nicht beendet!\n<b>Spiel fortsetzen</b>, um weiterzumachen, wo du aufgehört hast.\n<b>Neues Spiel</b> wird dein aktuelles Spiel überschreiben.", "¡Tienes una aventura sin terminar!\n<b>Reanudar partida</b> para seguir donde lo dejaste.\n<b>Nueva partida</b> sobrescribirá la partida actual.", "Você tem uma aventura incompleta!\n<b>Retomar jogo</b> continuará de onde você parou.\n<b>Novo jogo</b> substituirá o seu jogo atual.", "Осталось незаконченное приключение!\n<b>Продолжить игру</b>, чтобы продолжить с того места, на котором вы прекратили играть.\n<b>Новая игра</b> перезапишет сохраненную игру.", "你有未完成的冒险！\n<b>继续游戏</b>从上次停止的地方继续。\n<b>新游戏</b>将会覆盖你当前的游戏。", "你有未完成的冒險！\n<b>繼續遊戲</b>從上次停止的地方繼續。\n<b>新遊戲</b>將會覆蓋你當前的遊戲。"));
			// Same nine strings as STR_ResumeOnlineAdventure, including the line breaks and <b>
			// tags.
			Rows.Add(new TextMenuRow("STR_resumeAdventure", "You have an unfinished adventure!\n<b>Resume Game</b> to continue where you left off.\n<b>New Game</b> will overwrite your current game.", "Vous n'avez pas terminé une aventure !\n<b>Reprendre la partie</b> pour la poursuivre là ou vous l'aviez laissée.\n<b>Nouvelle partie</b> écrasera votre partie actuelle.", "Hai un'avventura da finire!\n<b>Riprendi Partita</b> per continuare da dove hai lasciato.\n<b>Nuova Partita</b> sovrascriverà la partita attuale.", "Eins deiner Abenteuer ist noch nicht beendet!\n<b>Spiel fortsetzen</b>, um weiterzumachen, wo du aufgehört hast.\n<b>Neues Spiel</b> wird dein aktuelles Spiel überschreiben.", "¡Tienes una aventura sin terminar!\n<b>Reanudar partida</b> para seguir donde lo dejaste.\n<b>Nueva partida</b> sobrescribirá la partida actual.", "Você tem uma aventura incompleta!\n<b>Retomar jogo</b> continuará de onde você parou.\n<b>Novo jogo</b> substituirá o seu jogo atual.", "Осталось незаконченное приключение!\n<b>Продолжить игру</b>, чтобы продолжить с того места, на котором вы прекратили играть.\n<b>Новая игра</b> перезапишет сохраненную игру.", "你有未完成的冒险！\n<b>继续游戏</b>从上次停止的地方继续。\n<b>新游戏</b>将会覆盖你当前的游戏。", "你有未完成的冒險！\n<b>繼續遊戲</b>從上次停止的地方繼續。\n<b>新遊戲</b>將會覆蓋你當前的遊戲。"));
			Rows.Add(new TextMenuRow("STR_region", "Region", "Région", "Regione", "Region", "Región", "Região", "область", "地区", "地區"));
			// A single word, so a caller would add the day number itself. STR_loadgamePlaytime
			// instead carries the number in its {0} placeholder.
			Rows.Add(new TextMenuRow("STR_day", "Day", "Jour", "Giorno", "Tag", "Día", "Dia", "день", "天", "天"));
			Rows.Add(new TextMenuRow("STR_buttonGive", "Give", "Donner", "Dai", "Geben", "Dar", "Dar", "Передать", "给", "給"));
			Rows.Add(new TextMenuRow("STR_buttonAll", "All", "Tout", "Tutti", "Alle", "Todas", "Todos", "ВСЕ", "所有", "所有"));
			Rows.Add(new TextMenuRow("STR_buttonShare", "Share", "Partager", "Condividi", "Teilen", "Compartir", "Compartilhar", "доля", "分享", "分享"));
			// The five STR_videoPreset rows run from lowest to highest quality: MinSpec, Low, Mid,
			// High, Dream.
			Rows.Add(new TextMenuRow("STR_videoPresetMinSpec", "Very Low", "Très basse", "Minima", "Sehr niedrig", "Muy baja", "Muito baixo", "Очень низкое", "很低", "很低"));
			Rows.Add(new TextMenuRow("STR_videoPresetLow", "Low", "Basse", "Bassa", "Niedrig", "Baja", "Baixo", "Низкое", "低", "低"));
			Rows.Add(new TextMenuRow("STR_videoPresetMid", "Mid", "Moyenne", "Media", "Mittel", "Media", "Médio", "Среднее", "中", "中"));
			Rows.Add(new TextMenuRow("STR_videoPresetHigh", "High", "Élevée", "Alta", "Hoch", "Alta", "Alto", "Высокое", "高", "高"));
			Rows.Add(new TextMenuRow("STR_videoPresetDream", "Dream", "Rêvée", "Sogno", "Traumhaft", "De ensueño", "Onírico", "Чудесное", "超高", "超高"));
			// The action label for sharing gold, while STR_buttonShare holds the bare verb.
			Rows.Add(new TextMenuRow("STR_sharegold", "Share Gold", "Partager l’or", "Condividi Oro", "Gold teilen", "Compartir oro", "Compartilhar ouro", "Поделиться золотом", "分享金币", "分享金幣"));
			// The STR_enemyRace rows name enemy families. Some are adjectives and others plural
			// nouns, and each language follows its own mix.
			Rows.Add(new TextMenuRow("STR_enemyRaceArmored", "Armored", "Armure", "Con armatura", "Gepanzert", "Con armadura", "Blindado", "Бронированный", "装甲", "裝甲"));
			Rows.Add(new TextMenuRow("STR_enemyRaceIce", "Ice", "Glace", "Ghiaccio", "Eis", "Hielo", "Gelo", "Лед", "寒冰", "寒冰"));
			Rows.Add(new TextMenuRow("STR_enemyRaceLightning", "Lightning", "Éclairs", "Fulmine", "Blitz", "Relámpagos", "Raio", "Молния", "雷电", "雷電"));
			Rows.Add(new TextMenuRow("STR_enemyRaceFire", "Fire", "Feu", "Fuoco", "Feuer", "Fuego", "Fogo", "Огонь", "火焰", "火焰"));
			Rows.Add(new TextMenuRow("STR_enemyRaceFlying", "Flying", "Vol", "Volanti", "Fliegend", "Voladores", "Voador", "Летающий", "飞行", "飛行"));
			Rows.Add(new TextMenuRow("STR_enemyRaceBeast", "Beasts", "Bêtes", "Bestie", "Bestien", "Bestias", "Feras", "Звери", "野兽", "野獸"));
			Rows.Add(new TextMenuRow("STR_enemyRaceDark", "Dark", "Sombre", "Oscuri", "Dunkel", "Oscuros", "Trevas", "Тьма", "黑暗", "黑暗"));
			Rows.Add(new TextMenuRow("STR_enemyRaceHumanoid", "Humanoids", "Humanoïdes", "Umanoidi", "Humanoiden", "Humanoides", "Humanoides", "Гуманоиды", "人形", "人形"));
			Rows.Add(new TextMenuRow("STR_enemyRacePlant", "Plants", "Plantes", "Piante", "Pflanzen", "Plantas", "Plantas", "Растения", "植物", "植物"));
			// The plural form of the Scourge noun used in STR_buttonFightScourge and
			// STR_rewardScourge.
			Rows.Add(new TextMenuRow("STR_enemyRaceScourge", "Scourges", "Fléaux", "Flagelli", "Geißeln", "Plagas", "Flagelos", "Скверны", "灾祸", "災禍"));
			Rows.Add(new TextMenuRow("STR_enemyRaceSpirit", "Spirits", "Esprits", "Spiriti", "Geister", "Espíritus", "Espíritos", "Духи", "精灵", "精靈"));
			Rows.Add(new TextMenuRow("STR_enemyRaceUndead", "Undead", "Mort-vivant", "Non-morti", "Untote", "No muertos", "Morto-vivo", "Нежить", "亡灵", "亡靈"));
			Rows.Add(new TextMenuRow("STR_enemyRaceVermin", "Vermin", "Vermine", "Carogne", "Gesindel", "Alimañas", "Praga", "Паразит", "昆虫", "昆蟲"));
			// The STR_reward rows format an amount through {0}. With 2, this row gives "2 Chaos",
			// and most of the stat rows below prefix a plus sign, so "+2 Strength". The Russian
			// column here and in STR_rewardScourge puts the label before a colon and the number.
			Rows.Add(new TextMenuRow("STR_rewardChaos", "{0} Chaos", "{0} chaos", "{0} Caos", "{0} Chaos", "{0} de Caos", "{0} de caos", "Хаос: {0}", "{0} 混沌", "{0} 混沌"));
			Rows.Add(new TextMenuRow("STR_rewardScourge", "{0} Scourge", "{0} fléau", "{0} Flagello", "{0} Geißel", "{0} de Plaga", "{0} de flagelo", "Скверна: {0}", "{0} 灾祸", "{0} 災禍"));
			// string.Format(text, 1) gives "+1 Life". The Russian column ends with a trailing
			// space after the number.
			Rows.Add(new TextMenuRow("STR_rewardLife", "+{0} Life", "+{0} Vie", "+{0} Vita", "+{0} Leben", "+{0} Vida", "+{0} Vidas", "Жизнь: +{0} ", "+{0} 生命点", "+{0} 生命點"));
			Rows.Add(new TextMenuRow("STR_rewardMaxHealth", "+{0} Max Health", "+{0} Santé max", "+{0} Salute massima", "+{0} Max. Gesundheit", "+{0} de salud máx.", "+{0} de vida máx.", "+{0} макс. здоровья", "+{0} 最高生命值", "+{0} 最高生命值"));
			Rows.Add(new TextMenuRow("STR_rewardMaxFocus", "+{0} Max Focus", "+{0} Concentration max", "+{0} Concentrazione massima", "+{0} Max. Fokus", "+{0} de concentración máx.", "+{0} de foco máx.", "+{0} макс. фокуса", "+{0} 最大专注", "+{0} 最大專注"));
			Rows.Add(new TextMenuRow("STR_rewardResistance", "+{0} Resistance", "+{0} Résistance", "+{0} Resistenza", "+{0} Widerstand", "+{0} de resistencia", "+{0} de resistência", "+{0} сопротивления", "+{0} 魔抗", "+{0} 魔抗"));
			Rows.Add(new TextMenuRow("STR_rewardArmor", "+{0} Armor", "+{0} Armure", "+{0} Armatura", "+{0} Rüstung", "+{0} de armadura", "+{0} de armadura", "+{0} брони", "+{0} 护甲", "+{0} 護甲"));
			Rows.Add(new TextMenuRow("STR_rewardEvasion", "+{0} Evasion", "+{0} Esquive", "+{0} Schivata", "+{0} Ausweichen", "+{0} de evasión", "+{0} de esquiva", "+{0} уклонения", "+{0} 闪避", "+{0} 閃避"));
			// A typical stat row: string.Format(text, 2) gives "+2 Strength", and the Russian
			// column puts the noun in the genitive after the number, "+2 силы".
			Rows.Add(new TextMenuRow("STR_rewardStrength", "+{0} Strength", "+{0} Force", "+{0} Forza", "+{0} Stärke", "+{0} de fuerza", "+{0} de força", "+{0} силы", "+{0} 力量", "+{0} 力量"));
			Rows.Add(new TextMenuRow("STR_rewardIntelligence", "+{0} Intelligence", "+{0} Intelligence", "+{0} Intelligenza", "+{0} Intelligenz", "+{0} de inteligencia", "+{0} de inteligência", "+{0} интеллекта", "+{0} 智力", "+{0} 智力"));
			Rows.Add(new TextMenuRow("STR_rewardAwareness", "+{0} Awareness", "+{0} Vigilance", "+{0} Consapevolezza", "+{0} Wahrnehmung", "+{0} de percepción", "+{0} de atenção", "+{0} боеготовности", "+{0} 意识", "+{0} 意識"));
			Rows.Add(new TextMenuRow("STR_rewardTalent", "+{0} Talent", "+{0} Talent", "+{0} Talento", "+{0} Talent", "+{0} de talento", "+{0} de talento", "+{0} таланта", "+{0} 才能", "+{0} 才能"));
			Rows.Add(new TextMenuRow("STR_rewardSpeed", "+{0} Speed", "+{0} Vitesse", "+{0} Velocità", "+{0} Geschwindigkeit", "+{0} de velocidad", "+{0} de velocidade", "+{0} скорости", "+{0} 敏捷", "+{0} 敏捷"));
			Rows.Add(new TextMenuRow("STR_rewardVitality", "+{0} Vitality", "+{0} Vitalité", "+{0} Vitalità", "+{0} Vitalität", "+{0} de vitalidad", "+{0} de vitalidade", "+{0} живучести", "+{0} 韧性", "+{0} 韌性"));
			Rows.Add(new TextMenuRow("STR_rewardLuck", "+{0} Luck", "+{0} Chance", "+{0} Fortuna", "+{0} Glück", "+{0} de suerte", "+{0} de sorte", "+{0} удачи", "+{0} 运气", "+{0} 運氣"));
			// The key calls this button old, but the text is just the word "Adventure".
			Rows.Add(new TextMenuRow("STR_oldAdventureButton", "Adventure", "Aventure", "Avventura", "Abenteuer", "Aventura", "Aventura", "Приключение", "冒险", "冒險"));
			// The French and Portuguese columns use a plural heading for main quests rather than a
			// single objective.
			Rows.Add(new TextMenuRow("STR_exploreObjective", "Main Quest Objective", "Quêtes principales", "Obiettivo principale", "Hauptquest-Ziel", "Objetivo de misión principal", "Missões principais", "Цель задания", "主要任务", "主要任務"));
			Rows.Add(new TextMenuRow("STR_buttonUnequip", "Unequip", "Déséquiper", "Togli equipaggiamento", "Ablegen", "Quitar", "Desequipar", "Убрать", "卸下装备", "卸下裝備"));
			// The ampersand in the English, German and Chinese columns is literal text, while
			// Spanish and Portuguese join the two verbs with "+".
			Rows.Add(new TextMenuRow("STR_buttonBuyEquip", "Buy & Equip", "Acheter et équip.", "Acquista ed equipaggia", "Kaufen & Ausrüsten", "Comprar+equipar", "Comprar+equipar", "Купить и использовать", "购买&装备", "購買&裝備"));
			// STR_otherChoose and STR_otherExplore are grouped by their "other" prefix, not by
			// meaning.
			Rows.Add(new TextMenuRow("STR_otherChoose", "Choose an Adventure", "Choisir une Aventure", "Scegli un'avventura", "Abenteuer wählen", "Elige una aventura", "Escolha uma aventura", "Выберите приключение", "选择一处冒险", "選擇一處冒險"));
			Rows.Add(new TextMenuRow("STR_otherExplore", "Exploration", "Exploration", "Esplorazione", "Erforschung", "Exploración", "Exploração", "Исследование", "探险", "探險"));
			Rows.Add(new TextMenuRow("STR_gameMode", "Game Mode", "Mode de jeu", "Modalità di gioco", "Spielmodus", "Modo de juego", "Modo de jogo", "Режим игры", "游戏模式", "遊戲模式"));
			// The same nine strings appear again in STR_gameDefEasyDungeon,
			// STR_gameDefNormalDungeon and STR_gameDefHardDungeon.
			Rows.Add(new TextMenuRow("STR_experimentalWarning", "Caution! This is a new rule set in early development! It may be unbalanced and incomplete.", "Attention ! Il s'agit d'une nouvelle règle définie pendant les premières phases de développement du jeu ! Celle-ci peut être déséquilibrée et incomplète.", "Attenzione! Questo è un nuovo set di regole nelle prime fasi di sviluppo! Può essere sbilanciato e incompleto.", "Vorsicht! Dies ist ein neues Regel-Set, das sich noch in der Entwicklung befindet! Es kann unausgewogen und unvollständig sein.", "¡Cuidado! ¡Este es un nuevo conjunto de reglas en fase inicial de desarrollo! Puede que esté incompleto y desequilibrado.", "Cuidado! Este conjunto de regras novo está em desenvolvimento! Ele pode estar desequilibrado e incompleto.", "Внимание! На раннем этапе разработки введен новый набор правил! Возможно, они не сбалансированы и не завершены.", "请注意！这个游戏模式还在开发完善过程中，所以可能出现一定的不完善的内容与设定。", "請注意！這個遊戲模式還在開發完善過程中，所以可能出現一定的不完善的內容與設定。"));
			// The bug-report form rows run from here through STR_buttonReportBugs: the e-mail
			// field, title, game definition, description, details, submit button and a note.
			Rows.Add(new TextMenuRow("STR_enterEmail", "Your e-mail address", "Votre adresse e-mail", "Il tuo indirizzo e-mail", "Deine E-Mail-Adresse", "Tu dirección de correo electrónico", "Seu endereço de e-mail", "Адрес вашей электронной почты", "您的邮箱地址", "您的郵箱地址"));
			Rows.Add(new TextMenuRow("STR_email", "E-mail", "E-mail", "E-mail", "E-Mail", "Correo electrónico", "E-mail", "Электронная почта", "邮箱", "郵箱"));
			Rows.Add(new TextMenuRow("STR_bugformTitle", "Bug Submission", "Signalement de bug", "Invio bug", "Bug-Meldung", "Notificar bug", "Relatar erro", "Сообщение об ошибке", "Bug反馈", "Bug反饋"));
			Rows.Add(new TextMenuRow("STR_gameDefinition", "Game Definition", "Définition du jeu", "Definizione del gioco", "Spieldefinition", "Definición del juego", "Definição do jogo", "Техническая проработка игры", "游戏定义", "遊戲定義"));
			Rows.Add(new TextMenuRow("STR_bugDescription", "Description", "Description", "Descrizione", "Beschreibung", "Descripción", "Descrição", "Описание", "描述", "描述"));
			Rows.Add(new TextMenuRow("STR_enterDescription", "Describe the bug, please be as detailed as possible.", "Décrivez le bug en essayant de fournir autant de détails que possible.", "Descrivi il bug nel modo più dettagliato possibile.", "Beschreibe den Bug mit so vielen Details wie möglich.", "Describe el bug lo mejor que puedas.", "Descreva o erro com o máximo de detalhes possível.", "Опишите ошибку как можно подробнее.", "请尽量详细地描述您所遇到的游戏错误。", "請盡量詳細地描述您所遇到的遊戲錯誤。"));
			Rows.Add(new TextMenuRow("STR_details", "Details", "Détails", "Altre informazioni", "Details", "Detalles", "Detalhes", "Подробно", "详细内容", "詳細內容"));
			Rows.Add(new TextMenuRow("STR_buttonSubmit", "Submit", "Envoyer", "Invia", "Abschicken", "Enviar", "Enviar", "Отправить", "提交", "提交"));
			Rows.Add(new TextMenuRow("STR_gameDefNameFTK", "For the King", "Pour le roi", "Per il re", "Für den König", "Por el rey", "Pelo Rei ", "За короля", "为了吾王", "為了吾王"));
			// States what the report carries along with the user's text. The wording is the same
			// in meaning across all nine columns.
			Rows.Add(new TextMenuRow("STR_bugformNote", "NOTE: Your save game file, hardware details, and an in-game screenshot will automatically be sent.", "REMARQUE : Votre fichier de sauvegarde, votre configuration matérielle et une capture d'écran du jeu seront envoyés automatiquement.", "NOTA: verranno inviati automaticamente i dettagli dell'hardware, il file della partita salvata e uno screenshot di gioco.", "HINWEIS: Deine Speicherstand-Datei, Hardware-Details und ein Screenshot vom Spiel werden automatisch mitgeschickt.", "NOTA: Tu archivo de partida guardada, la información de tu hardware y las capturas del juego se enviarán automáticamente.", "AVISO: O jogo enviará automaticamente o arquivo salvo do jogo, os detalhes de hardware e uma captura de tela do jogo.", "ПРИМЕЧАНИЕ. При этом также будут отправлены данные о вашем оборудовании, файл сохранения игры и снимок экрана.", "请注意：将会自动发送您所保存的游戏文件、硬件信息和游戏内的截图。", "請注意：將會自動發送您所保存的遊戲文件、硬件信息和遊戲內的截圖。"));
			Rows.Add(new TextMenuRow("STR_NameError", "Name Error", "Erreur de nom", "Errore Nome", "Namensfehler", "Error de nombre", "Nome do erro", "Привести ошибку", "名称错误", "名稱錯誤"));
			// The Chinese columns hold the same text as STR_bugformTitle and
			// STR_ToolTip_ReportBug.
			Rows.Add(new TextMenuRow("STR_buttonReportBugs", "Report Bugs", "Signaler des bugs", "Segnala Bug", "Bugs melden", "Informar de fallos", "Relatar erros", "Сообщить об ошибке", "Bug反馈", "Bug反饋"));
			Rows.Add(new TextMenuRow("STR_buttonLoadGame", "Load Game", "Charger une partie", "Carica partita", "Spiel laden", "Cargar la partida", "Carregar jogo", "Загрузить игру", "读取游戏", "讀取遊戲"));
			Rows.Add(new TextMenuRow("STR_buttonContinue", "Continue", "Continuer", "Continua", "Fortsetzen", "Continuar", "Continuar", "Продолжить", "继续", "繼續"));
			Rows.Add(new TextMenuRow("STR_buttonCreateGame", "Create Game", "Créer une partie", "Crea partita", "Spiel erstellen", "Crear partida", "Criar jogo", "Создать игру", "创建游戏", "創建遊戲"));
			// Marked optional, unlike STR_enterPassword's "if required". The Chinese columns are
			// the same in both rows.
			Rows.Add(new TextMenuRow("STR_passwordOptional", "Password (optional)", "Mot de passe (optionnel)", "Password (facoltativa)", "Passwort (optional)", "Contraseña (opcional)", "Senha (opcional)", "Пароль (опционально)", "密码（可选）", "密碼（可選）"));
			Rows.Add(new TextMenuRow("STR_adventureType", "Adventure Type", "Type d'aventure", "Tipo di avventura", "Abenteuer-Typ", "Tipo de aventura", "Tipo de aventura", "Тип приключения", "冒险类型", "冒險類型"));
			Rows.Add(new TextMenuRow("STR_buttonDelete", "Delete", "Supprimer", "Elimina", "Löschen", "Eliminar", "Excluir", "Удалить", "删除", "刪除"));
			Rows.Add(new TextMenuRow("STR_deleteSaveGame", "Delete Saved Game", "Supprimer la partie sauvegardée", "Elimina partita salvata", "Gespeichertes Spiel löschen", "Eliminar partida guardada", "Excluir jogo salvo", "Удалить сохраненную игру", "删除已保存的游戏", "刪除已保存的遊戲"));
			// STR_deleteSaveGame is the heading and this row is its question. The Portuguese
			// column shortens it to a bare verb phrase.
			Rows.Add(new TextMenuRow("STR_deleteSaveGame2", "Are you sure you want to delete this saved game?", "Voulez-vous vraiment supprimer cette partie sauvegardée ?", "Vuoi davvero eliminare questa partita salvata?", "Bist du sicher, dass du dieses gespeicherte Spiel löschen willst?", "¿Seguro que quieres eliminar esta partida guardada?", "Excluir este jogo salvo?", "Удалить сохраненную игру?", "你确定要删除这个已保存的游戏吗？", "你確定要刪除這個已保存的遊戲嗎？"));
			// The STR_gameDefName rows name the adventure modes, while the STR_gameDefInfo rows
			// further down describe them.
			Rows.Add(new TextMenuRow("STR_gameDefNameDungeon", "Dungeon Crawl", "Tournée des donjons", "Avanzata nel sotterraneo", "Dungeon-Tour", "Exploración de mazmorra", "Rastreamento de masmorra", "Тайные подземелья", "地牢扫荡", "地牢掃蕩"));
			// The long easy-mode text. STR_gameDefNormalFTK and STR_gameDefHardFTK follow with the
			// other two levels, and STR_DiffEasy holds just its opening phrase.
			Rows.Add(new TextMenuRow("STR_gameDefEasyFTK", "For new or casual players. Still challenging but less punishing overall. The frequency and effects of Chaos are reduced, players begin with extra loot and increased stats, the starting Life Pool is increased and enemy health is decreased.", "Pour joueurs débutants ou occasionnels. Représente un certain défi, mais reste moins pénalisant dans l'ensemble. La fréquence et les effets du chaos sont réduits, les joueurs débutent avec des butins supplémentaires et des attributs augmentés, le total de vie de départ est augmenté et la santé des ennemis est réduite.", "Per giocatori nuovi o casuali. Sempre impegnativo, ma generalmente meno punitivo. La frequenza e gli effetti del Caos sono ridotti, i giocatori iniziano con oggetti extra da saccheggiare e statistiche aumentate, il Totale Vite iniziale è aumentato e la salute dei nemici è diminuita.", "Für neue oder Gelegenheitsspieler. Immer noch herausfordernd, aber insgesamt nicht so hart. Häufigkeit und Effekte des Chaos sind verringert, Spieler beginnen mit zusätzlicher Beute und erhöhten Werten, der anfängliche Lebensvorrat ist erhöht und die gegnerische Gesundheit verringert.", "Para jugadores nuevos u ocasionales. Supone cierta dificultad pero, en general, penaliza menos. La frecuencia y los efectos del Caos se reducen, los jugadores comienzan con botín adicional y valores aumentados, la Reserva de vida inicial aumenta y la salud del enemigo se reduce.", "Para jogadores novos ou casuais. Ainda desafiante, mas não tão intenso de forma geral. A frequência e efeitos do caos são reduzidos, os jogadores começam com espólios adicionais e atributos maiores, o reservatório de vida inicial é maior e a vida dos inimigos é menor.", "Для новых или случайных игроков. Это все еще вызов, но менее сложный. Периодичность и воздействие Хаоса уменьшены, игроки начинают с дополнительными трофеями и повышенной статистикой, начальная жизненная сила игрока повышена, а здоровье врага ухудшено.", "适用于新手或休闲玩家。仍会有所挑战，但是惩罚总体较少。混沌的频率和效果都会降低，玩家在开始时拥有额外的装备和更好的属性值，起始生命池有所提升，而敌人的生命值则有所下降。", "適用於新手或休閒玩家。仍會有所挑戰，但是懲罰總體較少。混沌的頻率和效果都會降低，玩家在開始時擁有額外的裝備和更好的屬性值，起始生命池有所提升，而敵人的生命值則有所下降。"));
			Rows.Add(new TextMenuRow("STR_gameDefNormalFTK", "For those who are familiar with Fahrul and know the keys to survival. Provides a challenge even for returning adventurers.", "Pour ceux qui connaissent bien Fahrul et les clés pour survivre. Représente un certain défi même pour les aventuriers habitués.", "Per chi già conosce Fahrul e sa come cavarsela. Una bella sfida anche per gli avventurieri di ritorno.", "Für diejenigen, die sich mit Fahrul bereits vertraut gemacht haben und wissen, worum es beim Überleben geht. Bietet selbst wiederkehrenden Abenteurern eine Herausforderung.", "Para jugadores familiarizados con Fahrul que ya conocen las claves para sobrevivir. Supone un desafío incluso para los aventureros que vuelven.", "Para aqueles que conhecem Fahrul e os segredos da sobrevivência. Apresenta desafios até para aventureiros experientes.", "Для тех, кто изучил Фарул и знает, как здесь выжить. Представляет собой сложность даже для завсегдатаев игры.", "为熟悉法汝并知道生存诀窍的玩家设计。即使是经验老道的冒险者也将面临挑战。", "為熟悉法汝並知道生存訣竅的玩家設計。即使是經驗老道的冒險者也將面臨挑戰。"));
			// The hard-mode counterpart of STR_gameDefEasyFTK. It lists the changes in the same
			// order: chaos, life pool, enemy health.
			Rows.Add(new TextMenuRow("STR_gameDefHardFTK", "Legends are forged in this mode. Only for those looking for an extreme challenge. The effects of Chaos are increased, the Life Pool begins empty and enemies have more health.", "Les légendes sont forgées dans ce mode. Seulement pour ceux qui cherchent un défi extrême. Les effets du chaos sont augmentés, vous débutez avec un total de vie vide et la santé des ennemis est augmentée.", "La modalità da cui nascono le leggende. Solo per chi cerca una sfida estrema. Gli effetti del Caos sono aumentati, il Totale Vite è inizialmente vuoto e i nemici hanno una salute maggiore.", "In diesem Modus entstehen Legenden. Nur für diejenigen, die nach einer extremen Herausforderung suchen. Effekte des Chaos sind erhöht, der anfängliche Lebensvorrat ist leer und Gegner haben mehr Gesundheit.", "Las leyendas se forjan en este modo. Solo para aquellos que buscan un desafío extremo. Los efectos del Caos aumentan, la Reserva de vida comienza vacía y los enemigos tienen más salud.", "É deste modo que se forjam as lendas. Somente para quem procura um desafio extremo. Os efeitos do caos são maiores, o reservatório de vida começa vazio e os inimigos têm mais vida.", "В этом режиме создаются легенды. Только для тех, кто готов к сложным испытаниям. Воздействие Хаоса увеличено, игрок начинает с пустой жизненной силой, а у врагов больше здоровья.", "为那些喜欢高难度挑战的玩家设计。在这个难度下铸造你的传说。混沌的效果大幅提升，初始生命池为空，同时敌人也拥有更多的基础生命值。", "為那些喜歡高難度挑戰的玩家設計。在這個難度下鑄造你的傳說。混沌的效果大幅提升，初始生命池為空，同時敵人也擁有更多的基礎生命值。"));
			// The three dungeon difficulty rows all repeat STR_experimentalWarning's text rather
			// than describing their own level.
			Rows.Add(new TextMenuRow("STR_gameDefEasyDungeon", "Caution! This is a new rule set in early development! It may be unbalanced and incomplete.", "Attention ! Il s'agit d'une nouvelle règle définie pendant les premières phases de développement du jeu ! Celle-ci peut être déséquilibrée et incomplète.", "Attenzione! Questo è un nuovo set di regole nelle prime fasi di sviluppo! Può essere sbilanciato e incompleto.", "Vorsicht! Dies ist ein neues Regel-Set, das sich noch in der Entwicklung befindet! Es kann unausgewogen und unvollständig sein.", "¡Cuidado! ¡Este es un nuevo conjunto de reglas en fase inicial de desarrollo! Puede que esté incompleto y desequilibrado.", "Cuidado! Este conjunto de regras novo está em desenvolvimento! Ele pode estar desequilibrado e incompleto.", "Внимание! На раннем этапе разработки введен новый набор правил! Возможно, они не сбалансированы и не завершены.", "请注意！这个游戏模式还在开发完善过程中，所以可能出现一定的不完善的内容与设定。", "請注意！這個遊戲模式還在開發完善過程中，所以可能出現一定的不完善的內容與設定。"));
			Rows.Add(new TextMenuRow("STR_gameDefNormalDungeon", "Caution! This is a new rule set in early development! It may be unbalanced and incomplete.", "Attention ! Il s'agit d'une nouvelle règle définie pendant les premières phases de développement du jeu ! Celle-ci peut être déséquilibrée et incomplète.", "Attenzione! Questo è un nuovo set di regole nelle prime fasi di sviluppo! Può essere sbilanciato e incompleto.", "Vorsicht! Dies ist ein neues Regel-Set, das sich noch in der Entwicklung befindet! Es kann unausgewogen und unvollständig sein.", "¡Cuidado! ¡Este es un nuevo conjunto de reglas en fase inicial de desarrollo! Puede que esté incompleto y desequilibrado.", "Cuidado! Este conjunto de regras novo está em desenvolvimento! Ele pode estar desequilibrado e incompleto.", "Внимание! На раннем этапе разработки введен новый набор правил! Возможно, они не сбалансированы и не завершены.", "请注意！这个游戏模式还在开发完善过程中，所以可能出现一定的不完善的内容与设定。", "請注意！這個遊戲模式還在開發完善過程中，所以可能出現一定的不完善的內容與設定。"));
			Rows.Add(new TextMenuRow("STR_gameDefHardDungeon", "Caution! This is a new rule set in early development! It may be unbalanced and incomplete.", "Attention ! Il s'agit d'une nouvelle règle définie pendant les premières phases de développement du jeu ! Celle-ci peut être déséquilibrée et incomplète.", "Attenzione! Questo è un nuovo set di regole nelle prime fasi di sviluppo! Può essere sbilanciato e incompleto.", "Vorsicht! Dies ist ein neues Regel-Set, das sich noch in der Entwicklung befindet! Es kann unausgewogen und unvollständig sein.", "¡Cuidado! ¡Este es un nuevo conjunto de reglas en fase inicial de desarrollo! Puede que esté incompleto y desequilibrado.", "Cuidado! Este conjunto de regras novo está em desenvolvimento! Ele pode estar desequilibrado e incompleto.", "Внимание! На раннем этапе разработки введен новый набор правил! Возможно, они не сбалансированы и не завершены.", "请注意！这个游戏模式还在开发完善过程中，所以可能出现一定的不完善的内容与设定。", "請注意！這個遊戲模式還在開發完善過程中，所以可能出現一定的不完善的內容與設定。"));
			Rows.Add(new TextMenuRow("STR_gameDefInfoFTK", "Battle against Chaos in a story driven adventure as you attempt to solve the King's murder and restore order to the land.", "Battez-vous contre le chaos dans une aventure dotée d'une véritable intrigue, alors que vous essayez d'élucider le meurtre du Roi et de rétablir l'ordre sur ces terres.", "Combatti contro il Caos in un’avvincente storia ricca di avventura mentre tenti di indagare sull'omicidio del re e di ripristinare l'ordine sulle terre.", "Kämpfe in einem Story-basierten Abenteuer gegen das Chaos, während du versuchst, das Geheimnis um den Tod des Königs zu lüften und die Ordnung des Landes wiederherzustellen.", "Lucha contra el Caos en un juego de aventuras con historia mientras intentas resolver el asesinato del rey y restaurar el orden en la tierra.", "Batalhe contra o caos em uma aventura guiada pela narrativa enquanto você tenta solucionar o assassinato do Rei e restaurar a ordem da nação.", "Сразитесь с Хаосом в приключенческой игре на основе истории, пытаясь разгадать тайну убийства Короля и восстановить порядок в стране.", "在剧情驱动的冒险中与混沌战斗，尝试解开国王谋杀之谜团，并恢复王国的秩序。", "在劇情驅動的冒險中與混沌戰鬥，嘗試解開國王謀殺之謎團，並恢復王國的秩序。"));
			// The numeral 5 sits in the text itself in every column and is not a placeholder.
			Rows.Add(new TextMenuRow("STR_gameDefInfoDungeon", "Explore the lands of Fahrul in a free-form adventure to locate and destroy the Chaos generators deep within the 5 deadly dungeons.", "Explorez les terres de Fahrul lors d'une aventure libre afin de localiser et de détruire les générateurs de chaos profondément cachés au sein des 5 donjons mortels.", "Esplora le terre di Fahrul in un’avventura libera per individuare e distruggere i generatori di Caos nelle profondità dei 5 sotterranei mortali.", "Erkunde in einem freien Abenteuer die Länder von Fahrul und finde und zerstöre die Chaosgeneratoren, die tief in den 5 Dungeons versteckt liegen.", "Explora las tierras de Fahrul en una aventura abierta para localizar y destruir los Generadores de Caos que se encuentran en el interior de las 5 mazmorras mortales.", "Explore as regiões de Fahrul em uma aventura livre para localizar e destruir os geradores do caos nas profundezas de 5 masmorras fatais.", "Исследуйте страну Фарул в приключенческой игре с произвольным выбором, пытаясь определить местоположение и уничтожить генераторы Хаоса, размещенные глубоко в пяти жутких подземельях.", "在法汝的土地上进行一场自由冒险，在 5 处危险重重的地牢中寻找混沌发生器并摧毁它们。", "在法汝的土地上進行一場自由冒險，在 5 處危險重重的地牢中尋找混沌發生器並摧毀它們。"));
			// Completes the four pan directions begun by STR_controlPanLeft and
			// STR_controlPanRight.
			Rows.Add(new TextMenuRow("STR_controlPanUp", "Pan Camera Up", "Déplacer la caméra vers le haut", "Sposta visuale in alto", "Kamera nach oben schwenken", "Mover cámara hacia arriba", "Panorâmica para cima", "Панорамирование вверх", "向上平移镜头", "向上平移鏡頭"));
			Rows.Add(new TextMenuRow("STR_controlPanDown", "Pan Camera Down", "Déplacer la caméra vers le bas", "Sposta visuale in basso", "Kamera nach unten schwenken", "Mover cámara hacia abajo", "Panorâmica para baixo", "Панорамирование вниз", "向下平移镜头", "向下平移鏡頭"));
			// Ping Map is the action also named after "Click:" in STR_controllerRStick.
			Rows.Add(new TextMenuRow("STR_pingMap", "Ping Map", "Marquer la carte", "Segnale Mappa", "Karte markieren", "Mapa de puntos", "Marcar no mapa", "Ping-карта", "标记地图", "標記地圖"));
			Rows.Add(new TextMenuRow("STR_weaponInfo", "Toggle Weapon Info", "Afficher/Masquer les informations de l'arme", "Mostra/Nascondi Info arma", "Waffen-Infos anpassen", "Mostrar/ocultar información del arma", "Exibir informações da arma", "Переключить сведения об оружии", "切换武器信息", "切換武器信息"));
			// The longest message in the bug-report group. It is addressed to the other players
			// after one party member sends a report.
			Rows.Add(new TextMenuRow("STR_automatedBugDescription", "One of your party members has submitted a bug report. If you have not already done so, please also submit one so we get all available data. Thank you.", "Un des membres de votre groupe a transmis un rapport de bug. Si vous ne l'avez pas déjà fait, veuillez également transmettre un rapport afin que nous disposions de toutes les informations disponibles. Merci.", "Un membro del tuo gruppo ha segnalato un bug. Se non lo hai ancora fatto, ti preghiamo di segnalarlo anche tu, in modo da avere più informazioni possibili. Grazie.", "Ein Gruppenmitglied hat einen Bug gemeldet. Falls du das noch nicht getan hast, sende uns auch Meldung, damit wir alle verfügbaren Daten erhalten. Vielen Dank.", "Uno de los miembros de tu grupo ha enviado un informe de errores. Si no lo has hecho ya, envía uno tú también para que dispongamos de todos los datos disponibles. Gracias.", "Um dos membros do seu grupo enviou um relatório de erro. Se você ainda não fez isso, envie um também para que possamos obter todos os dados disponíveis. Obrigado.", "Один из участников вашей группы отправил отчет об ошибках. Просим вас также отправить отчет, если вы этого еще не сделали, чтобы наши сведения были как можно более полными. Благодарим вас!", "您的队友提交了一份BUG反馈，在此也请您填写一份反馈，以便让我们获得更为全面的数据予以解决问题！感谢您的配合。", "您的隊友提交了一份BUG反饋，在此也請您填寫一份反饋，以便讓我們獲得更為全面的數據予以解決問題！感謝您的配合。"));
			// The STR_button rows from Search to Prevent are single action verbs for event
			// choices, added here rather than in the earlier alphabetical button run.
			Rows.Add(new TextMenuRow("STR_buttonSearch", "Search", "Chercher", "Cerca", "Suchen", "Buscar", "Procurar", "Поиск", "搜索", "搜索"));
			Rows.Add(new TextMenuRow("STR_buttonDig", "Dig", "Creuser", "Scava", "Graben", "Excavar", "Cavar", "Копать", "挖掘", "挖掘"));
			Rows.Add(new TextMenuRow("STR_buttonClimb", "Climb", "Grimper", "Scala", "Klettern", "Escalar", "Escalar", "Залезть", "攀爬", "攀爬"));
			Rows.Add(new TextMenuRow("STR_buttonDive", "Dive", "Plonger", "Immergiti", "Tauchen", "Lanzarse", "Mergulhar", "Нырнуть", "潜水", "潛水"));
			Rows.Add(new TextMenuRow("STR_buttonAvoid", "Avoid", "Éviter", "Evita", "Vermeiden", "Evitar", "Evitar", "Скрываться", "回避", "迴避"));
			Rows.Add(new TextMenuRow("STR_buttonEscape", "Escape", "S'échapper", "Scappa", "Fliehen", "Escapar", "Escapar", "Убежать", "逃跑", "逃跑"));
			Rows.Add(new TextMenuRow("STR_buttonInvestigate", "Investigate", "Enquêter", "Indaga", "Untersuchen", "Investigar", "Investigar", "Исследовать", "调查", "調查"));
			// The Spanish and Portuguese columns use the reflexive form, "Prevenir-se".
			Rows.Add(new TextMenuRow("STR_buttonPrevent", "Prevent", "Empêcher", "Previeni", "Verhindern", "Prevenir-se", "Prevenir-se", "Предотвратить", "阻止", "阻止"));
			Rows.Add(new TextMenuRow("STR_rewardLore", "+{0} Lore", "+{0} point de savoir", "+{0} Folklore", "+{0} Wissen", "+{0} de Saber", "+{0} História", "+{0} к истории", " +{0} 学识", "\u00A0+{0} 學識"));
			Rows.Add(new TextMenuRow("STR_RevivePlayer", "Revive Player", "Ressusciter le joueur", "Rianima giocatore", "Spieler wiederbeleben", "Resucitar jugador", "Reviver Jogador", "Оживить игрока", "复活玩家", "復活玩家"));
			Rows.Add(new TextMenuRow("STR_discord01", "Looking for Party Members?", "Vous recherchez des membres pour un groupe ?", "Cerchi membri per il gruppo?", "Auf der Suche nach Gruppenmitgliedern?", "¿Buscas miembros para el grupo?", "Procurando por Membros para o Grupo?", "Ищете игроков в группу?", "在寻找队友吗？", "在尋找隊友嗎？"));
			Rows.Add(new TextMenuRow("STR_discord02", "Try our Discord Channel", "Essayez notre canal Discord", "Prova il nostro canale Discord", "Probiere unseren Discord-Kanal aus", "Prueba en nuestro canal de Discord.", "Experimente nosso Canal Discord", "Попробуйте наш канал в Discord", "来我们的Discord官方频道看看", "來我們的Discord官方頻道看看"));
			Rows.Add(new TextMenuRow("STR_discordDetailText", "Find, chat, and invite other players on the official For The King Discord channel.", "Trouvez, invitez et discutez avec d'autres joueurs sur le canal Discord officiel de For The King.", "Trova, chatta e invita altri giocatori sul canale Discord ufficiale di For The King.", "Suche im For The King-Discord-Kanal nach anderen Spielern, lade sie ein und chatte mit ihnen.", "Puedes encontrar, invitar y chatear con otros jugadores en el canal oficial de For The King de Discord.", "Procure, converse e convide outros jogadores no canal oficial Discord de For The King.", "Находите других игроков, приглашайте и общайтесь с ними на официальном канале For The King в Discord.", "在For The King 的Discord频道上寻找其他志同道合的伙伴们。", "在For The King 的Discord頻道上尋找其他志同道合的伙伴們。"));
			Rows.Add(new TextMenuRow("STR_discordTitle", "Party Up on Discord", "Trouver des joueurs sur Discord", "Unisciti ad altri giocatori su Discord", "Tut euch über Discord zusammen", "Forma tu grupo en Discord.", "Forme um Grupo no Discord", "Обзаведитесь группой на Discord", "在Discord中寻找队友", "在Discord中尋找隊友"));
			Rows.Add(new TextMenuRow("STR_pressToBegin", "Begin Adventure", "Commencer l'aventure", "Inizia avventura", "Abenteuer beginnen", "Comenzar aventura", "Começar aventura", "Начать приключение", "开始冒险", "開始冒險"));
			// Identical text to STR_oneCharacterWarning.
			Rows.Add(new TextMenuRow("STR_1PWarning", "Single character adventures are extremely challenging and only recommended for experienced players.", "Les aventures à personnage unique sont extrêmement difficiles et sont recommandées pour les joueurs expérimentés.", "Le avventure a giocatore singolo richiedono molto impegno e sono consigliate solo ai giocatori esperti.", "Abenteuer mit einem Charakter sind sehr anspruchsvoll und nur für erfahrene Spieler empfohlen.", "Las aventuras en solitario son extremadamente complicadas y solo se recomiendan a jugadores con experiencia.", "Aventuras com um único personagem são extremamente desafiantes e recomendadas apenas para jogadores experientes.", "Неопытным игрокам не рекомендуется путешествовать в одиночку, потому что это очень сложно.", "单角色的冒险极具挑战性，仅推荐经验丰富的玩家游玩。", "單角色的冒險極具挑戰性，僅推薦經驗豐富的玩家遊玩。"));
			Rows.Add(new TextMenuRow("STR_buttonPress", "Press", "Appuyer", "Premi", "Drücken", "Pulsa", "Pressione", "Нажмите", "按下", "按下"));
			// The plural noun form, while STR_battleButtonsSplashDamage carries an amount.
			Rows.Add(new TextMenuRow("STR_battleButtonsSplashTargets", "Splash Targets", "Cibles d'éclaboussure", "Bersagli ad Area", "Flächenziele", "Objetivos salpicados", "Alvos de esguicho", "Цели всплеска", "飞溅目标", "飛濺目標"));
			// Names a third adventure mode, alongside the STR_gameDefName rows above, and
			// STR_gameDefInfoFrost describes it.
			Rows.Add(new TextMenuRow("STR_gameDefNameFrost", "Frost Adventure", "Aventure givrée", "Avventura nel gelo", "Frostabenteuer", "Aventura helada", "Aventura gelada", "Ледяное приключение", "冰霜冒险", "冰霜冒險"));
			Rows.Add(new TextMenuRow("STR_Click_return_main", "Click to return to Main Menu", "Cliquer pour retourner au menu principal", "Fai clic per tornare al menu principale", "Klicken, um zum Hauptmenü zurückzukehren", "Haz clic para volver al Menú principal", "Clique para retornar ao menu principal", "Щелкните, чтобы вернуться в главное меню", "点击返回主菜单", "點擊返回主菜單"));
			// The customization labels run from Customize through the helmet, skin and backpack
			// style names below.
			Rows.Add(new TextMenuRow("STR_buttonCustomize", "Customize", "Personnaliser", "Personalizza", "Anpassen", "Personalizar", "Personalizar", "Настроить", "自定义", "自定義"));
			// Alternate Skin is the option label, while the STR_Skin rows hold the individual
			// choices.
			Rows.Add(new TextMenuRow("STR_buttonCustomSkin", "Alternate Skin", "Autre apparence", "Skin alternativa", "Alternativer Skin", "Apariencia alternativa", "Aparência alternativa", "Другая кожа", "更换皮肤", "更換皮膚"));
			Rows.Add(new TextMenuRow("STR_buttonRescue", "Rescue", "Sauver", "Soccorri", "Retten", "Rescatar", "Resgatar", "Спасти", "救援", "救援"));
			Rows.Add(new TextMenuRow("STR_Credits", "Credits", "Crédits", "Riconoscimenti", "Mitwirkende", "Créditos", "Créditos", "Титры", "制作人名单", "製作團隊"));
			Rows.Add(new TextMenuRow("STR_helmetMoose", "Moose", "Élan", "Alce", "Elch", "Alce", "Alce", "Лось", "驼鹿", "駝鹿"));
			Rows.Add(new TextMenuRow("STR_helmetWinter", "Winter", "Hiver", "Inverno", "Winter", "Invierno", "Inverno", "Зима", "冬天", "冬天"));
			Rows.Add(new TextMenuRow("STR_SkinUndead", "Undead", "Mort-vivant", "Non-morti", "Untot", "No muerto", "Morto-vivo", "Нежить", "不死族", "不死族"));
			Rows.Add(new TextMenuRow("STR_SkinMale", "Male", "Homme", "Maschio", "Männlich", "Hombre", "Masculino", "Мужчина", "男", "男"));
			Rows.Add(new TextMenuRow("STR_SkinFemale", "Female", "Femme", "Femmina", "Weiblich", "Mujer", "Feminino", "Женщина", "女", "女"));
			Rows.Add(new TextMenuRow("STR_backpackMerchant", "Merchant", "Marchand", "Mercante", "Händler", "Comerciante", "Comerciante", "Купец", "商人", "商人"));
			Rows.Add(new TextMenuRow("STR_backpackBarrel", "Cask", "Fût", "Botte", "Fass", "Tonel", "Barril", "Чан", "桶", "桶"));
			// Holds the same nine strings as STR_helmetKS. Most columns keep a single English
			// word, and the Simplified Chinese column appends a Chinese suffix.
			Rows.Add(new TextMenuRow("STR_backpackKS", "Kickstarter", "Kickstarter", "Kickstarter", "Kickstarter", "Kickstarter", "Kickstarter", "Стартер", "Kickstarter众筹", "Kickstarter"));
			Rows.Add(new TextMenuRow("STR_backpackQuiver", "Quiver", "Carquois", "Faretra", "Köcher", "Carcaj", "Aljava", "Колчан", "箭袋", "箭袋"));
			Rows.Add(new TextMenuRow("STR_backpackBasket", "Basket", "Panier", "Cesto", "Korb", "Cesta", "Cesta", "Корзина", "篮子", "籃子"));
			Rows.Add(new TextMenuRow("STR_helmetPail", "Pail", "Seau", "Secchio", "Eimer", "Cubo", "Balde", "Кипа", "小桶", "小桶"));
			Rows.Add(new TextMenuRow("STR_backpackWarrior", "Warrior", "Guerrier", "Guerriero", "Krieger", "Guerrero", "Guerreiro", "Воин", "战士", "戰士"));
			Rows.Add(new TextMenuRow("STR_SkinCat", "Forest Mystic", "Mystique sylvain", "Mistico della foresta", "Waldmystiker", "Místico del bosque", "Místico da floresta", "Лесной мистик", "森林神秘主义者", "森林神秘主義者"));
			// The STR_Key rows name modifier keys. STR_KeyCmd and STR_KeyRCmd name the command
			// key, and the R-prefixed rows are the right-hand variants.
			Rows.Add(new TextMenuRow("STR_KeyShift", "Shift", "Maj", "Maiusc", "Umschalttaste", "Mayúscula", "Shift", "Shift", "Shift", "Shift"));
			Rows.Add(new TextMenuRow("STR_KeyCtrl", "Ctrl", "Ctrl", "Ctrl", "Strg", "Ctrl", "Ctrl", "Ctrl", "Ctrl", "Ctrl"));
			Rows.Add(new TextMenuRow("STR_KeyAlt", "Alt", "Alt", "Alt", "Alt", "Alt", "Alt", "Alt", "Alt", "Alt"));
			Rows.Add(new TextMenuRow("STR_KeyCmd", "Cmd", "Cmd", "Cmd", "Cmd", "Cmd", "Cmd", "Cmd", "Cmd", "Cmd"));
			Rows.Add(new TextMenuRow("STR_KeyRShift", "RShift", "Maj droite", "Maiusc dx", "Rechte Umschalttaste", "Mayúscula derecha", "Shift direito", "Пр. Shift", "RShift", "RShift"));
			Rows.Add(new TextMenuRow("STR_KeyRCtrl", "RCtrl", "Ctrl droit", "Ctrl dx", "Rechte Strg", "Ctrl derecho", "Ctrl direito", "Пр. Ctrl", "RCtrl", "RCtrl"));
			// The German column uses "Alt Gr", the usual name of the right Alt key on German
			// keyboards, rather than a literal "right Alt".
			Rows.Add(new TextMenuRow("STR_KeyRAlt", "RAlt", "Alt droit", "Alt dx", "Alt Gr", "Alt derecho", "Alt direito", "Пр. Alt", "RAlt", "RAlt"));
			Rows.Add(new TextMenuRow("STR_KeyRCmd", "RCmd", "Cmd droite", "Cmd dx", "Rechte Cmd", "Cmd derecho", "Cmd direito", "Пр. Cmd", "RCmd", "RCmd"));
			// The English and Chinese columns use the abbreviation MMB, while French, Italian,
			// German and Spanish spell out the middle mouse button.
			Rows.Add(new TextMenuRow("STR_middleClick", "MMB", "Bouton central de la souris", "Tasto centrale mouse", "Mittlere Maustaste", "Botón central", "BMM", "СКМ", "MMB", "MMB"));
			// A warning for a Lore reset. STR_resetTutorialWarning is the tutorial counterpart.
			Rows.Add(new TextMenuRow("STR_resetWarning", "Warning: All your Lore will be lost!", "Avertissement : tout votre savoir sera perdu !", "Attenzione: perderai tutto il tuo Folklore!", "Warnung: Dein gesamtes Wissen geht verloren!", "Aviso: ¡Todo tu Saber se perderá!", "Aviso: você perderá sua História!", "Внимание! Все лоры будут утеряны!", "警告：你的传奇将会丢失！", "警告：你的傳奇將會丟失！"));
			Rows.Add(new TextMenuRow("STR_resetTutorialWarning", "Warning: Tutorial progress will be reset!", "Avertissement : la progression du tutoriel sera réinitialisée !", "Attenzione: i progressi del tutorial saranno azzerati!", "Warnung: Fortschritt des Tutorials wird zurückgesetzt!", "Aviso: ¡Se reiniciará el progreso del tutorial!", "Aviso: você perderá o progresso no tutorial!", "Внимание! Прогресс режима обучения будет сброшен!", "警告：教学进程将会重置！", "警告：教學進程將會重置！"));
			// A settings-toggle label in the same style as the other STR_game option rows.
			Rows.Add(new TextMenuRow("STR_gameIgnoreControllers", "Ignore Controller Input", "Ignorer la saisie de la manette", "Ignora input del controller", "Controllereingaben ignorieren", "Ignorar mandos", "Ignorar entrada de controles", "Игнорировать вход контроллера", "忽略控制器输入", "忽略控制器輸入"));
			// The STR_RemoteMenu rows describe what a player is currently doing, phrased as a
			// status such as "Shopping" or "Typing in Chat" rather than as a command.
			Rows.Add(new TextMenuRow("STR_RemoteMenu_Town", "In Town", "En ville", "In città", "In der Stadt", "En el pueblo", "Na cidade", "В городе", "在城镇中", "在城鎮中"));
			Rows.Add(new TextMenuRow("STR_RemoteMenu_Shop", "Shopping", "Faire les magasins", "Fa' shopping", "Kauft ein", "Compras", "Comprando", "Шопинг", "购物", "購物"));
			Rows.Add(new TextMenuRow("STR_RemoteMenu_Service", "Browsing Town Services", "Consulter les services de la ville", "Esplora i servizi della città", "Sieht sich Stadtdienste an", "Explorando servicios del pueblo", "Procurando serviços na cidade", "Поиск услуг города", "浏览城镇服务", "瀏覽城鎮服務"));
			Rows.Add(new TextMenuRow("STR_RemoteMenu_GetQuest", "Browsing Town Quests", "Consulter les quêtes de la ville", "Esplora le missioni della città", "Sieht sich Stadtquests an", "Explorando misiones del pueblo", "Procurando missões na cidade", "Поиск заданий города", "浏览城镇任务", "瀏覽城鎮任務"));
			Rows.Add(new TextMenuRow("STR_RemoteMenu_Combat", "Deciding Next Move", "Prendre des décisions", "Riflette sulla prossima mossa", "Überlegt den nächsten Zug", "Decidiendo el siguiente movimiento", "Decidindo o próximo passo", "Размышления над следующим ходом", "决定下一步行动", "決定下一步行動"));
			Rows.Add(new TextMenuRow("STR_RemoteMenu_Chat", "Typing in Chat", "Écrire sur le chat", "Scrive nella chat", "Tippt im Chat", "Escribiendo en chat", "Digitando no bate-papo", "Разговор в чате", "输入聊天内容", "輸入聊天內容"));
			Rows.Add(new TextMenuRow("STR_RemoteMenu_OptionMenu", "In the Options Menu", "Dans le menu des options", "Nel Menu opzioni", "Im Optionsmenü", "En el menú de opciones", "No menu de opções", "В меню настроек", "在选项菜单", "在選項菜單"));
			Rows.Add(new TextMenuRow("STR_ToolTipModeTitle", "Tooltip Mode", "Mode astuce", "Modalità Suggerimento", "Kurzinfo-Modus", "Modo ayuda", "Modo de dica de ferramenta", "Режим подсказок", "提示模式", "提示模式"));
			// The exit key "B" is written into the text of every column rather than supplied
			// through a placeholder.
			Rows.Add(new TextMenuRow("STR_ToolTipModeBody", "Hover over interface items to see their tooltips. Press B to exit", "Survolez les objets de l'interface pour afficher les astuces. Appuyer sur B pour sortir", "Passa il cursore sugli oggetti dell'interfaccia per vedere i relativi suggerimenti. Premi B per uscire", "Bewege die Maus über die Elemente der Benutzeroberfläche, um ihre Kurzinfos anzuzeigen. Zum Verlassen, B drücken", "Pon el cursor sobre objetos de la interfaz para ver su información. Pulsa B para salir", "Passe o cursor sobre os itens de interfase para ver as dicas de ferramenta. Aperte B para sair", "Наведите курсор на предметы интерфейса, чтобы увидеть подсказки. Нажмите клавишу B, чтобы выйти", "悬停在物品上方，查看提示。按B退出。", "懸停在物品上方，查看提示。按B退出。"));
			// STR_dungeonForward and STR_dungeonBack are the dungeon skip-forward and fall-back
			// labels.
			Rows.Add(new TextMenuRow("STR_dungeonForward", "Skip Forward", "Passer", "Salta", "Vorwärts", "Saltar", "Pular para frente", "Прыгнуть вперед", "跳过", "跳過"));
			Rows.Add(new TextMenuRow("STR_dungeonBack", "Fall Back", "Se retirer", "Torna indietro", "Zurück", "Retroceder", "Pular para trás", "Отступить", "退回", "退回"));
			// The key names a controller button, but the text is the action it performs: End Turn.
			// The Italian column differs from STR_buttonEndTurn's wording.
			Rows.Add(new TextMenuRow("STR_controllerSelect", "End Turn", "Fin du tour", "Finisci il turno", "Zug beenden", "Finalizar turno", "Finalizar turno", "Завершить ход", "结束回合", "結束回合"));
			// The key names the controller's start button, but the text is the action, Options.
			Rows.Add(new TextMenuRow("STR_controllerStart", "Options", "Options", "Opzioni", "Optionen", "Opciones", "Opções", "Настройки", "选项", "選項"));
			Rows.Add(new TextMenuRow("STR_controllerX", "Focus", "Concentration", "Concentrazione", "Fokus", "Concentración", "Foco", "Фокус", "专注", "專注"));
			Rows.Add(new TextMenuRow("STR_buttonResetTutorial", "Reset Tutorials", "Réinitialiser les didacticiels", "Ripristina tutorial", "Tutorials zurücksetzen", "Restablecer tutoriales", "Redefinir tutoriais", "Сбросить обучение", "重置教程", "重置教程"));
			Rows.Add(new TextMenuRow("STR_waitRemotePlayer", "Waiting for Remote Player", "En attente du joueur à distance", "In attesa del giocatore remoto", "Warten auf Remote-Spieler", "Esperando a jugador remoto", "Aguardando o jogador remoto", "Ожидание удаленного игрока", "等待远程控制玩家", "等待遠程控制玩家"));
			Rows.Add(new TextMenuRow("STR_overview", "Overview", "Vue d'ensemble", "Panoramica", "Übersicht", "Vista general", "Visão geral", "Обзор", "概览", "概覽"));
			Rows.Add(new TextMenuRow("STR_adventureOptions", "Adventure Options", "Options de l'aventure", "Opzioni avventura", "Abenteueroptionen", "Opciones de la aventura", "Opções de aventura", "Настройки приключения", "冒险选项", "冒險選項"));
			// The controller-button rows from here through STR_controllerTriggers describe what
			// each button does, and several use "\n" to split into lines.
			Rows.Add(new TextMenuRow("STR_controllerY", "Access Belt/Inventory", "Accéder à la ceinture/à l'inventaire", "Accedi a cintura/inventario", "Gürtel-/Inventarzugriff", "Acceder al cinturón/inventario", "Acessar Cinto/Inventário", "Доступ к поясу/инвентарю", "打开腰带/背包", "打開腰帶/背包"));
			Rows.Add(new TextMenuRow("STR_controllerB", "Back/Exit", "Retour/Quitter", "Indietro/Esci", "Zurück/Beenden", "Atrás/Salir", "Voltar/Sair", "Назад/Выход", "后退/退出", "後退/退出"));
			Rows.Add(new TextMenuRow("STR_controllerA", "Select/Confirm", "Sélectionner/Confirmer", "Seleziona/Conferma", "Auswählen/Bestätigen", "Seleccionar/Confirmar", "Selecionar/Confirmar", "Выбрать/Подтвердить", "选择/确认", "選擇/確認"));
			// "\n" separates the stick's movement function from its click function in every
			// column. The German, Spanish, Portuguese and Russian columns start the second line
			// with a space after the break.
			Rows.Add(new TextMenuRow("STR_controllerRStick", "Camera Control (overworld)\nClick: Ping Map", "Contrôle de la caméra (carte du monde)\nClic : marquer la carte", "Controllo visuale (superficie)\nClic: segnale mappa", "Kamerasteuerung (Oberwelt)\n Klicken: Karte markieren", "Control de la cámara (supramundo)\n Haz clic en: mapa de puntos", "Controle da câmera (mundo à superfície)\n Clique: Marcar no mapa", "Управление камерой (мир)\n Щелчок: Ping-карта", "镜头控制（世界地图）\n点击：标记地图", "鏡頭控制（世界地圖）\n點擊：標記地圖"));
			// The French column has two "\n" breaks and the Portuguese three, so the label takes
			// more lines in those languages than in the others.
			Rows.Add(new TextMenuRow("STR_controllerLStick", "Select Hex (overworld)\nClick: Tooltip Mode", "Sélectionner une case\n(carte du monde)\nClic : mode curseur", "Seleziona esagono (superficie)\nClic: modalità Suggerimento", "Sechseck auswählen (Oberwelt)\nKlicken: Kurzinfo-Modus", "Seleccionar hexágono (supramundo)\n Haz clic en: modo información", "Selecionar hexágono\n(mundo à superfície)\nClique: Modo de dica de\nferramenta", "Выбрать шестиугольник (мир)\n Щелчок: Режим подсказок", "选择地块（世界地图）\n点击：提示模式", "選擇地塊（世界地圖）\n點擊：提示模式"));
			// The slash before "\n" keeps the two functions visibly joined across the line break
			// in every column.
			Rows.Add(new TextMenuRow("STR_controllerDPad", "Navigate Menus /\nSelect Belt Item", "Parcourir les menus /\nSélectionner un objet de la ceinture", "Naviga menu/\nSeleziona oggetto cintura", "Menüs navigieren/\nGürtelgegenstand auswählen", "Navegar por los menús/\nSeleccionar objeto del cinturón", "Menus de Navegação/\nSelecionar item do Cinto", "Навигация по меню/\nВыбрать предмет на поясе", "导航菜单/\n选择腰带物品", "導航菜單/\n選擇腰帶物品"));
			Rows.Add(new TextMenuRow("STR_controllerBumpers", "Cycle Target (combat)", "Changer de cible (combat)", "Cambia bersaglio (combattimento)", "Ziele durchlaufen (Kampf)", "Cambiar de objetivo (combate)", "Alternar alvo (combate)", "Круговая цель (битва)", "循环目标（战斗）", "循環目標（戰鬥）"));
			// The English names the zoom without a direction, while the Chinese columns say "pull
			// the camera away".
			Rows.Add(new TextMenuRow("STR_controllerTriggers", "Zoom Camera (overworld)", "Zoomer (carte du monde)", "Avvicina visuale (superficie)", "Kamerazoom (Oberwelt)", "Alejar o acercar cámara (supramundo)", "Aproximar câmera (mundo à superfície)", "Приблизить камеру (мир)", "拉远镜头（世界地图）", "拉遠鏡頭（世界地圖）"));
			// STR_DiffEasy, STR_DiffMedium and STR_DiffHard are one-line summaries; the
			// STR_gameDef rows hold the longer difficulty texts.
			Rows.Add(new TextMenuRow("STR_DiffEasy", "For new or casual players.", "Pour joueurs débutants ou occasionnels.", "Per giocatori nuovi o casuali.", "Für neue oder Gelegenheitsspieler.", "Para jugadores nuevos u ocasionales.", "Para jogadores novos ou casuais.", "Для новых или случайных игроков.", "适用于新手或休闲玩家。", "適用於新手或休閒玩家。"));
			Rows.Add(new TextMenuRow("STR_DiffMedium", "For experienced adventurers of Fahrul.", "Pour les aventuriers de Fahrul chevronnés.", "Per avventurieri esperti di Fahrul.", "Für Fahruls erfahrene Abenteurer.", "Para aventureros de Fahrul experimentados.", "Para aventureiros experientes de Fahrul.", "Для опытных искателей приключений в Фаруле.", "适用于有经验的法汝冒险家。", "適用於有經驗的法汝冒險家。"));
			Rows.Add(new TextMenuRow("STR_DiffHard", "For those seeking extreme challenge.", "Pour les joueurs en quête d'un défi extrême.", "Per chi è alla ricerca di sfide estreme.", "Für alle, die eine extreme Herausforderung suchen.", "Para aquellos que buscan un desafío extremo.", "Para aqueles que estão procurando um desafio extremo.", "Для тех, кому нужны экстремальные испытания.", "适用于追求极致挑战的玩家。", "適用於追求極致挑戰的玩家。"));
			// None is the generic empty choice, shown for example where no helmet or backpack
			// style is picked.
			Rows.Add(new TextMenuRow("STR_none", "None", "Aucun", "Niente", "Keiner", "Ninguno", "Nada", "Нет", "无", "無"));
			Rows.Add(new TextMenuRow("STR_helmetPirate", "Pirate", "Pirate", "Pirata", "Pirat", "Pirata", "Pirata", "Пират", "海盗", "海盜"));
			Rows.Add(new TextMenuRow("STR_helmetFisherman", "Fisher", "Pêcheur", "Pescatore", "Fischer", "Pescador", "Pescador", "Рыбак", "渔夫", "漁夫"));
			Rows.Add(new TextMenuRow("STR_helmetTophat", "Top Hat", "Haut-de-forme", "Cilindro", "Zylinder", "Sombrero de copa", "Cartola", "Цилиндр", "大礼帽", "大禮帽"));
			Rows.Add(new TextMenuRow("STR_backpackPelt", "Pelt", "Fourrure", "Pelle grezza", "Pelz", "Piel", "Pele", "Шкура", "毛皮", "毛皮"));
			// The key adds "Start", but the text is just the noun for explorer.
			Rows.Add(new TextMenuRow("STR_helmetExplorerStart", "Explorer", "Explorateur", "Esploratore", "Entdecker", "Explorador", "Explorador", "Исследователь", "探险家", "探險家"));
			// A command label, while STR_BestServer shows the short "Auto" form of the same idea.
			Rows.Add(new TextMenuRow("STR_FIND_BEST_SERVER", "Find Best Server", "Trouver le meilleur serveur", "Trova server migliore", "Besten Server finden", "Encontrar el mejor servidor", "Encontrar o melhor servidor", "Найти лучший сервер", "寻找最佳的服务器", "尋找最佳的服務器"));
			Rows.Add(new TextMenuRow("STR_LoreStoreUpdated", "Lore Store has been updated", "La Boutique du savoir a été mise à jour.", "Il Negozio del Folklore è stato aggiornato", "Wissensladen wurde aktualisiert", "La Tienda de Saber se ha actualizado", "A Loja de História foi atualizada", "Лавка открытий обновлена", "学问商店已经更新", "學問商店已經更新"));
			Rows.Add(new TextMenuRow("STR_gameDefInfoFrost", "Brave the cold and go beyond the Forest as you search for lost treasure in a frosty wonderland of terror.", "Partez au-delà de la Forêt, bravez le froid à la recherche de trésors perdus dans de merveilleuses terres givrées et terrifiantes.", "Affronta il freddo e supera la Foresta in cerca di tesori perduti in questa terra incantata, gelida e terribile.", "Trotze der Kälte und wage dich auf deiner Suche nach verlorenen Schätzen in diesem frostigen Wunderland des Schreckens über den Wald hinaus.", "Enfréntate al frío y ve más allá del Bosque mientras buscas tesoros perdidos en un helado paraíso del terror.", "Encare o frio e vá além da Floresta enquanto procura pelo tesouro nessa terra gélida e terrível.", "Одолейте холод и отправьтесь за пределы леса, чтобы найти потерянное сокровище в ужасном ледяном мире.", "直面寒冷，勇闯森林，在这个恐怖的冰霜仙境中寻找遗失的宝藏。", "直面寒冷，勇闖森林，在這個恐怖的冰霜仙境中尋找遺失的寶藏。"));
			// STR_AUTH_FAIL_GOG and STR_AUTH_FAIL_STEAM differ only in the client they name.
			// STR_FAIL_TO_CONNECT and the rows after it cover general connection failures.
			Rows.Add(new TextMenuRow("STR_AUTH_FAIL_GOG", "Authentication check failed. Ensure you are logged in to the Galaxy Client", "Vérification d'authentification échouée. Assurez-vous d'être connecté(e) au client Galaxy.", "Autenticazione fallita. Controlla di aver effettuato l'accesso al client Galaxy", "Authentifizierung fehlgeschlagen. Stelle sicher, dass du beim Galaxy-Client angemeldet bist", "La autenticación ha fallado. Asegúrate de que has iniciado sesión en el cliente de Galaxy", "A verificação de autenticação falhou. Certifique-se de que está conectado ao cliente do Galaxy", "Проверка подлинности не пройдена. Убедитесь, что вы вошли в Galaxy Client", "授权检查失败请确认是否已登录Galaxy客户端", "授權檢查失敗請確認是否已登錄Galaxy客戶端"));
			Rows.Add(new TextMenuRow("STR_AUTH_FAIL_STEAM", "Authentication check failed. Ensure you are logged in to the Steam Client", "Vérification d'authentification échouée. Assurez-vous d'être connecté(e) à Steam.", "Autenticazione fallita. Controlla di aver effettuato l'accesso al client Steam", "Authentifizierung fehlgeschlagen. Stelle sicher, dass du beim Steam-Client angemeldet bist", "La autenticación ha fallado. Asegúrate de que has iniciado sesión en el cliente de Steam", "A verificação de autenticação falhou. Certifique-se de que está conectado ao cliente do Steam", "Проверка подлинности не пройдена. Убедитесь, что вы вошли в Steam Client", "授权检查失败请确认是否已登录Steam客户端", "授權檢查失敗請確認是否已登錄Steam客戶端"));
			Rows.Add(new TextMenuRow("STR_FAIL_TO_CONNECT", "Failed to Connect", "Échec de la connexion", "Connessione fallita", "Verbindung fehlgeschlagen", "Fallo de conexión", "Falha ao conectar", "Не удалось подключиться", "连接失败", "連接失敗"));
			// A label for an error code. No number placeholder is included, so the code would have
			// to be added beside this text.
			Rows.Add(new TextMenuRow("STR_NETWORK_ERROR_CODE", "Network Error Code", "Code d'erreur réseau", "Codice di errore della rete", "Netzwerkfehlercode", "Código de fallo de red", "Código de erro da rede", "Ошибка кода сети", "网络错误代码", "網絡錯誤代碼"));
			// A yes/no question, meant to be answered with buttons such as STR_buttonYes and
			// STR_buttonNo.
			Rows.Add(new TextMenuRow("STR_TRY_CONNECT_BEST_SERVER", "Would you like to try auto-connecting to the best server?", "Souhaitez-vous vous connecter automatiquement au meilleur serveur ?", "Vuoi provare a connetterti automaticamente al server migliore?", "Möchtest du dich automatisch mit dem besten Server verbinden?", "¿Te gustaría conectarte al mejor servidor de forma automática?", "Gostaria de tentar se conectar automaticamente ao melhor servidor?", "Хотите попробовать автоматически подключиться к лучшему серверу?", "你想要自动连接最佳的服务器吗？", "你想要自動連接最佳的服務器嗎？"));
			Rows.Add(new TextMenuRow("STR_YOU_HAVE_DISCONNECTED", "You have been disconnected.", "Vous avez été déconnecté(e).", "Sei stato disconnesso.", "Du wurdest getrennt.", "Te has desconectado.", "Sua conexão foi encerrada.", "Вы отключены.", "你已经断开连接。", "你已經斷開連接。"));
			Rows.Add(new TextMenuRow("STR_saveVersionWarning", "Saved games from previous versions can be accessed through the Legacy Branch. Please see Steam Update (Patch Notes 1.1.26) for more details.", "Les parties sauvegardées des versions précédentes sont accessibles via la branche Legacy. Reportez-vous à la section Mise à jour Steam (Notes de mise à jour 1.1.26) pour plus de détails.", "È possibile accedere ai giochi salvati dalle versioni precedenti attraverso la Legacy Branch. Per ulteriori dettagli, vedi aggiornamento di Steam (Note aggiornamento 1.1.26).", "Gespeicherte Spiele aus früheren Versionen können über die Legacy Branch aufgerufen werden. Weitere Informationen finden Sie unter Steam-Update (Patch Notes 1.1.26).", "Se puede acceder a juegos guardados de versiones anteriores a través de Legacy Branch. Para obtener más detalles, consulte la Actualización de Steam (Notas de parche 1.1.26).", "Os jogos salvos das versões anteriores podem ser acessados \u200B\u200Batravés do Legacy Branch. Consulte Atualização do Steam (Patch Notes 1.1.26) para obter mais detalhes.", "Доступ к сохраненным играм предыдущих версий можно получить через филиал Legacy. Дополнительные сведения см. В разделе Обновление Steam (примечания к патчу 1.1.26).", "旧版本的保存游戏可通过Legacy Branch重启。有关详细信息，请参阅Steam Update（更新说明1.1.26）。", "舊版本的保存遊戲可通過Legacy Branch重啟。 有關詳細信息，請參閱Steam Update（更新說明1.1.26）。"));
			Rows.Add(new TextMenuRow("STR_saveVersionWarningPress", "Saved games from other branches will not load on this Press Build and vice versa. They will however be preserved and will load when returning to the main branch.", "Saved games from other branches will not load on this Press Build and vice versa. They will however be preserved and will load when returning to the main branch.", "Partite salvate di altre branch non potranno essere caricate su questa Versione Stampa e viceversa. Tuttavia, verranno conservate e potranno essere caricate una volta fatto ritorno alla branch principale.", "Gespeicherte Spiele von anderen Branchen können auf diesem Presse Build nicht geladen werden. Sie werden jedoch aufbewahrt und können bei Rückkehr zur Hauptbranche abermals geladen werden.", "Saved games from other branches will not load on this Press Build and vice versa. They will however be preserved and will load when returning to the main branch.", "Jogos salvos em outros locais não poderão ser carregados nesta versão de imprensa e vice-versa. Entretanto, eles serão preservados e poderão ser carregados ao retornar ao local principal.", "Saved games from other branches will not load on this Press Build and vice versa. They will however be preserved and will load when returning to the main branch.", "来自其他分支的保存的游戏不可在此发行版本上加载，反之亦然。但它们会被保留并在返回总分支后加载。", "其他分支的保存的遊戲不可在此發行版本上加載，反之亦然。但它們會被保留並在返回總分支後加載。"));
			// STR_hr, STR_min and STR_sec are unit abbreviations. The Russian column ends each
			// with a period.
			Rows.Add(new TextMenuRow("STR_hr", "hr", "h", "o", "Std", "h", "hr", "ч.", "小时", "小時"));
			Rows.Add(new TextMenuRow("STR_min", "min", "min", "m", "Min", "min", "min", "мин.", "分", "分鐘"));
			Rows.Add(new TextMenuRow("STR_sec", "sec", "s", "s", "Sek", "s", "seg", "сек.", "秒", "秒"));
			// The heading word for playtime. STR_loadgamePlaytime embeds it in a formatted line.
			Rows.Add(new TextMenuRow("STR_playTime", "Playtime", "Temps de jeu", "Tempo di gioco", "Spielzeit", "Tiempo de juego", "Tempo de Jogo", "Время игры", "游戏时间", "遊戲時間"));
			Rows.Add(new TextMenuRow("STR_Thanks_For_Playing", "Thank you for playing", "Merci d'avoir joué", "Grazie per aver giocato", "Vielen Dank fürs Spielen", "Gracias por jugar", "Obrigado por jogar", "Спасибо, что играете", "感谢你的游玩", "感謝你的遊玩"));
			// Level is a plain noun with no number placeholder.
			Rows.Add(new TextMenuRow("STR_level", "Level", "Niveau", "Livello", "Level", "Nivel", "Nível", "Уровень", "等级", "等級"));
			// Previous and next camera cycling are separate rows, next to the general
			// STR_controlCycleCamera label.
			Rows.Add(new TextMenuRow("STR_controlCycleCameraPrevious", "Cycle Camera (Previous)", "Changer de caméra (Suivant)", "Cambia visuale (Precedente)", "Kamera durchlaufen (Vorherige)", "Cambiar de cámara (Siguiente)", "Alternar câmera (Anterior)", "Круговая камера (Далее)", "循环镜头 (上一个)", "循環鏡頭 (下一個)"));
			Rows.Add(new TextMenuRow("STR_controlCycleCameraNext", "Cycle Camera (Next)", "Changer de caméra (Précédent)", "Cambia visuale (Successiva)", "Kamera durchlaufen (Nächste)", "Cambiar de cámara (Anterior)", "Alternar câmera (Próximo)", "Круговая камера (предыдущего)", "循环镜头 (下一个)", "循環鏡頭 (上一個)"));
			// string.Format(text, 12, "3 hr") gives "Day 12 (Playtime: 3 hr)". {0} is the day
			// number and {1} is the playtime text, and the Chinese columns put the number between
			// "第" and "天".
			Rows.Add(new TextMenuRow("STR_loadgamePlaytime", "Day {0} (Playtime: {1})", "Jour {0} (Temps de jeu : {1})", "Giorno {0} (Tempo di gioco: {1})", "Tag {0} (Spielzeit: {1})", "Día {0} (Tiempo de juego: {1})", "Dia {0} (Tempo de Jogo: {1})", "день {0} (Время игры: {1})", "第{0}天 (游戏时间: {1})", "第{0}天 (遊戲時間: {1})"));
			Rows.Add(new TextMenuRow("STR_noOneNearby", "No one is nearby...", "Personne n'est à proximité...", "Non c'è nessuno nei paraggi...", "Niemand ist in der Nähe ...", "No hay nadie cerca...", "Ninguém está por perto...", "Никого нет поблизости...", "没有人在附近...", "無人在附近..."));
			// The tooltip text for the report button. Its Chinese columns match STR_bugformTitle
			// and STR_buttonReportBugs.
			Rows.Add(new TextMenuRow("STR_ToolTip_ReportBug", "Report a Bug", "Signaler des bugs", "Segnala Bug", "Bugs melden", "Informar de fallos", "Relatar erros", "Сообщить об ошибке", "Bug反馈", "Bug反饋"));
			// Identical text to STR_1PWarning.
			Rows.Add(new TextMenuRow("STR_oneCharacterWarning", "Single character adventures are extremely challenging and only recommended for experienced players.", "Les aventures à personnage unique sont extrêmement difficiles et sont recommandées pour les joueurs expérimentés.", "Le avventure a giocatore singolo richiedono molto impegno e sono consigliate solo ai giocatori esperti.", "Abenteuer mit einem Charakter sind sehr anspruchsvoll und nur für erfahrene Spieler empfohlen.", "Las aventuras en solitario son extremadamente complicadas y solo se recomiendan a jugadores con experiencia.", "Aventuras com um único personagem são extremamente desafiantes e recomendadas apenas para jogadores experientes.", "Неопытным игрокам не рекомендуется путешествовать в одиночку, потому что это очень сложно.", "单角色的冒险极具挑战性，仅推荐经验丰富的玩家游玩。", "單角色的冒險極具挑戰性，僅推薦經驗豐富的玩家遊玩。"));
			// A refusal message next to STR_cannotSave. It gives a different reason: who may save
			// rather than when.
			Rows.Add(new TextMenuRow("STR_cannotSaveHost", "Only the Host may save the game", "Seul l'hôte peut sauvegarder la partie", "Solo l'host può salvare la partita", "Nur der Gastgeber kann das Spiel speichern", "Solo el anfitrión puede guardar la partida", "Só o host pode salvar o jogo", "Сохранять игру может только хост", "只有主机才能保存游戏", "只有主機才能保存遊戲"));
			// A settings-toggle label worded like STR_gameIgnoreControllers.
			Rows.Add(new TextMenuRow("STR_gameShowBugButton", "Show Bug Report Button", "Afficher le bouton de rapport de bug", "Mostra pulsante Segnala Bug", "Fehlerbericht-Schaltfläche anzeigen", "Mostrar botón para informar de errores", "Mostrar botão de relatar erros", "Показать кнопку «Сообщить об ошибке»", "显示报告问题按钮", "顯示報告問題按鈕"));
			Rows.Add(new TextMenuRow("STR_congrats", "Congratulations!", "Félicitations !", "Complimenti!", "Glückwunsch!", "¡Enhorabuena!", "Parabéns!", "Поздравляем!", "恭喜！", "恭喜！"));
			// Same nine strings as STR_backpackKS.
			Rows.Add(new TextMenuRow("STR_helmetKS", "Kickstarter", "Kickstarter", "Kickstarter", "Kickstarter", "Kickstarter", "Kickstarter", "Стартер", "Kickstarter众筹", "Kickstarter"));
			// The last row added. Its key is also the last entry in rowNames, which keeps the two
			// lists the same length.
			Rows.Add(new TextMenuRow("STR_Version", "Version", "Version", "Version", "Version", "Version", "Versão", "Версия", "版本", "版本"));

		}
	}
}
