using System;
using System.Collections.Generic;

namespace Google2u
{
	//	This class is the container for TextEnemyRows and generic manipulation, AND the
	//	  interface to get actual TextEnemyRows from the "database"
	public sealed class TextEnemy : IGoogle2uDB
	{
		#region Public
		/// <summary>
		/// Holds the row ids in the same order as rowIds and the Add calls, so rowNames[i] is the
		/// id string of Rows[i]. Entry 123 keeps the trailing space that the constructor uses, so
		/// it matches the stored id rather than the enum name STR_mummyB.
		/// </summary>
		public string[] rowNames = { "STR_assassinA", "STR_assassinB", "STR_banditA", "STR_banditB", "STR_banditC", "STR_banditD", "STR_banditG", "STR_banditH", "STR_bardA", "STR_bardB", "STR_batA", "STR_batB", "STR_batC", "STR_bearmanA", "STR_bearmanB", "STR_beastmanA", "STR_beastmanB", "STR_beastmanC", "STR_beeA", "STR_beeB", "STR_beholderA", "STR_beholderB", "STR_birdA", "STR_bisonA", "STR_bisonB", "STR_bisonUndead", "STR_bisonUndeadEasy", "STR_catmageA", "STR_catmageB", "STR_chaosBeast", "STR_chaosHound", "STR_cragFire", "STR_cragHulk", "STR_cragIce", "STR_cragLightning", "STR_crowA", "STR_cubeA", "STR_cubeB", "STR_cubeBossD", "STR_cubeC", "STR_cubeD", "STR_cultistA", "STR_cultistA2", "STR_cultistA3", "STR_cultistB", "STR_cultistBoss1", "STR_cultistBoss2", "STR_cultistBoss2B", "STR_cultistBossA", "STR_cultistC", "STR_cultistC2", "STR_cultistC3", "STR_cultistCB", "STR_cultistCB2", "STR_cultistCB3", "STR_cultistD", "STR_cultistD2", "STR_cultistD3", "STR_cultistE", "STR_cyclopsA", "STR_cyclopsB", "STR_cyclopsC", "STR_deathknightA", "STR_deathknightB", "STR_deathknightC", "STR_deathknightDboss", "STR_demonA", "STR_demonB", "STR_dragonflyA", "STR_dragonflyB", "STR_druidA", "STR_druidB", "STR_drycorpseA", "STR_drycorpseB", "STR_drycorpseC", "STR_foxFighter", "STR_foxFighterB", "STR_foxshamanA", "STR_ghostA", "STR_ghostB", "STR_ghostC", "STR_goblinA", "STR_goblinB", "STR_goblinC", "STR_goblinD", "STR_goblinE", "STR_hagA", "STR_hagB", "STR_hagC", "STR_harazuelBoss1", "STR_harazuelBoss2", "STR_harazuelBoss3", "STR_harazuelBoss4", "STR_harazuelMinionB", "STR_harazuelMinionC", "STR_harazuelMinionD", "STR_hawkA", "STR_hawkB", "STR_impA", "STR_impB", "STR_impC", "STR_impD", "STR_krakenHead", "STR_krakenTentacle", "STR_krakenTentacleMirror", "STR_leprechaunA", "STR_leprechaunB", "STR_lichA", "STR_lizardmanA", "STR_mageImpA", "STR_mageImpB", "STR_mimicA", "STR_mimicB", "STR_mimicC", "STR_mindflayerA", "STR_mindflayerB", "STR_mindflayerBossA", "STR_minionScourgeB", "STR_minionScourgeC", "STR_minionScourgeC2", "STR_minionScourgeF", "STR_minionScourgeH", "STR_mummyA", "STR_mummyB ", "STR_mummyBossA", "STR_mummyBossB", "STR_mummyBossC", "STR_ogreA", "STR_ogreB", "STR_owlbearA", "STR_owlbearB", "STR_pirateA", "STR_pirateB", "STR_plantA", "STR_plantB", "STR_ratthiefA", "STR_ratthiefB", "STR_rocA", "STR_rocB", "STR_scourgeB", "STR_scourgeC", "STR_scourgeD", "STR_scourgeE", "STR_scourgeF", "STR_scourgeG", "STR_scourgeH", "STR_seagullA", "STR_skellyA", "STR_skellyB", "STR_skellyBardA", "STR_skellyC", "STR_skellyD", "STR_skellyE", "STR_skellyF", "STR_skellymageA", "STR_skellymageB", "STR_skellymageC", "STR_skellymageD", "STR_skellymageE", "STR_swampmonsterA", "STR_thiefA", "STR_thiefB", "STR_trollA", "STR_trollB", "STR_trollBossA", "STR_trollCaveA", "STR_trollCaveB", "STR_vexor", "STR_wildmageA", "STR_wildmageB", "STR_wispA", "STR_wispB", "STR_witchA", "STR_witchB", "STR_wolfA", "STR_wolfB", "STR_wolfC", "STR_wraithA", "STR_wraithB", "STR_wraithC", "STR_yetiA", "STR_minionScourgeD", "STR_scourgeA", "STR_scourgeI", "STR_scourgeJ", "STR_scourgeJ2", "STR_fairyA", "STR_fairyB", "STR_fairyE", "STR_fairyD", "STR_fairyC", "STR_beastmanD", "STR_wolfD", "STR_bardC", "STR_demonC", "STR_bearA", "STR_bearB", "STR_spiderA", "STR_spiderB", "STR_spiderC", "STR_hobgoblinA", "STR_hobgoblinB", "STR_koboldA", "STR_koboldB", "STR_skullA", "STR_snowBeastA", "STR_snowBeastB", "STR_snowBeastC", "STR_cubeE", "STR_vampireA", "STR_vampireB", "STR_hellhoundA", "STR_banditE", "STR_banditF", "STR_yetiB", "STR_lichB", "STR_pirateC", "STR_ghoulA", "STR_ghoulB", "STR_frozenCorpseA", "STR_skellyG", "STR_hagD", "STR_seagullB", "STR_crowB", "STR_drownedCorpseA", "STR_skellymageF", "STR_witchC", "STR_snowGoblinA", "STR_snowGoblinB", "STR_snowGoblinC", "STR_snowGoblinD", "STR_snowGoblinE", "STR_pirateD", "STR_pirateE", "STR_fairyFountain", "STR_UnknownEnemy", "STR_snowmanA", "STR_snowmanB", "STR_crowC", "STR_plantC", "STR_koboldC", "STR_hobgoblinC", "STR_bearC", "STR_yetiBoss", "STR_dragonFrost", "STR_lizardmanB", "STR_ogreC" };
		/// <summary>
		/// Every lookup treats a row's position in this list as its rowIds value. The list is
		/// public and mutable, so adding, removing or reordering entries after construction makes
		/// every later index return another enemy's text.
		/// </summary>
		public List<TextEnemyRow> Rows = new List<TextEnemyRow>();
		
		/// <summary>
		/// Every read returns the same object. The first read triggers construction of the whole
		/// table.
		/// </summary>
		public static TextEnemy Instance
		{
			get
			{
				return NestedTextEnemy.instance;
			}
		}
		
		/// <summary>
		/// Finds a row by its id text and returns it through the IGoogle2uRow interface. The text
		/// is resolved against the rowIds member names, not against rowNames or the id stored
		/// inside each row.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow ret = null;
			
			try
			{
				// Enum.Parse matches member names case-sensitively, so "str_assassinA" fails. It
				// also accepts digit strings: "3" becomes rowIds value 3 and returns Rows[3], the
				// STR_banditB row. A comma list such as "STR_assassinB, STR_banditA" is combined
				// by bitwise OR, 1 | 2 = 3, and also lands on STR_banditB. A number past the end,
				// such as "300", parses without error, but the List indexer then throws
				// ArgumentOutOfRangeException. A null argument throws ArgumentNullException. Both
				// of those derive from ArgumentException, so every one of these cases ends in the
				// handler below.
				ret = Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch (ArgumentException)
			{
				// Every failure in the try block reaches this line, including an out-of-range
				// number that did parse, so the message can call a numeric string "not a member".
				// It is logged with Debug.Log at information level, not as an error, and the
				// exception's own message is dropped.
				UnityEngine.Debug.Log( in_RowString + " is not a member of the rowIds enumeration.");
			}
			
			// Null here means the text did not resolve to a row. The log line is the only other
			// trace, so callers must test for null before using the result.
			return ret;
		}
		
		/// <summary>
		/// Finds a row directly by enum value with no string parsing, and returns it through the
		/// interface type.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow ret = null;
			
			try
			{
				// The cast works because rowIds gives no explicit values, so members count up from
				// 0 in declaration order. rowIds.STR_banditA is 2 and reads Rows[2]. A rowIds made
				// by casting an int outside 0 to 246 makes the List indexer throw
				// ArgumentOutOfRangeException, and that exception leaves this method rather than
				// producing a logged null.
				ret = Rows[ (int)in_RowID ];
			}
			catch (KeyNotFoundException knfe)
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + knfe.Message );
			}
			
			// With the list as the constructor built it and a value from 0 to 246, this returns a
			// row and never null, because every Add passes a new row.
			return ret;
		}
		
		/// <summary>
		/// Same lookup as GetGenRow(rowIds) but typed as TextEnemyRow, so callers need no cast.
		/// Both hand back the row object held in Rows, so changes made through either result show
		/// up in later lookups.
		/// </summary>
		public TextEnemyRow GetRow( rowIds in_RowID )
		{
			TextEnemyRow ret = null;
			
			try
			{
				// The value must lie in 0 to 246. Anything else makes the List indexer throw
				// ArgumentOutOfRangeException, which leaves this method instead of yielding null.
				ret = Rows[ (int)in_RowID ];
			}
			catch (KeyNotFoundException knfe)
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + knfe.Message );
			}
			
			// Non-null for any value from 0 to 246 while Rows holds exactly the 247 rows the
			// constructor added.
			return ret;
		}
		
		/// <summary>
		/// Typed counterpart of GetGenRow(string). Callers that hold a rowIds value avoid the parse
		/// entirely by using the enum overload.
		/// </summary>
		public TextEnemyRow GetRow( string in_RowString )
		{
			TextEnemyRow ret = null;
			
			try
			{
				// Same parsing rules as the string overload of GetGenRow. Digit strings and comma
				// lists resolve to an index, and a case mismatch, a null argument or an
				// out-of-range number all reach the handler below.
				ret = Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch (ArgumentException)
			{
				// Same single message for a bad name, a null argument or an index past the end. It
				// is logged at information level and the method returns null.
				UnityEngine.Debug.Log( in_RowString + " is not a member of the rowIds enumeration.");
			}
			
			// Null means the text did not resolve to a row, and callers must test for it before
			// reading any field.
			return ret;
		}
		#endregion
		
		#region Private
		/// <summary>
		/// Private, so the nested holder below is the only code that can create a table. Rows is
		/// already an empty list here, because C# runs field initializers before the constructor
		/// body. The Add calls must stay in rowIds order, since the nth call lands at index n - 1
		/// and that is what the nth enum member casts to. The //1, //2 tags count from 1, so the
		/// row tagged //124 sits at Rows[123].
		/// </summary>
		private TextEnemy()
		{  Rows.Add( new TextEnemyRow( "STR_assassinA" //1
		, "Assassin", "Assassin", "Assassino", "Assassine", "Asesina", "Assassina", "Убийца", "刺客", "刺客" ) ); //  STR_assassinA
// Every row passes its id first and then nine display strings in one fixed column order: English,
// French, Italian, German, Spanish, Portuguese, Russian, Simplified Chinese, Traditional Chinese.
// A row with fewer or reordered strings would shift its translations into the wrong languages.
Rows.Add( new TextEnemyRow( "STR_assassinB" //2
		, "Shadow Assassin", "Assassin de l'ombre", "Assassino dell'ombra", "Schattenassassine", "Asesina sombría", "Assassina sombria", "Теневой убийца", "暗影刺客", "暗影刺客" ) ); //  STR_assassinB
// STR_banditA and STR_banditB both read Bandit in English but differ in German, Portuguese and
// Russian, where A uses the feminine form. Rows with equal English text are therefore not
// interchangeable. STR_banditG repeats banditA column for column and STR_banditH repeats banditB,
// so only the id tells each pair apart.
Rows.Add( new TextEnemyRow( "STR_banditA" //3
		, "Bandit", "Bandit", "Bandito", "Banditin", "Bandido", "Bandida", "Разбойница", "强盗", "強盜" ) ); //  STR_banditA
Rows.Add( new TextEnemyRow( "STR_banditB" //4
		, "Bandit", "Bandit", "Bandito", "Bandit", "Bandido", "Bandido", "Разбойник", "强盗", "強盜" ) ); //  STR_banditB
Rows.Add( new TextEnemyRow( "STR_banditC" //5
		, "Desert Raider", "Pillard du désert", "Predone del deserto", "Wüstenräuber", "Saqueadora del desierto", "Bandoleiro", "Мародер-пустынник", "沙盗", "沙盜" ) ); //  STR_banditC
Rows.Add( new TextEnemyRow( "STR_banditD" //6
		, "Desert Raider", "Pillard du désert", "Predone del deserto", "Wüstenräuberin", "Saqueadora del desierto", "Bandoleira", "Мародер-пустынница", "沙盗", "沙盜" ) ); //  STR_banditD
Rows.Add( new TextEnemyRow( "STR_banditG" //7
		, "Bandit", "Bandit", "Bandito", "Banditin", "Bandido", "Bandida", "Разбойница", "强盗", "強盜" ) ); //  STR_banditG
Rows.Add( new TextEnemyRow( "STR_banditH" //8
		, "Bandit", "Bandit", "Bandito", "Bandit", "Bandido", "Bandido", "Разбойник", "强盗", "強盜" ) ); //  STR_banditH
Rows.Add( new TextEnemyRow( "STR_bardA" //9
		, "Evil Bard", "Barde maléfique", "Bardo malvagio", "Gemeiner Barde", "Bardo maligno", "Bardo maligno", "Злой бард", "邪恶的吟游诗人", "邪惡的吟遊詩人" ) ); //  STR_bardA
Rows.Add( new TextEnemyRow( "STR_bardB" //10
		, "Wretched Bard", "Barde abject", "Bardo meschino", "Elender Barde", "Bardo miserable", "Bardo miserável", "Гнусный бард", "恶毒的吟游诗人", "惡毒的吟遊詩人" ) ); //  STR_bardB
Rows.Add( new TextEnemyRow( "STR_batA" //11
		, "Bat", "Chauve-souris", "Pipistrello", "Fledermaus", "Murciélago", "Morcego", "Летучая мышь", "蝙蝠", "蝙蝠" ) ); //  STR_batA
Rows.Add( new TextEnemyRow( "STR_batB" //12
		, "Vampire Bat", "Chauve-souris vampire", "Pipistrello vampiro", "Vampirfledermaus", "Murciélago vampiro", "Morcego vampiro", "Летучая мышь-вампир", "吸血蝙蝠", "吸血蝙蝠" ) ); //  STR_batB
Rows.Add( new TextEnemyRow( "STR_batC" //13
		, "Lava Bat", "Chauve-souris de lave", "Pipistrello della lava", "Lavafledermaus", "Murciélago de lava", "Morcego de lava", "Летучая мышь лавы", "熔岩蝙蝠", "熔岩蝙蝠" ) ); //  STR_batC
Rows.Add( new TextEnemyRow( "STR_bearmanA" //14
		, "Warbear", "Ours de guerre", "Orso-guerriero", "Kriegsbär", "Oso de guerra", "Urso de guerra", "Боевой медведь", "战熊", "戰熊" ) ); //  STR_bearmanA
Rows.Add( new TextEnemyRow( "STR_bearmanB" //15
		, "Warbear Champion", "Champion ours de guerre", "Orso-guerriero campione", "Kriegsbär-Streiter", "Oso de guerra campeón", "Campeão de urso de guerra", "Боевой медведь-чемпион", "精英战熊", "精英戰熊" ) ); //  STR_bearmanB
Rows.Add( new TextEnemyRow( "STR_beastmanA" //16
		, "Beastman", "Homme-bête", "Uomo-bestia", "Bestienmensch", "Hombre-bestia", "Homem-fera", "Зверочеловек", "兽人", "獸人" ) ); //  STR_beastmanA
Rows.Add( new TextEnemyRow( "STR_beastmanB" //17
		, "Beastman Warrior", "Guerrier homme-bête", "Uomo-bestia guerriero", "Bestienmensch-Krieger", "Hombre-bestia guerrero", "Homem-fera guerreiro", "Зверочеловек-воин", "兽人勇士", "獸人勇士" ) ); //  STR_beastmanB
Rows.Add( new TextEnemyRow( "STR_beastmanC" //18
		, "Beastman Raider", "Pillard homme-bête", "Uomo-bestia predone", "Bestienmensch-Räuber", "Hombre-bestia saqueador", "Homem-fera invasor", "Зверочеловек-мародер", "兽人袭击者", "獸人襲擊者" ) ); //  STR_beastmanC
Rows.Add( new TextEnemyRow( "STR_beeA" //19
		, "Bee", "Abeille", "Ape", "Biene", "Abeja", "Abelha", "Пчела", "毒蜂", "毒蜂" ) ); //  STR_beeA
Rows.Add( new TextEnemyRow( "STR_beeB" //20
		, "Killer Bee", "Abeille tueuse", "Ape assassina", "Killerbiene", "Abeja asesina", "Abelha assassina", "Пчела-убийца", "杀人蜂", "殺人蜂" ) ); //  STR_beeB
Rows.Add( new TextEnemyRow( "STR_beholderA" //21
		, "Watcher", "Guetteur", "Osservatore", "Beobachter", "Observador", "Vigia", "Сторож", "监视者", "監視者" ) ); //  STR_beholderA
Rows.Add( new TextEnemyRow( "STR_beholderB" //22
		, "Corruptor", "Corrupteur", "Corruttore", "Verderber", "Corruptor", "Corruptor", "Разрушитель", "腐化者", "腐化者" ) ); //  STR_beholderB
Rows.Add( new TextEnemyRow( "STR_birdA" //23
		, "Bloodbird", "Oiseau-de-sang", "Uccello di sangue", "Blutvogel", "Pájaro sanguinario", "Pássaro-sangrento", "Кровоптица", "血燕", "血燕" ) ); //  STR_birdA
Rows.Add( new TextEnemyRow( "STR_bisonA" //24
		, "Bisontaur", "Bisontaure", "Bisontauro", "Bisontaure", "Bisontauro", "Bisontauro", "Бизонтавр", "牛头怪", "牛頭怪" ) ); //  STR_bisonA
Rows.Add( new TextEnemyRow( "STR_bisonB" //25
		, "Bisontaur Champion", "Champion bisontaure", "Bisontauro campione", "Bisontauren-Streiter", "Bisontauro campeón", "Bisontauro campeão", "Бизонтавр-чемпион", "精英牛头怪", "精英牛頭怪" ) ); //  STR_bisonB
// STR_bisonUndead and STR_bisonUndeadEasy carry identical text in all nine columns. Text alone
// cannot tell them apart, so code that needs the difference must keep the rowIds value.
Rows.Add( new TextEnemyRow( "STR_bisonUndead" //26
		, "Undead Bisontaur", "Bisontaure mort-vivant", "Bisontauro non-morto", "Untoter Bisontaure", "Bisontauro no muerto", "Bisontauro morto-vivo", "Бизонтавр-нежить", "亡灵牛头怪", "亡靈牛頭怪" ) ); //  STR_bisonUndead
Rows.Add( new TextEnemyRow( "STR_bisonUndeadEasy" //27
		, "Undead Bisontaur", "Bisontaure mort-vivant", "Bisontauro non-morto", "Untoter Bisontaure", "Bisontauro no muerto", "Bisontauro morto-vivo", "Бизонтавр-нежить", "亡灵牛头怪", "亡靈牛頭怪" ) ); //  STR_bisonUndeadEasy
Rows.Add( new TextEnemyRow( "STR_catmageA" //28
		, "Forest Mystic", "Mystique sylvain", "Mistico della foresta", "Waldmystiker", "Místico del bosque", "Místico da floresta", "Лесной мистик", "森之秘灵", "森之秘靈" ) ); //  STR_catmageA
Rows.Add( new TextEnemyRow( "STR_catmageB" //29
		, "Forest Protector", "Protecteur sylvain", "Protettore della foresta", "Waldbeschützer", "Protector del bosque", "Protetor da floresta", "Защитник леса", "森之守卫", "森之守衛" ) ); //  STR_catmageB
Rows.Add( new TextEnemyRow( "STR_chaosBeast" //30
		, "Chaos Beast", "Bête du chaos", "Bestia del caos", "Chaosbestie", "Bestia del Caos", "Fera do Caos", "Зверь Хаоса", "混沌野兽", "混沌野獸" ) ); //  STR_chaosBeast
Rows.Add( new TextEnemyRow( "STR_chaosHound" //31
		, "Chaos Hound", "Molosse du chaos", "Segugio del caos", "Chaoshund", "Sabueso del Caos", "Cão do caos", "Гончая Хаоса", "混沌猎犬", "混沌獵犬" ) ); //  STR_chaosHound
Rows.Add( new TextEnemyRow( "STR_cragFire" //32
		, "Fire Crag", "Crag de feu", "Roccia del fuoco", "Feuerfels", "Peñasco de fuego", "Pedregulho de fogo", "Огненный булыжник", "炎怒巨像", "炎怒巨像" ) ); //  STR_cragFire
Rows.Add( new TextEnemyRow( "STR_cragHulk" //33
		, "Crag Hulk", "Coque de crag", "Colosso di roccia", "Felshulk", "Peñasco titánico", "Casco de pedregulho", "Булыжник-громила", "岩石巨像", "岩石巨像" ) ); //  STR_cragHulk
Rows.Add( new TextEnemyRow( "STR_cragIce" //34
		, "Frost Crag", "Crag de givre", "Roccia del ghiaccio", "Frostfels", "Peñasco de escarcha", "Pedregulho de gelo", "Морозный булыжник", "冰霜巨像", "冰霜巨像" ) ); //  STR_cragIce
Rows.Add( new TextEnemyRow( "STR_cragLightning" //35
		, "Lightning Crag", "Crag d'éclairs", "Roccia del fulmine", "Blitzfels", "Peñasco de relámpago", "Pedregulho de raio", "Булыжник молний", "雷鸣巨像", "雷鳴巨像" ) ); //  STR_cragLightning
Rows.Add( new TextEnemyRow( "STR_crowA" //36
		, "Dire Crow", "Corbeau funeste", "Metacorvo", "Fatale Krähe", "Cuervo ominoso", "Corvo terrível", "Ужасная ворона", "暗魇之鸦", "暗魘之鴉" ) ); //  STR_crowA
Rows.Add( new TextEnemyRow( "STR_cubeA" //37
		, "Jelly Cube", "Cube de gelée", "Cubo di gelatina", "Gallertwürfel", "Cubo de gelatina", "Cubo de geleca", "Желекуб", "果冻立方体", "果凍立方體" ) ); //  STR_cubeA
Rows.Add( new TextEnemyRow( "STR_cubeB" //38
		, "Blue Jelly", "Gelée bleue", "Gelatina blu", "Blauer Gallertwürfel", "Gelatina azul", "Geleca azul", "Голубое желе", "蓝色果冻", "藍色果凍" ) ); //  STR_cubeB
// Same text as STR_cubeD in every column. A search by display text would meet two rows, indices 38
// and 40.
Rows.Add( new TextEnemyRow( "STR_cubeBossD" //39
		, "Acid Jelly", "Gelée acide", "Gelatina acida", "Saurer Gallertwürfel", "Gelatina ácida", "Geleca ácida", "Кислотное желе", "酸果冻", "酸果凍" ) ); //  STR_cubeBossD
Rows.Add( new TextEnemyRow( "STR_cubeC" //40
		, "Red Jelly", "Gelée rouge", "Gelatina rossa", "Roter Gallertwürfel", "Gelatina roja", "Geleca vermelha", "Красное желе", "红色果冻", "紅色果凍" ) ); //  STR_cubeC
Rows.Add( new TextEnemyRow( "STR_cubeD" //41
		, "Acid Jelly", "Gelée acide", "Gelatina acida", "Saurer Gallertwürfel", "Gelatina ácida", "Geleca ácida", "Кислотное желе", "酸果冻", "酸果凍" ) ); //  STR_cubeD
Rows.Add( new TextEnemyRow( "STR_cultistA" //42
		, "Chaos Acolyte", "Acolyte du chaos", "Accolito del Caos", "Chaos-Akolythin", "Acólito del Caos", "Acólita do caos", "Служительница Хаоса", "混沌侍僧", "混沌侍僧" ) ); //  STR_cultistA
Rows.Add( new TextEnemyRow( "STR_cultistA2" //43
		, "Chaos Acolyte", "Acolyte du chaos", "Accolito del Caos", "Chaos-Akolyth", "Acólito del Caos", "Acólito do caos", "Служитель Хаоса", "混沌侍僧", "混沌侍僧" ) ); //  STR_cultistA2
Rows.Add( new TextEnemyRow( "STR_cultistA3" //44
		, "Chaos Acolyte", "Acolyte du chaos", "Accolito del Caos", "Chaos-Akolyth", "Acólito del Caos", "Acólito do caos", "Служитель Хаоса", "混沌侍僧", "混沌侍僧" ) ); //  STR_cultistA3
Rows.Add( new TextEnemyRow( "STR_cultistB" //45
		, "Chaos Soldier", "Soldat du chaos", "Soldato del Caos", "Chaos-Soldatin", "Soldado del Caos", "Soldado do caos", "Солдат Хаоса", "混沌士兵", "混沌士兵" ) ); //  STR_cultistB
Rows.Add( new TextEnemyRow( "STR_cultistBoss1" //46
		, "Chaos Priestess", "Prêtresse du chaos", "Sacerdotessa del Caos", "Chaos-Priesterin", "Sacerdotisa del Caos", "Sacerdotisa do caos", "Жрица Хаоса", "混沌女祭司", "混沌女祭司" ) ); //  STR_cultistBoss1
Rows.Add( new TextEnemyRow( "STR_cultistBoss2" //47
		, "Fire Priestess", "Prêtresse de feu", "Sacerdotessa del Fuoco", "Feuer-Priesterin", "Sacerdotisa del fuego", "Sacerdotisa do fogo", "Жрица огня", "火焰女祭司", "火焰女祭司" ) ); //  STR_cultistBoss2
Rows.Add( new TextEnemyRow( "STR_cultistBoss2B" //48
		, "Ice Priestess", "Prêtresse de glace", "Sacerdotessa del Ghiaccio", "Eis-Priesterin", "Sacerdotisa del hielo", "Sacerdotisa de gelo", "Жрица льда", "寒冰女祭司", "寒冰女祭司" ) ); //  STR_cultistBoss2B
Rows.Add( new TextEnemyRow( "STR_cultistBossA" //49
		, "Chaos Leader", "Chef du chaos", "Leader del Caos", "Chaos-Anführer", "Líder del Caos", "Líder do caos", "Предводитель Хаоса", "混沌领袖", "混沌領袖" ) ); //  STR_cultistBossA
Rows.Add( new TextEnemyRow( "STR_cultistC" //50
		, "Chaos Henchman", "Sbire du chaos", "Seguace del Caos", "Chaos-Scherge", "Secuaz del Caos", "Capanga do caos", "Приспешник Хаоса", "混沌侍从", "混沌侍從" ) ); //  STR_cultistC
Rows.Add( new TextEnemyRow( "STR_cultistC2" //51
		, "Chaos Mage", "Mage du chaos", "Mago del Caos", "Chaos-Magierin", "Bruja del Caos", "Maga do caos", "Маг Хаоса", "混沌法师", "混沌法師" ) ); //  STR_cultistC2
Rows.Add( new TextEnemyRow( "STR_cultistC3" //52
		, "Chaos Warrior", "Guerrier du chaos", "Guerriero del Caos", "Chaos-Krieger", "Guerrero del Caos", "Guerreiro do caos", "Воин Хаоса", "混沌勇士", "混沌勇士" ) ); //  STR_cultistC3
Rows.Add( new TextEnemyRow( "STR_cultistCB" //53
		, "Chaos Henchman", "Sbire du chaos", "Seguace del Caos", "Chaos-Scherge", "Secuaz del Caos", "Capanga do caos", "Приспешник Хаоса", "混沌侍从", "混沌侍從" ) ); //  STR_cultistCB
Rows.Add( new TextEnemyRow( "STR_cultistCB2" //54
		, "Chaos Mage", "Mage du chaos", "Mago del Caos", "Chaos-Magierin", "Bruja del Caos", "Maga do caos", "Маг Хаоса", "混沌法师", "混沌法師" ) ); //  STR_cultistCB2
Rows.Add( new TextEnemyRow( "STR_cultistCB3" //55
		, "Chaos Warrior", "Guerrier du chaos", "Guerriero del Caos", "Chaos-Krieger", "Guerrero del Caos", "Guerreiro do caos", "Воин Хаоса", "混沌勇士", "混沌勇士" ) ); //  STR_cultistCB3
Rows.Add( new TextEnemyRow( "STR_cultistD" //56
		, "Chaos Protector", "Protectrice du chaos", "Protettore del Caos", "Chaos-Beschützerin", "Protectora del Caos", "Protetora do caos", "Защитница Хаоса", "混沌守卫", "混沌守衛" ) ); //  STR_cultistD
Rows.Add( new TextEnemyRow( "STR_cultistD2" //57
		, "Chaos Wizard", "Sorcier du chaos", "Stregone del Caos", "Chaos-Zauberer", "Hechicero del Caos", "Feiticeiro do caos", "Волшебник Хаоса", "混沌巫师", "混沌巫師" ) ); //  STR_cultistD2
Rows.Add( new TextEnemyRow( "STR_cultistD3" //58
		, "Chaos Warrior", "Guerrier du chaos", "Guerriero del Caos", "Chaos-Krieger", "Guerrero del Caos", "Guerreiro do caos", "Воин Хаоса", "混沌勇士", "混沌勇士" ) ); //  STR_cultistD3
Rows.Add( new TextEnemyRow( "STR_cultistE" //59
		, "Chaos Fanatic", "Fanatique du chaos", "Fanatico del Caos", "Chaos-Fanatiker", "Fanático del Caos", "Fanático do caos", "Фанатик Хаоса", "混沌狂热者", "混沌狂熱者" ) ); //  STR_cultistE
Rows.Add( new TextEnemyRow( "STR_cyclopsA" //60
		, "Triclops", "Tryclope", "Triclope", "Dreiauge", "Tríclope", "Triplope", "Триклопы", "三眼巨人", "三眼巨人" ) ); //  STR_cyclopsA
Rows.Add( new TextEnemyRow( "STR_cyclopsB" //61
		, "Crag Giant", "Crag géant", "Gigante di roccia", "Felsgigant", "Gigante de peñascos", "Pedregulho gigante", "Гигантский булыжник", "峭壁巨人", "峭壁巨人" ) ); //  STR_cyclopsB
Rows.Add( new TextEnemyRow( "STR_cyclopsC" //62
		, "Triclops Infant", "Jeune enfant de Tryclope", "Triclope infante", "Dreiaug-Kleinkind", "Niño tríclope", "Triplope moço", "Маленький триклоп", "三眼巨人婴儿", "三眼巨人嬰兒" ) ); //  STR_cyclopsC
Rows.Add( new TextEnemyRow( "STR_deathknightA" //63
		, "Undead Knight", "Chevalier mort-vivant", "Cavaliere non-morto", "Untoter Ritter", "Caballero no muerto", "Cavaleiro morto-vivo", "Рыцарь-нежить", "亡灵骑士", "亡靈騎士" ) ); //  STR_deathknightA
Rows.Add( new TextEnemyRow( "STR_deathknightB" //64
		, "Death Knight", "Chevalier de la mort", "Cavaliere della morte", "Todesritter", "Caballero de la muerte", "Cavaleiro da morte", "Рыцарь смерти", "死亡骑士", "死亡騎士" ) ); //  STR_deathknightB
Rows.Add( new TextEnemyRow( "STR_deathknightC" //65
		, "Death Knight Champion", "Champion chevalier de la mort", "Cavaliere della morte campione", "Todesritter-Streiter", "Caballero campeón de la muerte", "Cavaleiro da morte campeão", "Рыцарь смерти-чемпион", "精英死亡骑士", "精英死亡騎士" ) ); //  STR_deathknightC
Rows.Add( new TextEnemyRow( "STR_deathknightDboss" //66
		, "Chaos Knight", "Chevalier du chaos", "Cavaliere del caos", "Chaosritter", "Caballero del Caos", "Cavaleiro do caos", "Рыцарь хаоса", "混沌骑士", "混沌騎士" ) ); //  STR_deathknightDboss
Rows.Add( new TextEnemyRow( "STR_demonA" //67
		, "Demon", "Démon", "Demone", "Dämon", "Demonio", "Demônio", "Демон", "恶魔", "惡魔" ) ); //  STR_demonA
Rows.Add( new TextEnemyRow( "STR_demonB" //68
		, "Ember Demon", "Démon de braise", "Demone delle braci", "Glutdämon", "Demonio de ascuas", "Demônio de brasa", "Янтарный демон", "灰烬恶魔", "灰燼惡魔" ) ); //  STR_demonB
Rows.Add( new TextEnemyRow( "STR_dragonflyA" //69
		, "Swamp Fly", "Mouche des marais", "Mosca della palude", "Sumpffliege", "Mosca de ciénaga", "Mosca-do-pântano", "Болотная муха", "沼泽苍蝇", "沼澤蒼蠅" ) ); //  STR_dragonflyA
Rows.Add( new TextEnemyRow( "STR_dragonflyB" //70
		, "Large Swamp Fly", "Grosse mouche des marais", "Grande mosca della palude", "Große Sumpffliege", "Mosca de ciénaga grande", "Mosca-do-pântano enorme", "Большая болотная муха", "巨型沼泽苍蝇", "巨型沼澤蒼蠅" ) ); //  STR_dragonflyB
Rows.Add( new TextEnemyRow( "STR_druidA" //71
		, "Druid", "Druide", "Druido", "Druidin", "Druida", "Druidesa", "Друид", "德鲁伊", "德魯伊" ) ); //  STR_druidA
Rows.Add( new TextEnemyRow( "STR_druidB" //72
		, "Druid", "Druide", "Druido", "Druidin", "Druida", "Druidesa", "Друид", "德鲁伊", "德魯伊" ) ); //  STR_druidB
Rows.Add( new TextEnemyRow( "STR_drycorpseA" //73
		, "Dry Corpse", "Dépouille desséchée", "Cadavere secco", "Trockene Leiche", "Cadáver sediento", "Cadáver seco", "Иссохший труп", "干尸", "乾屍" ) ); //  STR_drycorpseA
Rows.Add( new TextEnemyRow( "STR_drycorpseB" //74
		, "Parched Corpse", "Cadavre assoiffé", "Cadavere rinsecchito", "Verdorrte Leiche", "Cadáver seco", "Cadáver encarquilhado", "Полуистлевший труп", "焦干尸体", "焦乾屍體" ) ); //  STR_drycorpseB
Rows.Add( new TextEnemyRow( "STR_drycorpseC" //75
		, "Cursed Corpse", "Dépouille maudite", "Cadavere maledetto", "Verfluchte Leiche", "Cadáver maldito", "Cadáver maldito", "Проклятый труп", "咒缚干尸", "咒縛乾屍" ) ); //  STR_drycorpseC
Rows.Add( new TextEnemyRow( "STR_foxFighter" //76
		, "Forest Gnoll", "Gnoll sylvain", "Gnoll della foresta", "Waldgnoll", "Gnoll del bosque", "Gnoll da floresta", "Лесной гнолл", "森林豺狼人", "森林豺狼人" ) ); //  STR_foxFighter
Rows.Add( new TextEnemyRow( "STR_foxFighterB" //77
		, "Forest Gnoll", "Gnoll sylvain", "Gnoll della foresta", "Waldgnoll", "Gnoll del bosque", "Gnoll da floresta", "Лесной гнолл", "森林豺狼人", "森林豺狼人" ) ); //  STR_foxFighterB
Rows.Add( new TextEnemyRow( "STR_foxshamanA" //78
		, "Forest Shaman", "Chaman sylvain", "Sciamano della foresta", "Waldschamane", "Chamán del bosque", "Xamã da floresta", "Лесной шаман", "森林萨满", "森林薩滿" ) ); //  STR_foxshamanA
Rows.Add( new TextEnemyRow( "STR_ghostA" //79
		, "Ghost", "Fantôme", "Fantasma", "Geist", "Fantasma", "Fantasma", "Привидение", "鬼魅", "鬼魅" ) ); //  STR_ghostA
Rows.Add( new TextEnemyRow( "STR_ghostB" //80
		, "Scary Ghost", "Fantôme effrayant", "Fantasma spaventoso", "Furchterregender Geist", "Fantasma temible", "Fantasma assustador", "Страшное привидение", "骇人鬼魅", "駭人鬼魅" ) ); //  STR_ghostB
Rows.Add( new TextEnemyRow( "STR_ghostC" //81
		, "Banshee", "Banshee", "Banshee", "Todesfee", "Banshee", "Banshee", "Банши", "女妖", "女妖" ) ); //  STR_ghostC
Rows.Add( new TextEnemyRow( "STR_goblinA" //82
		, "Goblin Fighter", "Combattant gobelin", "Combattente goblin", "Koboldkämpfer", "Luchador duende", "Combatente goblin", "Гоблин-боец", "地精战士", "地精戰士" ) ); //  STR_goblinA
Rows.Add( new TextEnemyRow( "STR_goblinB" //83
		, "Goblin Archer", "Archer gobelin", "Arciere goblin", "Koboldbogenschütze", "Arquero duende", "Arqueiro goblin", "Гоблин-лучник", "地精弓箭手", "地精弓箭手" ) ); //  STR_goblinB
Rows.Add( new TextEnemyRow( "STR_goblinC" //84
		, "Goblin Shaman", "Chaman gobelin", "Sciamano goblin", "Koboldschamane", "Chamán duende", "Xamã goblin", "Гоблин-шаман", "地精萨满", "地精薩滿" ) ); //  STR_goblinC
Rows.Add( new TextEnemyRow( "STR_goblinD" //85
		, "Goblin Warrior", "Guerrier gobelin", "Guerriero goblin", "Koboldkrieger", "Guerrero duende", "Guerreiro goblin", "Гоблин-воин", "地精勇士", "地精勇士" ) ); //  STR_goblinD
Rows.Add( new TextEnemyRow( "STR_goblinE" //86
		, "Goblin Assassin", "Assassin gobelin", "Assassino goblin", "Koboldassassine", "Asesino duende", "Assassino goblin", "Гоблин-убийца", "地精刺客", "地精刺客" ) ); //  STR_goblinE
Rows.Add( new TextEnemyRow( "STR_hagA" //87
		, "Hag", "Harpie", "Megera", "Hexe", "Hechicera", "Bruxa", "Колдунья", "女巫", "女巫" ) ); //  STR_hagA
Rows.Add( new TextEnemyRow( "STR_hagB" //88
		, "Sea Hag", "Harpie des mers", "Megera di mare", "Seehexe", "Hechicera de mar", "Bruxa do mar", "Морская колдунья", "海女巫", "海女巫" ) ); //  STR_hagB
Rows.Add( new TextEnemyRow( "STR_hagC" //89
		, "Black Hag", "Harpie noire", "Megera nera", "Schwarze Hexe", "Hechicera negra", "Bruxa negra", "Черная колдунья", "黑女巫", "黑女巫" ) ); //  STR_hagC
Rows.Add( new TextEnemyRow( "STR_harazuelBoss1" //90
		, "Harazuel High Guard", "Haute garde d'Harazuel", "Guardia di alto grado di Harazuel", "Hohewächterin von Harazuel", "Guardia superior de Harazuel", "Guarda superiora de Harazuel", "Высшая стражница Харазула", "哈拉泽埃尔精英护卫", "哈拉澤埃爾精英護衛" ) ); //  STR_harazuelBoss1
Rows.Add( new TextEnemyRow( "STR_harazuelBoss2" //91
		, "Ice Revenant", "Revenant de glace", "Redivivo di ghiaccio", "Eis-Wiedergänger", "Aparición de hielo", "Aparição de gelo", "Дух льда", "复生冰魂", "重生冰魂" ) ); //  STR_harazuelBoss2
Rows.Add( new TextEnemyRow( "STR_harazuelBoss3" //92
		, "Fire Revenant", "Revenant de feu", "Redivivo di fuoco", "Feuer-Wiedergänger", "Aparición de fuego", "Aparição de fogo", "Дух огня", "复生焰魂", "重生焰魂" ) ); //  STR_harazuelBoss3
Rows.Add( new TextEnemyRow( "STR_harazuelBoss4" //93
		, "Lightning Revenant", "Revenant d'éclairs", "Redivivo del fulmine", "Blitz-Wiedergänger", "Aparición de relámpago", "Aparição de raio", "Дух молнии", "复生电魂", "重生電魂" ) ); //  STR_harazuelBoss4
Rows.Add( new TextEnemyRow( "STR_harazuelMinionB" //94
		, "Frost Knight", "Chevalier de givre", "Cavaliere del gelo", "Frostritter", "Caballero de escarcha", "Cavaleiro gélido", "Ледяной рыцарь", "冰霜骑士", "冰霜騎士" ) ); //  STR_harazuelMinionB
Rows.Add( new TextEnemyRow( "STR_harazuelMinionC" //95
		, "Deadeye", "Œil de lynx", "Tiratore", "Todesauge", "Tirador certero", "Cegueta", "Меткий глаз", "神枪手", "神槍手" ) ); //  STR_harazuelMinionC
Rows.Add( new TextEnemyRow( "STR_harazuelMinionD" //96
		, "Corrupted Mystic", "Mystique corrompu", "Mistico corrotto", "Verdorbener Mystiker", "Místico corrupto", "Místico corrompido", "Извращенный мистик", "腐化之灵", "腐化之靈" ) ); //  STR_harazuelMinionD
Rows.Add( new TextEnemyRow( "STR_hawkA" //97
		, "Thunder Hawk", "Faucon de tonnerre", "Falco del tuono", "Donnerfalke", "Halcón de trueno", "Águia-do-trovão", "Сокол грома", "雷鸣之鹰", "雷鳴之鷹" ) ); //  STR_hawkA
Rows.Add( new TextEnemyRow( "STR_hawkB" //98
		, "Lightning Hawk", "Faucon d'éclairs", "Falco del fulmine", "Blitzfalke", "Halcón de relámpago", "Águia-do-raio", "Сокол молнии", "闪电之鹰", "閃電之鷹" ) ); //  STR_hawkB
Rows.Add( new TextEnemyRow( "STR_impA" //99
		, "Vale Imp", "Lutin du vallon", "Imp della valle", "Talkobold", "Duende del valle", "Diabrete do vale", "Бес из канавы", "山谷小妖", "山谷小妖" ) ); //  STR_impA
Rows.Add( new TextEnemyRow( "STR_impB" //100
		, "Bastard Imp", "Lutin bâtard", "Imp bastardo", "Bastardkobold", "Duende bastardo", "Diabrete bastardo", "Бес-бастард", "杂种小妖", "雜種小妖" ) ); //  STR_impB
Rows.Add( new TextEnemyRow( "STR_impC" //101
		, "Bone Imp", "Lutin d'os", "Imp d'ossa", "Knochenkobold", "Duende de hueso", "Diabrete de osso", "Костяной бес", "骨头小妖", "骨頭小妖" ) ); //  STR_impC
Rows.Add( new TextEnemyRow( "STR_impD" //102
		, "Faerie Imp", "Lutin féérique", "Imp fatato", "Feenkobold", "Duende de las hadas", "Diabrete-fada", "Волшебный бес", "仙境小妖", "仙境小妖" ) ); //  STR_impD
Rows.Add( new TextEnemyRow( "STR_krakenHead" //103
		, "The Mighty Kraken", "Le tout-puissant Kraken", "Il potente Kraken", "Der Mächtige Krake", "El Poderoso Kraken", "O poderoso Kraken", "Могучий кракен", "凶猛海怪", "兇猛海怪" ) ); //  STR_krakenHead
Rows.Add( new TextEnemyRow( "STR_krakenTentacle" //104
		, "Tentacle", "Tentacule", "Tentacolo", "Tentakel", "Tentáculo", "Tentáculo", "Щупальце", "触须怪", "觸鬚怪" ) ); //  STR_krakenTentacle
Rows.Add( new TextEnemyRow( "STR_krakenTentacleMirror" //105
		, "Tentacle", "Tentacule", "Tentacolo", "Tentakel", "Tentáculo", "Tentáculo", "Щупальце", "触须怪", "觸鬚怪" ) ); //  STR_krakenTentacleMirror
Rows.Add( new TextEnemyRow( "STR_leprechaunA" //106
		, "Leprechaun", "Farfadet", "Leprecauno", "Leprechaun", "Leprechaun", "Duende", "Лепрекон", "小妖精", "小妖精" ) ); //  STR_leprechaunA
Rows.Add( new TextEnemyRow( "STR_leprechaunB" //107
		, "Gold Leprechaun", "Farfadet doré", "Leprecauno d'oro", "Gold-Leprechaun", "Leprechaun de oro", "Duende do ouro", "Золотой лепрекон", "盗宝小妖精", "黃金小妖精" ) ); //  STR_leprechaunB
Rows.Add( new TextEnemyRow( "STR_lichA" //108
		, "Lich", "Liche", "Lich", "Lich", "Liche", "Lich", "Лич", "巫妖", "巫妖" ) ); //  STR_lichA
Rows.Add( new TextEnemyRow( "STR_lizardmanA" //109
		, "Bogling", "Mauvais esprit", "Bogling", "Moorling", "Criatura del pantano", "Pantaneiro", "Бесенок", "蜥蜴妖", "蜥蜴妖" ) ); //  STR_lizardmanA
Rows.Add( new TextEnemyRow( "STR_mageImpA" //110
		, "Imp Magi", "Magi lutin", "Imp mago", "Koboldmagus", "Duende brujo", "Diabrete mago", "Бес-чародей", "小妖法师", "小妖法師" ) ); //  STR_mageImpA
Rows.Add( new TextEnemyRow( "STR_mageImpB" //111
		, "Imp Prophet", "Prophète lutin", "Imp profeta", "Koboldprophet", "Duende profeta", "Diabrete profeta", "Бес-пророк", "小妖先知", "小妖先知" ) ); //  STR_mageImpB
Rows.Add( new TextEnemyRow( "STR_mimicA" //112
		, "Mimic", "Coffre piégé", "Replica", "Mimik", "Imitación", "Imitação", "Мимик", "宝箱怪", "寶箱怪" ) ); //  STR_mimicA
Rows.Add( new TextEnemyRow( "STR_mimicB" //113
		, "Silver Mimic", "Coffre piégé en argent", "Replica d'argento", "Silbermimik", "Imitación de plata", "Imitação de prata", "Серебряный мимик", "银质宝箱怪", "銀質\u200B\u200B寶箱怪" ) ); //  STR_mimicB
Rows.Add( new TextEnemyRow( "STR_mimicC" //114
		, "Gold Mimic", "Coffre piégé en or", "Replica d'oro", "Goldmimik", "Imitación de oro", "Imitação de ouro", "Золотой мимик", "黄金宝箱怪", "黃金寶箱怪" ) ); //  STR_mimicC
Rows.Add( new TextEnemyRow( "STR_mindflayerA" //115
		, "Mind Bender", "Torve-esprit", "Manipolatore delle menti", "Geistbeuger", "Perturbador de la mente", "Dominador mental", "Поработитель разума", "心灵扭曲者", "心靈扭曲者" ) ); //  STR_mindflayerA
Rows.Add( new TextEnemyRow( "STR_mindflayerB" //116
		, "Mind Melter", "Fondeur de l'esprit", "Scioglitore delle menti", "Geistschmelzer", "Derritementes", "Derretedor mental", "Омрачитель разума", "心灵融化者", "心靈融化者" ) ); //  STR_mindflayerB
Rows.Add( new TextEnemyRow( "STR_mindflayerBossA" //117
		, "Mind Lord", "Seigneur de l'esprit", "Padrone delle menti", "Geistlord", "Señor de la mente", "Lorde mental", "Властитель разума", "心灵领主", "心靈領主" ) ); //  STR_mindflayerBossA
Rows.Add( new TextEnemyRow( "STR_minionScourgeB" //118
		, "Bandit Henchman", "Sbire des bandits", "Seguace bandito", "Banditenscherge", "Secuaz de bandido", "Capanga bandido", "Прихвостень разбойников", "强盗副手", "強盜副手" ) ); //  STR_minionScourgeB
Rows.Add( new TextEnemyRow( "STR_minionScourgeC" //119
		, "Backup Band", "Groupe de secours", "Banda di riserva", "Begleitband", "Banda de acompañamiento", "Bando de reforço", "Группа «На подхвате»", "后援乐队", "後援樂隊" ) ); //  STR_minionScourgeC
Rows.Add( new TextEnemyRow( "STR_minionScourgeC2" //120
		, "Backup Band", "Groupe de secours", "Banda di riserva", "Begleitband", "Banda de acompañamiento", "Bando de reforço", "Группа «На подхвате»", "后援乐队", "後援樂隊" ) ); //  STR_minionScourgeC2
Rows.Add( new TextEnemyRow( "STR_minionScourgeF" //121
		, "Enslaved Soul", "Âme asservie", "Anima asservita", "Versklavte Seele", "Alma esclavizada", "Alma escravizada", "Порабощенный дух", "奴役灵魂", "奴役靈魂" ) ); //  STR_minionScourgeF
Rows.Add( new TextEnemyRow( "STR_minionScourgeH" //122
		, "Lava Golem", "Golem de lave", "Golem di lava", "Lavagolem", "Gólem de lava", "Golem de lava", "Лавовый голем", "熔火魔像", "熔火魔像" ) ); //  STR_minionScourgeH
Rows.Add( new TextEnemyRow( "STR_mummyA" //123
		, "Mummy", "Momie", "Mummia", "Mumie", "Momia", "Múmia", "Мумия", "木乃伊", "木乃伊" ) ); //  STR_mummyA
// This id string ends in a space, so it is not spelled like the enum member STR_mummyB. Lookups
// reach rows by enum position, not by this string, so GetRow(rowIds.STR_mummyB) still returns this
// row at index 123. Only code that compares a row's stored id text with the enum name would see
// the two differ.
Rows.Add( new TextEnemyRow( "STR_mummyB " //124
		, "Psychotic Mummy", "Momie psychotique", "Mummia psicotica", "Psychotische Mumie", "Momia psicótica", "Múmia psicótica", "Безумная мумия", "通灵木乃伊", "通靈木乃伊" ) ); //  STR_mummyB 
Rows.Add( new TextEnemyRow( "STR_mummyBossA" //125
		, "Mummy Lord", "Seigneur momie", "Lord mummia", "Mumienlord", "Señor de las momias", "Lorde múmia", "Мумия правителя", "木乃伊领主", "木乃伊領主" ) ); //  STR_mummyBossA
Rows.Add( new TextEnemyRow( "STR_mummyBossB" //126
		, "Mummy Lord", "Seigneur momie", "Lord mummia", "Mumienlord", "Señor de las momias", "Lorde múmia", "Мумия правителя", "木乃伊领主", "木乃伊領主" ) ); //  STR_mummyBossB
Rows.Add( new TextEnemyRow( "STR_mummyBossC" //127
		, "Mummy Lord", "Seigneur momie", "Lord mummia", "Mumienlord", "Señor de las momias", "Lorde múmia", "Мумия правителя", "木乃伊领主", "木乃伊領主" ) ); //  STR_mummyBossC
Rows.Add( new TextEnemyRow( "STR_ogreA" //128
		, "Ogre", "Ogre", "Orco", "Oger", "Ogro", "Ogro", "Огр", "食人魔", "食人魔" ) ); //  STR_ogreA
Rows.Add( new TextEnemyRow( "STR_ogreB" //129
		, "Ogre Brute", "Brute ogre", "Orco bruto", "Ogerbrutalo", "Ogro salvaje", "Ogro bruto", "Огр-дикарь", "狂暴食人魔", "狂暴食人魔" ) ); //  STR_ogreB
Rows.Add( new TextEnemyRow( "STR_owlbearA" //130
		, "Young Owlbear", "Jeune ours-hibou", "Giovane guforso", "Junger Eulenbär", "Buhoso joven", "Ursoruja jovem", "Молодой совомедведь", "幼年枭兽", "幼年梟獸" ) ); //  STR_owlbearA
Rows.Add( new TextEnemyRow( "STR_owlbearB" //131
		, "Owlbear", "Ours-hibou", "Guforso", "Eulenbär", "Buhoso", "Ursoruja", "Совомедведь", "枭兽", "梟獸" ) ); //  STR_owlbearB
Rows.Add( new TextEnemyRow( "STR_pirateA" //132
		, "Swashbuckler", "Fieffé forban", "Smargiasso", "Freibeuter", "Espadachín", "Marujo", "Головорез", "亡命海盗", "亡命海盜" ) ); //  STR_pirateA
Rows.Add( new TextEnemyRow( "STR_pirateB" //133
		, "Buccaneer", "Boucanière", "Bucaniere", "Freibeuterin", "Bucanera", "Bucaneira", "Пиратка", "皇家海盗", "皇家海盜" ) ); //  STR_pirateB
Rows.Add( new TextEnemyRow( "STR_plantA" //134
		, "Forest Nibbler", "Rogneuse sylvaine", "Morsicatore della foresta", "Waldnager", "Mordisqueador del bosque", "Mordedor da floresta", "Лесной зубастик", "森林食人花", "森林食人花" ) ); //  STR_plantA
Rows.Add( new TextEnemyRow( "STR_plantB" //135
		, "Swamp Chomper", "Mâchouilleuse des marais", "Masticatore della palude", "Sumpffresser", "Mascador de la ciénaga", "Serrador do pântano", "Болотный чавкун", "沼泽食人花", "沼澤食人花" ) ); //  STR_plantB
Rows.Add( new TextEnemyRow( "STR_ratthiefA" //136
		, "Cutpurse", "Vide-gousset", "Borsaiolo", "Beutelschneider", "Ratero", "Punguista", "Карманник", "扒手", "扒手" ) ); //  STR_ratthiefA
Rows.Add( new TextEnemyRow( "STR_ratthiefB" //137
		, "Scamp", "Fripon", "Peste", "Schuft", "Bribón", "Brincalhão", "Негодяй", "流氓", "流氓" ) ); //  STR_ratthiefB
Rows.Add( new TextEnemyRow( "STR_rocA" //138
		, "Roc", "Roc", "Roc", "Vogel Rock", "Rocho", "Roca", "Птица Рух", "大鹏", "大鵬" ) ); //  STR_rocA
Rows.Add( new TextEnemyRow( "STR_rocB" //139
		, "Fire Roc", "Roc de feu", "Roc del fuoco", "Feuervogel Rock", "Rocho de fuego", "Roca de fogo", "Огненная птица Рух", "火焰大鹏", "火焰大鵬" ) ); //  STR_rocB
Rows.Add( new TextEnemyRow( "STR_scourgeB" //140
		, "The Bandit King", "Le Roi des bandits", "Il re dei banditi", "Der Banditenkönig", "El rey de los bandidos", "Rei bandido", "Король разбойников", "强盗之王", "強盜之王" ) ); //  STR_scourgeB
Rows.Add( new TextEnemyRow( "STR_scourgeC" //141
		, "The Royal Droll", "Le Bouffon royal", "Il buffone reale", "Der Königliche Hanswurst", "El bufón real", "Folgazão real", "Королевский паяц", "皇家小丑", "皇家小丑" ) ); //  STR_scourgeC
Rows.Add( new TextEnemyRow( "STR_scourgeD" //142
		, "The Foul Priestess", "L'ignoble Prêtresse", "La sacerdotessa folle", "Die Garstige Priesterin", "La sacerdotisa infame", "A sacerdotisa maligna", "Порочная жрица", "邪秽祭司", "邪穢祭司" ) ); //  STR_scourgeD
Rows.Add( new TextEnemyRow( "STR_scourgeE" //143
		, "The Old One", "L'Ancien", "Il vecchio", "Der Alte", "La más vieja", "O Antigo", "Древний", "时间长者", "時間長者" ) ); //  STR_scourgeE
Rows.Add( new TextEnemyRow( "STR_scourgeF" //144
		, "The Hangman", "Le Bourreau", "Il boia", "Der Henker", "El verdugo", "Carrasco", "Палач", "绞刑酷吏", "絞刑酷吏" ) ); //  STR_scourgeF
Rows.Add( new TextEnemyRow( "STR_scourgeG" //145
		, "Fergus the Mad", "Fergus le Fou", "Fergus il pazzo", "Fergus der Irre", "Fergus el Loco", "Fergus, o louco", "Безумный Фергюс", "疯子费格斯", "瘋子費格斯" ) ); //  STR_scourgeG
Rows.Add( new TextEnemyRow( "STR_scourgeH" //146
		, "Coal Heart", "Cœur de charbon", "Cuore di carbone", "Kohleherz", "Corazón de carbón", "Coração de Carvão", "Черное сердце", "煤炭之心", "煤炭之心" ) ); //  STR_scourgeH
Rows.Add( new TextEnemyRow( "STR_seagullA" //147
		, "Dire Gull", "Mouette funeste", "Metagabbiano", "Fatale Möwe", "Gaviota ominosa", "Gaivota-terrível", "Ужасная чайка", "恐怖海鸥", "恐怖海鷗" ) ); //  STR_seagullA
Rows.Add( new TextEnemyRow( "STR_skellyA" //148
		, "Bone Fighter", "Combattant d'os", "Combattente d'ossa", "Knochenkämpfer", "Luchador de hueso", "Combatente de osso", "Костяной боец", "骸骨战士", "骸骨戰士" ) ); //  STR_skellyA
Rows.Add( new TextEnemyRow( "STR_skellyB" //149
		, "Bone Archer", "Archer d'os", "Arciere d'ossa", "Knochenbogenschütze", "Arquero de hueso", "Arqueiro de osso", "Костяной лучник", "骸骨弓手", "骸骨弓手" ) ); //  STR_skellyB
Rows.Add( new TextEnemyRow( "STR_skellyBardA" //150
		, "Bone Bard", "Barde d'os", "Bardo d'ossa", "Knochenbarde", "Bardo de hueso", "Bardo de osso", "Костяной бард", "骸骨吟游诗人", "骸骨吟遊詩人" ) ); //  STR_skellyBardA
Rows.Add( new TextEnemyRow( "STR_skellyC" //151
		, "Bone Soldier", "Soldat d'os", "Soldato d'ossa", "Knochensoldat", "Soldado de hueso", "Soldado de osso", "Костяной солдат", "骸骨军士", "骸骨軍士" ) ); //  STR_skellyC
Rows.Add( new TextEnemyRow( "STR_skellyD" //152
		, "Bone Warrior", "Guerrier d'os", "Guerriero d'ossa", "Knochenkrieger", "Guerrero de hueso", "Guerreiro de osso", "Костяной воин", "骸骨勇士", "骸骨勇士" ) ); //  STR_skellyD
Rows.Add( new TextEnemyRow( "STR_skellyE" //153
		, "Boner", "Osseux", "Pelleossa", "Knochiger", "Deshuesador", "Osseiro", "Костяшка", "骸骨斗士", "骸骨鬥士" ) ); //  STR_skellyE
Rows.Add( new TextEnemyRow( "STR_skellyF" //154
		, "Bone Lord", "Seigneur d'os", "Lord d'ossa", "Knochenlord", "Señor del hueso", "Lorde de osso", "Костяной король", "骸骨领主", "骸骨領主" ) ); //  STR_skellyF
Rows.Add( new TextEnemyRow( "STR_skellymageA" //155
		, "Bone Trickster", "Entourloupeur d'os", "Prestigiatore d'ossa", "Knochengauner", "Embaucador de hueso", "Ladino de osso", "Костяной трикстер", "骸骨欺诈师", "骸骨欺詐師" ) ); //  STR_skellymageA
Rows.Add( new TextEnemyRow( "STR_skellymageB" //156
		, "Bone Charmer", "Charmeur d'os", "Incantatore d'ossa", "Knochencharmeur", "Encantador de hueso", "Encantador de osso", "Костяной заклинатель", "骸骨术士", "骸骨術士" ) ); //  STR_skellymageB
Rows.Add( new TextEnemyRow( "STR_skellymageC" //157
		, "Bone Magician", "Magicien d'os", "Illusionista d'ossa", "Knochenzauberer", "Hechicero de hueso", "Bruxo de osso", "Костяной колдун", "骸骨幻术师", "骸骨幻術師" ) ); //  STR_skellymageC
Rows.Add( new TextEnemyRow( "STR_skellymageD" //158
		, "Bone Mage", "Mage d'os", "Mago d'ossa", "Knochenmagier", "Brujo de hueso", "Mago de osso", "Костяной маг", "骸骨法师", "骸骨法師" ) ); //  STR_skellymageD
Rows.Add( new TextEnemyRow( "STR_skellymageE" //159
		, "Bone Wizard", "Sorcier d'os", "Stregone d'ossa", "Knochenzauberer", "Hechicero de hueso", "Feiticeiro de osso", "Костяной волшебник", "骸骨巫师", "骸骨巫師" ) ); //  STR_skellymageE
Rows.Add( new TextEnemyRow( "STR_swampmonsterA" //160
		, "Bog Monster", "Monstre des tourbières", "Mostro della palude", "Moormonster", "Monstruo del pantano", "Monstro do pântano", "Болотный монстр", "沼泽怪物", "沼澤怪物" ) ); //  STR_swampmonsterA
Rows.Add( new TextEnemyRow( "STR_thiefA" //161
		, "Thief", "Voleur", "Ladro", "Dieb", "Ladrón", "Ladrão", "Вор", "窃贼", "竊賊" ) ); //  STR_thiefA
Rows.Add( new TextEnemyRow( "STR_thiefB" //162
		, "Master Thief", "Maître voleur", "Ladro maestro", "Meisterdieb", "Maestro ladrón", "Mestre ladrão", "Вор-профессионал", "窃贼大师", "竊賊大師" ) ); //  STR_thiefB
Rows.Add( new TextEnemyRow( "STR_trollA" //163
		, "Forest Troll", "Troll sylvain", "Troll della foresta", "Waldtroll", "Trol del bosque", "Troll da floresta", "Лесной тролль", "森林巨魔", "森林巨魔" ) ); //  STR_trollA
Rows.Add( new TextEnemyRow( "STR_trollB" //164
		, "Bridge Troll", "Troll de pont", "Troll del ponte", "Brückentroll", "Trol del puente", "Troll da ponte", "Тролль из-под моста", "守桥巨魔", "守橋巨魔" ) ); //  STR_trollB
Rows.Add( new TextEnemyRow( "STR_trollBossA" //165
		, "Angry Troll", "Troll en colère", "Troll arrabbiato", "Wütender Troll", "Trol furioso", "Troll enfurecido", "Злой тролль", "暴怒巨魔", "暴怒巨魔" ) ); //  STR_trollBossA
Rows.Add( new TextEnemyRow( "STR_trollCaveA" //166
		, "Cave Troll", "Troll des cavernes", "Troll delle caverne", "Höhlentroll", "Trol de las cavernas", "Troll das cavernas", "Пещерный тролль", "洞穴巨魔", "洞穴巨魔" ) ); //  STR_trollCaveA
Rows.Add( new TextEnemyRow( "STR_trollCaveB" //167
		, "Lost Troll", "Troll perdu", "Troll perduto", "Verlorener Troll", "Trol perdido", "Troll perdido", "Потерявшийся тролль", "迷失巨魔", "迷失巨魔" ) ); //  STR_trollCaveB
Rows.Add( new TextEnemyRow( "STR_vexor" //168
		, "Vexor", "Vexor", "Vexor", "Vexor", "Vexor", "Vexor", "Вексор", "狂怒者", "狂怒者" ) ); //  STR_vexor
Rows.Add( new TextEnemyRow( "STR_wildmageA" //169
		, "Feral Mage", "Mage sauvage", "Mago selvaggio", "Wilder Magier", "Brujo fiero", "Mago feral", "Маг-зверь", "狂暴法师", "狂暴法師" ) ); //  STR_wildmageA
Rows.Add( new TextEnemyRow( "STR_wildmageB" //170
		, "Feral Warlock", "Démoniste sauvage", "Sciamano selvaggio", "Wilder Hexer", "Nigromante fiero", "Demonista feral", "Воин-зверь", "狂暴术士", "狂暴術士" ) ); //  STR_wildmageB
Rows.Add( new TextEnemyRow( "STR_wispA" //171
		, "Wisp", "Feu follet", "Sfera di luce", "Irrlicht", "Fuego fatuo", "Fogo-fátuo", "Висп", "小精灵", "小精靈" ) ); //  STR_wispA
Rows.Add( new TextEnemyRow( "STR_wispB" //172
		, "Wisp", "Feu follet", "Sfera di luce", "Irrlicht", "Fuego fatuo", "Fogo-fátuo", "Висп", "小精灵", "小精靈" ) ); //  STR_wispB
Rows.Add( new TextEnemyRow( "STR_witchA" //173
		, "Young Witch", "Jeune sorcière", "Strega giovane", "Junge Hexe", "Bruja joven", "Bruxa jovem", "Молодая ведьма", "魔女学徒", "魔女學徒" ) ); //  STR_witchA
Rows.Add( new TextEnemyRow( "STR_witchB" //174
		, "Cursed Witch", "Sorcière maudite", "Strega maledetta", "Verfluchte Hexe", "Bruja maldita", "Bruxa maldita", "Проклятая ведьма", "咒缚魔女", "咒縛魔女" ) ); //  STR_witchB
Rows.Add( new TextEnemyRow( "STR_wolfA" //175
		, "Timberwolf", "Loup des bois", "Lupo della foresta", "Timberwolf", "Lobo gris", "Lobo-cinzento", "Древесный волк", "森林狼", "森林狼" ) ); //  STR_wolfA
Rows.Add( new TextEnemyRow( "STR_wolfB" //176
		, "Dire Wolf", "Loup redoutable", "Metalupo", "Schreckenswolf", "Lobo gigante", "Lobo-terrível", "Ужасный волк", "恐怖之狼", "恐怖之狼" ) ); //  STR_wolfB
Rows.Add( new TextEnemyRow( "STR_wolfC" //177
		, "Crag Wolf", "Loup crag", "Lupo di roccia", "Felswolf", "Lobo de los peñascos", "Lobo-pedregulho", "Каменный волк", "巨岩之狼", "巨岩之狼" ) ); //  STR_wolfC
Rows.Add( new TextEnemyRow( "STR_wraithA" //178
		, "Wraith", "Spectre", "Spettro", "Gespenst", "Ira", "Assombração", "Дух", "幽灵", "幽靈" ) ); //  STR_wraithA
Rows.Add( new TextEnemyRow( "STR_wraithB" //179
		, "Dark Wraith", "Spectre sombre", "Spettro oscuro", "Dunkelgespenst", "Ira oscura", "Assombração negra", "Темный дух", "黑暗幽灵", "黑暗幽靈" ) ); //  STR_wraithB
Rows.Add( new TextEnemyRow( "STR_wraithC" //180
		, "Death Wraith", "Spectre mortel", "Spettro della morte", "Todesgespenst", "Ira mortífera", "Assombração da morte", "Дух смерти", "死亡幽灵", "死亡幽靈" ) ); //  STR_wraithC
Rows.Add( new TextEnemyRow( "STR_yetiA" //181
		, "Abominable Snowman", "Abominable homme des neiges", "Abominevole uomo delle nevi", "Abscheulicher Schneemann", "Abominable hombre de las nieves", "Pé grande", "Омерзительный снеговик", "凶恶雪人", "兇惡雪人" ) ); //  STR_yetiA
// Index 181. From here on, entries follow the order they were appended rather than alphabetical
// order, and each new row must still go in the same slot in rowIds and rowNames.
Rows.Add( new TextEnemyRow( "STR_minionScourgeD" //182
		, "Foul Servant", "Serviteur fétide", "Servo folle", "Garstiger Diener", "Sirviente infame", "Servo Horrendo", "Порочный слуга", "邪恶仆人", "邪惡僕人" ) ); //  STR_minionScourgeD
Rows.Add( new TextEnemyRow( "STR_scourgeA" //183
		, "Disciple", "Disciple", "Discepolo", "Jünger", "Discípulo", "Discípulo", "Послушник", "信徒", "信徒" ) ); //  STR_scourgeA
Rows.Add( new TextEnemyRow( "STR_scourgeI" //184
		, "Deimos", "Deimos", "Deimos", "Deimos", "Deimos", "Deimos", "Демис", "德米斯", "德米斯" ) ); //  STR_scourgeI
Rows.Add( new TextEnemyRow( "STR_scourgeJ" //185
		, "Twin Assassin", "Assassin jumeau", "Gemello assassino", "Zwillingsassassine", "Asesino gemelo", "Assassino Gêmeo", "Близнец-убийца", "双生刺客", "孖生刺客" ) ); //  STR_scourgeJ
Rows.Add( new TextEnemyRow( "STR_scourgeJ2" //186
		, "Twin Assassin", "Assassin jumeau", "Gemello assassino", "Zwillingsassassine", "Asesino gemelo", "Assassino Gêmeo", "Близнец-убийца", "双生刺客", "孖生刺客" ) ); //  STR_scourgeJ2
Rows.Add( new TextEnemyRow( "STR_fairyA" //187
		, "Pixie", "Fée", "Fatina", "Elfe", "Hada", "Fada", "Пикси", "小精灵", "小精靈" ) ); //  STR_fairyA
Rows.Add( new TextEnemyRow( "STR_fairyB" //188
		, "Ice Pixie", "Fée de glace", "Fatina di ghiaccio", "Eiselfe", "Hada de hielo", "Fada de Gelo", "Ледяной пикси", "冰之小精灵", "冰之小精靈" ) ); //  STR_fairyB
Rows.Add( new TextEnemyRow( "STR_fairyE" //189
		, "Fire Pixie", "Fée de feu", "Fatina di fuoco", "Feuerelfe", "Hada de fuego", "Fada de Fogo", "Огненный пикси", "火之小精灵", "火之小精靈" ) ); //  STR_fairyE
Rows.Add( new TextEnemyRow( "STR_fairyD" //190
		, "Lightning Pixie", "Fée d'éclairs", "Fatina di luce", "Blitzelfe", "Hada de relámpago", "Fada de Raio", "Грозовой пикси", "雷之小精灵", "雷之小精靈" ) ); //  STR_fairyD
Rows.Add( new TextEnemyRow( "STR_fairyC" //191
		, "Chaos Fairy", "Fée du chaos", "Fata del caos", "Chaosfee", "Hada del caos", "Fada do Caos", "Фея Хаоса", "混沌小精灵", "混沌小精靈" ) ); //  STR_fairyC
Rows.Add( new TextEnemyRow( "STR_beastmanD" //192
		, "Beastman Warlock", "Démoniste homme-bête", "Sciamano bestia", "Bestienmensch-Hexer", "Nigromante hombre-bestia", "Demonista homem-fera", "Зверочеловек-чернокнижник", "兽人术士", "獸人術士" ) ); //  STR_beastmanD
Rows.Add( new TextEnemyRow( "STR_wolfD" //193
		, "Frost Wolf", "Loup de givre", "Lupo del gelo", "Frostwolf", "Lobo de escarcha", "Lobo gélido", "Морозный волк", "冰霜之狼", "冰霜之狼" ) ); //  STR_wolfD
Rows.Add( new TextEnemyRow( "STR_bardC" //194
		, "Cornelius", "Cornelius", "Cornelius", "Cornelius", "Cornelius", "Cornelius", "Корнелиус", "巡林诗人", "巡林詩人" ) ); //  STR_bardC
Rows.Add( new TextEnemyRow( "STR_demonC" //195
		, "Demon Prince", "Prince démon", "Principe dei demoni", "Dämonenprinz", "Príncipe demonio", "Príncipe demônio", "Принц демонов", "恶魔王子", "惡魔王子" ) ); //  STR_demonC
Rows.Add( new TextEnemyRow( "STR_bearA" //196
		, "Grizzly Bear", "Grizzli", "Orso grizzly", "Grizzlybär", "Oso pardo", "Urso cinzento", "Медведь-гризли", "棕熊", "棕熊" ) ); //  STR_bearA
Rows.Add( new TextEnemyRow( "STR_bearB" //197
		, "Polar Bear", "Ours polaire", "Orso polare", "Eisbär", "Oso polar", "Urso polar", "Белый медведь", "北极熊", "北極熊" ) ); //  STR_bearB
Rows.Add( new TextEnemyRow( "STR_spiderA" //198
		, "Cave Spider", "Araignée des cavernes", "Ragno della caverna", "Höhlenspinne", "Araña de cueva", "Aranha da caverna", "Пещерный паук", "洞穴蜘蛛", "洞穴蜘蛛" ) ); //  STR_spiderA
Rows.Add( new TextEnemyRow( "STR_spiderB" //199
		, "Giant Spider", "Araignée géante", "Ragno gigante", "Riesenspinne", "Araña gigante", "Aranha gigante", "Гигантский паук", "巨型蜘蛛", "巨型蜘蛛" ) ); //  STR_spiderB
Rows.Add( new TextEnemyRow( "STR_spiderC" //200
		, "Frost Spider", "Araignée de givre", "Ragno del gelo", "Frostspinne", "Araña de escarcha", "Aranha gélida", "Морозный паук", "冰霜蜘蛛", "冰霜蜘蛛" ) ); //  STR_spiderC
Rows.Add( new TextEnemyRow( "STR_hobgoblinA" //201
		, "Hobgoblin", "Farfadet", "Hobgoblin", "Hobgoblin", "Trasgo", "Hobgoblin", "Хобгоблин", "妖怪", "妖怪" ) ); //  STR_hobgoblinA
Rows.Add( new TextEnemyRow( "STR_hobgoblinB" //202
		, "Hobgoblin", "Farfadet", "Hobgoblin", "Hobgoblin", "Trasgo", "Hobgoblin", "Хобгоблин", "妖怪", "妖怪" ) ); //  STR_hobgoblinB
Rows.Add( new TextEnemyRow( "STR_koboldA" //203
		, "Kobold", "Kobold", "Coboldo", "Wichtel", "Kobold", "Kobold", "Кобольд", "小妖", "小妖" ) ); //  STR_koboldA
Rows.Add( new TextEnemyRow( "STR_koboldB" //204
		, "Kobold", "Kobold", "Coboldo", "Wichtel", "Kobold", "Kobold", "Кобольд", "小妖", "小妖" ) ); //  STR_koboldB
Rows.Add( new TextEnemyRow( "STR_skullA" //205
		, "Chaotic Skull", "Crâne chaotique", "Scheletro Caotico", "Chaotischer Schädel", "Calavera caótica", "Caveira do caos", "Череп Хаоса", "混沌骷髅", "混沌骷髏" ) ); //  STR_skullA
Rows.Add( new TextEnemyRow( "STR_snowBeastA" //206
		, "Snow Beast", "Bête des neiges", "Bestia della Neve", "Schneebestie", "Bestia de nieve", "Fera da neve", "Снежный зверь", "雪兽", "雪獸" ) ); //  STR_snowBeastA
Rows.Add( new TextEnemyRow( "STR_snowBeastB" //207
		, "Snow Beast", "Bête des neiges", "Bestia della Neve", "Schneebestie", "Bestia de nieve", "Fera da neve", "Снежный зверь", "雪兽", "雪獸" ) ); //  STR_snowBeastB
Rows.Add( new TextEnemyRow( "STR_snowBeastC" //208
		, "Snow Beast", "Bête des neiges", "Bestia della Neve", "Schneebestie", "Bestia de nieve", "Fera da neve", "Снежный зверь", "雪兽", "雪獸" ) ); //  STR_snowBeastC
Rows.Add( new TextEnemyRow( "STR_cubeE" //209
		, "Ice Cube", "Bloc de glace", "Cubo di Ghiaccio", "Eiswürfel", "Cubo de hielo", "Cubo de gelo", "Ледяной куб", "冰块", "冰塊" ) ); //  STR_cubeE
Rows.Add( new TextEnemyRow( "STR_vampireA" //210
		, "Vampire", "Vampire", "Vampiro", "Vampir", "Vampiro", "Vampiro", "Вампир", "吸血鬼", "吸血鬼" ) ); //  STR_vampireA
Rows.Add( new TextEnemyRow( "STR_vampireB" //211
		, "Vampire Queen", "Reine des vampires", "Regina Vampiro", "Vampirkönigin", "Reina vampira", "Rainha vampira", "Королева вампиров", "吸血鬼女王", "吸血鬼女王" ) ); //  STR_vampireB
Rows.Add( new TextEnemyRow( "STR_hellhoundA" //212
		, "Hell Hound", "Molosse infernal", "Segugio dell'inferno", "Höllenhund", "Sabueso infernal", "Cão do inferno", "Адская гончая", "地狱猎犬", "地獄獵犬" ) ); //  STR_hellhoundA
Rows.Add( new TextEnemyRow( "STR_banditE" //213
		, "Bandit Captain", "Capitaine des bandits", "Capitano dei banditi", "Banditenhauptmann", "Capitán bandido", "Capitão bandido", "Атаман бандитов", "强盗头目", "強盜頭目" ) ); //  STR_banditE
Rows.Add( new TextEnemyRow( "STR_banditF" //214
		, "Bandit Captain", "Capitaine des bandits", "Capitano dei banditi", "Banditenhauptmann", "Capitán bandido", "Capitão bandido", "Атаман бандитов", "强盗头目", "強盜頭目" ) ); //  STR_banditF
Rows.Add( new TextEnemyRow( "STR_yetiB" //215
		, "Yeti", "Yéti", "Yeti", "Yeti", "Yeti", "Yeti", "Йети", "雪人", "雪人" ) ); //  STR_yetiB
Rows.Add( new TextEnemyRow( "STR_lichB" //216
		, "Lich Lord", "Seigneur liche", "Signore dei Lich", "Lichlord", "Señor liche", "Senhor Lich", "Лорд личей", "巫妖王", "巫妖王" ) ); //  STR_lichB
Rows.Add( new TextEnemyRow( "STR_pirateC" //217
		, "Pirate Captain", "Capitaine des pirates", "Capitano dei pirati", "Piratenkapitän", "Capitán pirata", "Capitão pirata", "Капитан пиратов", "海盗船长", "海盜船長" ) ); //  STR_pirateC
Rows.Add( new TextEnemyRow( "STR_ghoulA" //218
		, "Ghoul", "Goule", "Ghoul", "Ghul", "Gul", "Carniçal", "Упырь", "食尸鬼", "食屍鬼" ) ); //  STR_ghoulA
Rows.Add( new TextEnemyRow( "STR_ghoulB" //219
		, "Enraged Ghoul", "Goule enragée", "Ghoul furioso", "Zorniger Ghul", "Gul enfurecido", "Carniçal enfurecido", "Разъяренный упырь", "暴怒食尸鬼", "暴怒食屍鬼" ) ); //  STR_ghoulB
Rows.Add( new TextEnemyRow( "STR_frozenCorpseA" //220
		, "Frozen Corpse", "Cadavre gelé", "Cadavere congelato", "Gefrorene Leiche", "Cadáver congelado", "Cadáver congelado", "Замерзший труп", "冰冻僵尸", "冰凍殭屍" ) ); //  STR_frozenCorpseA
Rows.Add( new TextEnemyRow( "STR_skellyG" //221
		, "Bog Skelly", "Squelette des marais", "Scheletro della Palude", "Moorskelett", "Esqueleto del pantano", "Esqueleto do pântano", "Болотный скелет", "沼泽史凯利", "沼澤史凱利" ) ); //  STR_skellyG
Rows.Add( new TextEnemyRow( "STR_hagD" //222
		, "Frost Hag", "Harpie de givre", "Megera del gelo", "Frosthexe", "Arpía de escarcha", "Bruxa gelada", "Морозная колдунья", "冰霜女巫", "冰霜女巫" ) ); //  STR_hagD
Rows.Add( new TextEnemyRow( "STR_seagullB" //223
		, "Angry Gull", "Mouette en colère", "Gabbiano arrabbiato", "Wütende Möwe", "Gaviota furiosa", "Gaivota enfurecida", "Злобная чайка", "愤怒的海鸥", "憤怒的海鷗" ) ); //  STR_seagullB
Rows.Add( new TextEnemyRow( "STR_crowB" //224
		, "Raven", "Corbeau", "Corvo imperiale", "Rabe", "Cuervo", "Corvo", "Ворон", "渡鸦", "渡鴉" ) ); //  STR_crowB
Rows.Add( new TextEnemyRow( "STR_drownedCorpseA" //225
		, "Drowned Corpse", "Cadavre noyé", "Cadavere annegato", "Ertrunkener", "Cadáver ahogado", "Cadáver afundado", "Утопленник", "溺毙的尸体", "溺斃的屍體" ) ); //  STR_drownedCorpseA
Rows.Add( new TextEnemyRow( "STR_skellymageF" //226
		, "Bone Warlock", "Démoniste d'os", "Stregone d'ossa", "Knochenhexer", "Nigromante huesudo", "Demonista de osso", "Костяной колдун", "骨术士", "骨術士" ) ); //  STR_skellymageF
Rows.Add( new TextEnemyRow( "STR_witchC" //227
		, "Black Witch", "Sorcière noire", "Strega corvino", "Schwarze Hexe", "Bruja negra", "Bruxa negra", "Черная ведьма", "黑女巫", "黑女巫" ) ); //  STR_witchC
Rows.Add( new TextEnemyRow( "STR_snowGoblinA" //228
		, "Snow Goblin", "Gobelin des neiges", "Goblin della Neve", "Schneekobold", "Duende de nieve", "Goblin da neve", "Снежный гоблин", "雪哥布林", "雪哥布林" ) ); //  STR_snowGoblinA
Rows.Add( new TextEnemyRow( "STR_snowGoblinB" //229
		, "Snow Goblin", "Gobelin des neiges", "Goblin della Neve", "Schneekobold", "Duende de nieve", "Goblin da neve", "Снежный гоблин", "雪哥布林", "雪哥布林" ) ); //  STR_snowGoblinB
Rows.Add( new TextEnemyRow( "STR_snowGoblinC" //230
		, "Snow Goblin", "Gobelin des neiges", "Goblin della Neve", "Schneekobold", "Duende de nieve", "Goblin da neve", "Снежный гоблин", "雪哥布林", "雪哥布林" ) ); //  STR_snowGoblinC
Rows.Add( new TextEnemyRow( "STR_snowGoblinD" //231
		, "Snow Goblin Shaman", "Chaman gobelin des neiges", "Sacerdote Goblin della Neve", "Schneekobold-Schamane", "Chamán duende de nieve", "Xamã goblin da neve", "Шаман снежных гоблинов", "雪哥布林萨满", "雪哥布林薩滿" ) ); //  STR_snowGoblinD
Rows.Add( new TextEnemyRow( "STR_snowGoblinE" //232
		, "Snow Goblin Assassin", "Assassin gobelin des neiges", "Assassino Goblin della Neve", "Schneekobold-Assassine", "Asesino duende de nieve", "Assassino goblin da neve", "Снежный гоблин-убийца", "雪哥布林刺客", "雪哥布林刺客" ) ); //  STR_snowGoblinE
Rows.Add( new TextEnemyRow( "STR_pirateD" //233
		, "Tipsy Pirate", "Pirate pompette", "Pirata alticcio", "Beschwipster Pirat", "Pirata achispado", "Pirata bêbado", "Пьяный пират", "醉海盗", "醉海盜" ) ); //  STR_pirateD
Rows.Add( new TextEnemyRow( "STR_pirateE" //234
		, "Tipsy Pirate", "Pirate pompette", "Pirata alticcio", "Beschwipster Pirat", "Pirata achispado", "Pirata bêbado", "Пьяный пират", "醉海盗", "醉海盜" ) ); //  STR_pirateE
Rows.Add( new TextEnemyRow( "STR_fairyFountain" //235
		, "Fountain Fairy", "Fée des fontaines", "Fata della fontana", "Brunnenfee", "Hada de la fuente", "Fada da fonte", "Фея фонтана", "泉中仙女", "泉中仙女" ) ); //  STR_fairyFountain
// Index 235. Reached only by its own id, since a failed lookup here returns null and never falls
// back to this row.
Rows.Add( new TextEnemyRow( "STR_UnknownEnemy" //236
		, "Unknown Lifeform", "Forme de vie inconnue", "Forma di vita sconosciuta", "Unbekannte Lebensform", "Forma de vida desconocida", "Forma de vida desconhecida", "Неизвестная форма жизни", "未知生物", "未知生物" ) ); //  STR_UnknownEnemy
// The Chinese columns repeat across unrelated ids. 雪人 is used here and by STR_yetiB, and 小精灵 by
// both STR_wispA and STR_fairyA. Chinese text is therefore not a unique key even where the English
// differs.
Rows.Add( new TextEnemyRow( "STR_snowmanA" //237
		, "Snowman", "Bonhomme de neige", "Uomo delle Nevi", "Schneemann", "Muñeco de nieve", "Homem das neves", "Снеговик", "雪人", "雪人" ) ); //  STR_snowmanA
Rows.Add( new TextEnemyRow( "STR_snowmanB" //238
		, "Cursed Snowman", "Bonhomme de neige maudit", "Uomo delle Nevi maledetto", "Verfluchter Schneemann", "Muñeco de nieve maldito", "Homem das neves amaldiçoado", "Проклятый снеговик", "被诅咒的雪人", "被詛咒的雪人" ) ); //  STR_snowmanB
Rows.Add( new TextEnemyRow( "STR_crowC" //239
		, "Large Crow", "Gros corbeau", "Grande Corvo", "Große Krähe", "Cuervo grande", "Corvo grande", "Большая ворона", "大乌鸦", "大烏鴉" ) ); //  STR_crowC
Rows.Add( new TextEnemyRow( "STR_plantC" //240
		, "Poison Nibbler", "Rogneuse vénéneuse", "Morsicatore velenoso", "Giftnager", "Mordisqueador venenoso", "Cortador envenenado", "Ядовитый зубастик", "有毒的切片者", "有毒的切片者" ) ); //  STR_plantC
Rows.Add( new TextEnemyRow( "STR_koboldC" //241
		, "Kobold", "Kobold", "Coboldo", "Wichtel", "Kobold", "Kobold", "Кобольд", "小妖", "小妖" ) ); //  STR_koboldC
Rows.Add( new TextEnemyRow( "STR_hobgoblinC" //242
		, "Hobgoblin", "Farfadet", "Hobgoblin", "Hobgoblin", "Trasgo", "Hobgoblin", "Хобгоблин", "妖怪", "妖怪" ) ); //  STR_hobgoblinC
Rows.Add( new TextEnemyRow( "STR_bearC" //243
		, "Cave Bear", "Ours des cavernes", "Orso della caverna", "Höhlenbär", "Oso de las cavernas", "Urso das Cavernas", "Пещерный медведь", "洞熊", "洞熊" ) ); //  STR_bearC
Rows.Add( new TextEnemyRow( "STR_yetiBoss" //244
		, "Lonely Yeti", "Yéti Solitaire", "Yeti solitario", "Einsamer Yeti", "Yeti solitario", "Yeti solitário", "Одинокий йети", "孤独的雪人", "獨的雪人" ) ); //  STR_yetiBoss
Rows.Add( new TextEnemyRow( "STR_dragonFrost" //245
		, "Whitemoon", "Luneblanche", "Lunabianca", "Weißmond", "Lunablanca", "Luabranca", "Белая луна", "白月", "白月" ) ); //  STR_dragonFrost
Rows.Add( new TextEnemyRow( "STR_lizardmanB" //246
		, "Bogling", "Mauvais esprit", "Bogling", "Moorling", "Criatura del pantano", "Pantaneiro", "Бесенок", "蜥蜴妖", "蜥蜴妖" ) ); //  STR_lizardmanB
// Last row, index 246. After this line Rows.Count is 247, equal to the number of rowIds members
// and the length of rowNames.
Rows.Add( new TextEnemyRow( "STR_ogreC" //247
		, "Ogre Warlord", "Ogre seigneur", "Orco Signore della guerra", "Oger-Kriegsherr", "Ogro señor de la guerra", "Chefe de Guerra Ogro", "Огр-командир", "食人魔军阀", "食人魔軍閥" ) ); //  STR_ogreC
		}
		
		//	Preventing an automated singleton for thread safety
		private class NestedTextEnemy
		{
			/// <summary>
			/// The runtime initializes a static field once, even when several threads reach
			/// Instance together, so exactly one TextEnemy exists. Building all 247 rows of ten
			/// strings each happens during that single initialization.
			/// </summary>
			internal static readonly TextEnemy instance = new TextEnemy();
		}
		
		// the order of this enum is sorted and used for the row array TextEnemy.Rows, when referenceing a row, please use the member.
		// otherwise use TextEnemy.Instance.GetRow( "STR_assassinA" ) each time.
		public enum rowIds
		{
			/// <summary>
			/// Each member's value is its position counted from 0: STR_assassinA is 0 and STR_ogreC
			/// is 246. That gives 247 members, matching the 247 rows the constructor adds and the
			/// 247 entries of rowNames. Position, not spelling, sets the value, and the members
			/// from STR_minionScourgeD onward are not in alphabetical order. Inserting or removing
			/// a member anywhere shifts every later value. The Rows.Add call and the rowNames entry
			/// must then change at the same position, or every later lookup returns its neighbour's
			/// text. Member names must be unique, which keeps ids unique, but display text may
			/// repeat.
			/// </summary>
			STR_assassinA //Assassin[Assassin][Assassino][Assassine][Asesina][Assassina][Убийца][刺客][刺客]
, STR_assassinB //Shadow Assassin[Assassin de l'ombre][Assassino dell'ombra][Schattenassassine][Asesina sombría][Assassina sombria][Теневой убийца][暗影刺客][暗影刺客]
, STR_banditA //Bandit[Bandit][Bandito][Banditin][Bandido][Bandida][Разбойница][强盗][強盜]
, STR_banditB //Bandit[Bandit][Bandito][Bandit][Bandido][Bandido][Разбойник][强盗][強盜]
, STR_banditC //Desert Raider[Pillard du désert][Predone del deserto][Wüstenräuber][Saqueadora del desierto][Bandoleiro][Мародер-пустынник][沙盗][沙盜]
, STR_banditD //Desert Raider[Pillard du désert][Predone del deserto][Wüstenräuberin][Saqueadora del desierto][Bandoleira][Мародер-пустынница][沙盗][沙盜]
, STR_banditG //Bandit[Bandit][Bandito][Banditin][Bandido][Bandida][Разбойница][强盗][強盜]
, STR_banditH //Bandit[Bandit][Bandito][Bandit][Bandido][Bandido][Разбойник][强盗][強盜]
, STR_bardA //Evil Bard[Barde maléfique][Bardo malvagio][Gemeiner Barde][Bardo maligno][Bardo maligno][Злой бард][邪恶的吟游诗人][邪惡的吟遊詩人]
, STR_bardB //Wretched Bard[Barde abject][Bardo meschino][Elender Barde][Bardo miserable][Bardo miserável][Гнусный бард][恶毒的吟游诗人][惡毒的吟遊詩人]
, STR_batA //Bat[Chauve-souris][Pipistrello][Fledermaus][Murciélago][Morcego][Летучая мышь][蝙蝠][蝙蝠]
, STR_batB //Vampire Bat[Chauve-souris vampire][Pipistrello vampiro][Vampirfledermaus][Murciélago vampiro][Morcego vampiro][Летучая мышь-вампир][吸血蝙蝠][吸血蝙蝠]
, STR_batC //Lava Bat[Chauve-souris de lave][Pipistrello della lava][Lavafledermaus][Murciélago de lava][Morcego de lava][Летучая мышь лавы][熔岩蝙蝠][熔岩蝙蝠]
, STR_bearmanA //Warbear[Ours de guerre][Orso-guerriero][Kriegsbär][Oso de guerra][Urso de guerra][Боевой медведь][战熊][戰熊]
, STR_bearmanB //Warbear Champion[Champion ours de guerre][Orso-guerriero campione][Kriegsbär-Streiter][Oso de guerra campeón][Campeão de urso de guerra][Боевой медведь-чемпион][精英战熊][精英戰熊]
, STR_beastmanA //Beastman[Homme-bête][Uomo-bestia][Bestienmensch][Hombre-bestia][Homem-fera][Зверочеловек][兽人][獸人]
, STR_beastmanB //Beastman Warrior[Guerrier homme-bête][Uomo-bestia guerriero][Bestienmensch-Krieger][Hombre-bestia guerrero][Homem-fera guerreiro][Зверочеловек-воин][兽人勇士][獸人勇士]
, STR_beastmanC //Beastman Raider[Pillard homme-bête][Uomo-bestia predone][Bestienmensch-Räuber][Hombre-bestia saqueador][Homem-fera invasor][Зверочеловек-мародер][兽人袭击者][獸人襲擊者]
, STR_beeA //Bee[Abeille][Ape][Biene][Abeja][Abelha][Пчела][毒蜂][毒蜂]
, STR_beeB //Killer Bee[Abeille tueuse][Ape assassina][Killerbiene][Abeja asesina][Abelha assassina][Пчела-убийца][杀人蜂][殺人蜂]
, STR_beholderA //Watcher[Guetteur][Osservatore][Beobachter][Observador][Vigia][Сторож][监视者][監視者]
, STR_beholderB //Corruptor[Corrupteur][Corruttore][Verderber][Corruptor][Corruptor][Разрушитель][腐化者][腐化者]
, STR_birdA //Bloodbird[Oiseau-de-sang][Uccello di sangue][Blutvogel][Pájaro sanguinario][Pássaro-sangrento][Кровоптица][血燕][血燕]
, STR_bisonA //Bisontaur[Bisontaure][Bisontauro][Bisontaure][Bisontauro][Bisontauro][Бизонтавр][牛头怪][牛頭怪]
, STR_bisonB //Bisontaur Champion[Champion bisontaure][Bisontauro campione][Bisontauren-Streiter][Bisontauro campeón][Bisontauro campeão][Бизонтавр-чемпион][精英牛头怪][精英牛頭怪]
, STR_bisonUndead //Undead Bisontaur[Bisontaure mort-vivant][Bisontauro non-morto][Untoter Bisontaure][Bisontauro no muerto][Bisontauro morto-vivo][Бизонтавр-нежить][亡灵牛头怪][亡靈牛頭怪]
, STR_bisonUndeadEasy //Undead Bisontaur[Bisontaure mort-vivant][Bisontauro non-morto][Untoter Bisontaure][Bisontauro no muerto][Bisontauro morto-vivo][Бизонтавр-нежить][亡灵牛头怪][亡靈牛頭怪]
, STR_catmageA //Forest Mystic[Mystique sylvain][Mistico della foresta][Waldmystiker][Místico del bosque][Místico da floresta][Лесной мистик][森之秘灵][森之秘靈]
, STR_catmageB //Forest Protector[Protecteur sylvain][Protettore della foresta][Waldbeschützer][Protector del bosque][Protetor da floresta][Защитник леса][森之守卫][森之守衛]
, STR_chaosBeast //Chaos Beast[Bête du chaos][Bestia del caos][Chaosbestie][Bestia del Caos][Fera do Caos][Зверь Хаоса][混沌野兽][混沌野獸]
, STR_chaosHound //Chaos Hound[Molosse du chaos][Segugio del caos][Chaoshund][Sabueso del Caos][Cão do caos][Гончая Хаоса][混沌猎犬][混沌獵犬]
, STR_cragFire //Fire Crag[Crag de feu][Roccia del fuoco][Feuerfels][Peñasco de fuego][Pedregulho de fogo][Огненный булыжник][炎怒巨像][炎怒巨像]
, STR_cragHulk //Crag Hulk[Coque de crag][Colosso di roccia][Felshulk][Peñasco titánico][Casco de pedregulho][Булыжник-громила][岩石巨像][岩石巨像]
, STR_cragIce //Frost Crag[Crag de givre][Roccia del ghiaccio][Frostfels][Peñasco de escarcha][Pedregulho de gelo][Морозный булыжник][冰霜巨像][冰霜巨像]
, STR_cragLightning //Lightning Crag[Crag d'éclairs][Roccia del fulmine][Blitzfels][Peñasco de relámpago][Pedregulho de raio][Булыжник молний][雷鸣巨像][雷鳴巨像]
, STR_crowA //Dire Crow[Corbeau funeste][Metacorvo][Fatale Krähe][Cuervo ominoso][Corvo terrível][Ужасная ворона][暗魇之鸦][暗魘之鴉]
, STR_cubeA //Jelly Cube[Cube de gelée][Cubo di gelatina][Gallertwürfel][Cubo de gelatina][Cubo de geleca][Желекуб][果冻立方体][果凍立方體]
, STR_cubeB //Blue Jelly[Gelée bleue][Gelatina blu][Blauer Gallertwürfel][Gelatina azul][Geleca azul][Голубое желе][蓝色果冻][藍色果凍]
, STR_cubeBossD //Acid Jelly[Gelée acide][Gelatina acida][Saurer Gallertwürfel][Gelatina ácida][Geleca ácida][Кислотное желе][酸果冻][酸果凍]
, STR_cubeC //Red Jelly[Gelée rouge][Gelatina rossa][Roter Gallertwürfel][Gelatina roja][Geleca vermelha][Красное желе][红色果冻][紅色果凍]
, STR_cubeD //Acid Jelly[Gelée acide][Gelatina acida][Saurer Gallertwürfel][Gelatina ácida][Geleca ácida][Кислотное желе][酸果冻][酸果凍]
, STR_cultistA //Chaos Acolyte[Acolyte du chaos][Accolito del Caos][Chaos-Akolythin][Acólito del Caos][Acólita do caos][Служительница Хаоса][混沌侍僧][混沌侍僧]
, STR_cultistA2 //Chaos Acolyte[Acolyte du chaos][Accolito del Caos][Chaos-Akolyth][Acólito del Caos][Acólito do caos][Служитель Хаоса][混沌侍僧][混沌侍僧]
, STR_cultistA3 //Chaos Acolyte[Acolyte du chaos][Accolito del Caos][Chaos-Akolyth][Acólito del Caos][Acólito do caos][Служитель Хаоса][混沌侍僧][混沌侍僧]
, STR_cultistB //Chaos Soldier[Soldat du chaos][Soldato del Caos][Chaos-Soldatin][Soldado del Caos][Soldado do caos][Солдат Хаоса][混沌士兵][混沌士兵]
, STR_cultistBoss1 //Chaos Priestess[Prêtresse du chaos][Sacerdotessa del Caos][Chaos-Priesterin][Sacerdotisa del Caos][Sacerdotisa do caos][Жрица Хаоса][混沌女祭司][混沌女祭司]
, STR_cultistBoss2 //Fire Priestess[Prêtresse de feu][Sacerdotessa del Fuoco][Feuer-Priesterin][Sacerdotisa del fuego][Sacerdotisa do fogo][Жрица огня][火焰女祭司][火焰女祭司]
, STR_cultistBoss2B //Ice Priestess[Prêtresse de glace][Sacerdotessa del Ghiaccio][Eis-Priesterin][Sacerdotisa del hielo][Sacerdotisa de gelo][Жрица льда][寒冰女祭司][寒冰女祭司]
, STR_cultistBossA //Chaos Leader[Chef du chaos][Leader del Caos][Chaos-Anführer][Líder del Caos][Líder do caos][Предводитель Хаоса][混沌领袖][混沌領袖]
, STR_cultistC //Chaos Henchman[Sbire du chaos][Seguace del Caos][Chaos-Scherge][Secuaz del Caos][Capanga do caos][Приспешник Хаоса][混沌侍从][混沌侍從]
, STR_cultistC2 //Chaos Mage[Mage du chaos][Mago del Caos][Chaos-Magierin][Bruja del Caos][Maga do caos][Маг Хаоса][混沌法师][混沌法師]
, STR_cultistC3 //Chaos Warrior[Guerrier du chaos][Guerriero del Caos][Chaos-Krieger][Guerrero del Caos][Guerreiro do caos][Воин Хаоса][混沌勇士][混沌勇士]
, STR_cultistCB //Chaos Henchman[Sbire du chaos][Seguace del Caos][Chaos-Scherge][Secuaz del Caos][Capanga do caos][Приспешник Хаоса][混沌侍从][混沌侍從]
, STR_cultistCB2 //Chaos Mage[Mage du chaos][Mago del Caos][Chaos-Magierin][Bruja del Caos][Maga do caos][Маг Хаоса][混沌法师][混沌法師]
, STR_cultistCB3 //Chaos Warrior[Guerrier du chaos][Guerriero del Caos][Chaos-Krieger][Guerrero del Caos][Guerreiro do caos][Воин Хаоса][混沌勇士][混沌勇士]
, STR_cultistD //Chaos Protector[Protectrice du chaos][Protettore del Caos][Chaos-Beschützerin][Protectora del Caos][Protetora do caos][Защитница Хаоса][混沌守卫][混沌守衛]
, STR_cultistD2 //Chaos Wizard[Sorcier du chaos][Stregone del Caos][Chaos-Zauberer][Hechicero del Caos][Feiticeiro do caos][Волшебник Хаоса][混沌巫师][混沌巫師]
, STR_cultistD3 //Chaos Warrior[Guerrier du chaos][Guerriero del Caos][Chaos-Krieger][Guerrero del Caos][Guerreiro do caos][Воин Хаоса][混沌勇士][混沌勇士]
, STR_cultistE //Chaos Fanatic[Fanatique du chaos][Fanatico del Caos][Chaos-Fanatiker][Fanático del Caos][Fanático do caos][Фанатик Хаоса][混沌狂热者][混沌狂熱者]
, STR_cyclopsA //Triclops[Tryclope][Triclope][Dreiauge][Tríclope][Triplope][Триклопы][三眼巨人][三眼巨人]
, STR_cyclopsB //Crag Giant[Crag géant][Gigante di roccia][Felsgigant][Gigante de peñascos][Pedregulho gigante][Гигантский булыжник][峭壁巨人][峭壁巨人]
, STR_cyclopsC //Triclops Infant[Jeune enfant de Tryclope][Triclope infante][Dreiaug-Kleinkind][Niño tríclope][Triplope moço][Маленький триклоп][三眼巨人婴儿][三眼巨人嬰兒]
, STR_deathknightA //Undead Knight[Chevalier mort-vivant][Cavaliere non-morto][Untoter Ritter][Caballero no muerto][Cavaleiro morto-vivo][Рыцарь-нежить][亡灵骑士][亡靈騎士]
, STR_deathknightB //Death Knight[Chevalier de la mort][Cavaliere della morte][Todesritter][Caballero de la muerte][Cavaleiro da morte][Рыцарь смерти][死亡骑士][死亡騎士]
, STR_deathknightC //Death Knight Champion[Champion chevalier de la mort][Cavaliere della morte campione][Todesritter-Streiter][Caballero campeón de la muerte][Cavaleiro da morte campeão][Рыцарь смерти-чемпион][精英死亡骑士][精英死亡騎士]
, STR_deathknightDboss //Chaos Knight[Chevalier du chaos][Cavaliere del caos][Chaosritter][Caballero del Caos][Cavaleiro do caos][Рыцарь хаоса][混沌骑士][混沌騎士]
, STR_demonA //Demon[Démon][Demone][Dämon][Demonio][Demônio][Демон][恶魔][惡魔]
, STR_demonB //Ember Demon[Démon de braise][Demone delle braci][Glutdämon][Demonio de ascuas][Demônio de brasa][Янтарный демон][灰烬恶魔][灰燼惡魔]
, STR_dragonflyA //Swamp Fly[Mouche des marais][Mosca della palude][Sumpffliege][Mosca de ciénaga][Mosca-do-pântano][Болотная муха][沼泽苍蝇][沼澤蒼蠅]
, STR_dragonflyB //Large Swamp Fly[Grosse mouche des marais][Grande mosca della palude][Große Sumpffliege][Mosca de ciénaga grande][Mosca-do-pântano enorme][Большая болотная муха][巨型沼泽苍蝇][巨型沼澤蒼蠅]
, STR_druidA //Druid[Druide][Druido][Druidin][Druida][Druidesa][Друид][德鲁伊][德魯伊]
, STR_druidB //Druid[Druide][Druido][Druidin][Druida][Druidesa][Друид][德鲁伊][德魯伊]
, STR_drycorpseA //Dry Corpse[Dépouille desséchée][Cadavere secco][Trockene Leiche][Cadáver sediento][Cadáver seco][Иссохший труп][干尸][乾屍]
, STR_drycorpseB //Parched Corpse[Cadavre assoiffé][Cadavere rinsecchito][Verdorrte Leiche][Cadáver seco][Cadáver encarquilhado][Полуистлевший труп][焦干尸体][焦乾屍體]
, STR_drycorpseC //Cursed Corpse[Dépouille maudite][Cadavere maledetto][Verfluchte Leiche][Cadáver maldito][Cadáver maldito][Проклятый труп][咒缚干尸][咒縛乾屍]
, STR_foxFighter //Forest Gnoll[Gnoll sylvain][Gnoll della foresta][Waldgnoll][Gnoll del bosque][Gnoll da floresta][Лесной гнолл][森林豺狼人][森林豺狼人]
, STR_foxFighterB //Forest Gnoll[Gnoll sylvain][Gnoll della foresta][Waldgnoll][Gnoll del bosque][Gnoll da floresta][Лесной гнолл][森林豺狼人][森林豺狼人]
, STR_foxshamanA //Forest Shaman[Chaman sylvain][Sciamano della foresta][Waldschamane][Chamán del bosque][Xamã da floresta][Лесной шаман][森林萨满][森林薩滿]
, STR_ghostA //Ghost[Fantôme][Fantasma][Geist][Fantasma][Fantasma][Привидение][鬼魅][鬼魅]
, STR_ghostB //Scary Ghost[Fantôme effrayant][Fantasma spaventoso][Furchterregender Geist][Fantasma temible][Fantasma assustador][Страшное привидение][骇人鬼魅][駭人鬼魅]
, STR_ghostC //Banshee[Banshee][Banshee][Todesfee][Banshee][Banshee][Банши][女妖][女妖]
, STR_goblinA //Goblin Fighter[Combattant gobelin][Combattente goblin][Koboldkämpfer][Luchador duende][Combatente goblin][Гоблин-боец][地精战士][地精戰士]
, STR_goblinB //Goblin Archer[Archer gobelin][Arciere goblin][Koboldbogenschütze][Arquero duende][Arqueiro goblin][Гоблин-лучник][地精弓箭手][地精弓箭手]
, STR_goblinC //Goblin Shaman[Chaman gobelin][Sciamano goblin][Koboldschamane][Chamán duende][Xamã goblin][Гоблин-шаман][地精萨满][地精薩滿]
, STR_goblinD //Goblin Warrior[Guerrier gobelin][Guerriero goblin][Koboldkrieger][Guerrero duende][Guerreiro goblin][Гоблин-воин][地精勇士][地精勇士]
, STR_goblinE //Goblin Assassin[Assassin gobelin][Assassino goblin][Koboldassassine][Asesino duende][Assassino goblin][Гоблин-убийца][地精刺客][地精刺客]
, STR_hagA //Hag[Harpie][Megera][Hexe][Hechicera][Bruxa][Колдунья][女巫][女巫]
, STR_hagB //Sea Hag[Harpie des mers][Megera di mare][Seehexe][Hechicera de mar][Bruxa do mar][Морская колдунья][海女巫][海女巫]
, STR_hagC //Black Hag[Harpie noire][Megera nera][Schwarze Hexe][Hechicera negra][Bruxa negra][Черная колдунья][黑女巫][黑女巫]
, STR_harazuelBoss1 //Harazuel High Guard[Haute garde d'Harazuel][Guardia di alto grado di Harazuel][Hohewächterin von Harazuel][Guardia superior de Harazuel][Guarda superiora de Harazuel][Высшая стражница Харазула][哈拉泽埃尔精英护卫][哈拉澤埃爾精英護衛]
, STR_harazuelBoss2 //Ice Revenant[Revenant de glace][Redivivo di ghiaccio][Eis-Wiedergänger][Aparición de hielo][Aparição de gelo][Дух льда][复生冰魂][重生冰魂]
, STR_harazuelBoss3 //Fire Revenant[Revenant de feu][Redivivo di fuoco][Feuer-Wiedergänger][Aparición de fuego][Aparição de fogo][Дух огня][复生焰魂][重生焰魂]
, STR_harazuelBoss4 //Lightning Revenant[Revenant d'éclairs][Redivivo del fulmine][Blitz-Wiedergänger][Aparición de relámpago][Aparição de raio][Дух молнии][复生电魂][重生電魂]
, STR_harazuelMinionB //Frost Knight[Chevalier de givre][Cavaliere del gelo][Frostritter][Caballero de escarcha][Cavaleiro gélido][Ледяной рыцарь][冰霜骑士][冰霜騎士]
, STR_harazuelMinionC //Deadeye[Œil de lynx][Tiratore][Todesauge][Tirador certero][Cegueta][Меткий глаз][神枪手][神槍手]
, STR_harazuelMinionD //Corrupted Mystic[Mystique corrompu][Mistico corrotto][Verdorbener Mystiker][Místico corrupto][Místico corrompido][Извращенный мистик][腐化之灵][腐化之靈]
, STR_hawkA //Thunder Hawk[Faucon de tonnerre][Falco del tuono][Donnerfalke][Halcón de trueno][Águia-do-trovão][Сокол грома][雷鸣之鹰][雷鳴之鷹]
, STR_hawkB //Lightning Hawk[Faucon d'éclairs][Falco del fulmine][Blitzfalke][Halcón de relámpago][Águia-do-raio][Сокол молнии][闪电之鹰][閃電之鷹]
, STR_impA //Vale Imp[Lutin du vallon][Imp della valle][Talkobold][Duende del valle][Diabrete do vale][Бес из канавы][山谷小妖][山谷小妖]
, STR_impB //Bastard Imp[Lutin bâtard][Imp bastardo][Bastardkobold][Duende bastardo][Diabrete bastardo][Бес-бастард][杂种小妖][雜種小妖]
, STR_impC //Bone Imp[Lutin d'os][Imp d'ossa][Knochenkobold][Duende de hueso][Diabrete de osso][Костяной бес][骨头小妖][骨頭小妖]
, STR_impD //Faerie Imp[Lutin féérique][Imp fatato][Feenkobold][Duende de las hadas][Diabrete-fada][Волшебный бес][仙境小妖][仙境小妖]
, STR_krakenHead //The Mighty Kraken[Le tout-puissant Kraken][Il potente Kraken][Der Mächtige Krake][El Poderoso Kraken][O poderoso Kraken][Могучий кракен][凶猛海怪][兇猛海怪]
, STR_krakenTentacle //Tentacle[Tentacule][Tentacolo][Tentakel][Tentáculo][Tentáculo][Щупальце][触须怪][觸鬚怪]
, STR_krakenTentacleMirror //Tentacle[Tentacule][Tentacolo][Tentakel][Tentáculo][Tentáculo][Щупальце][触须怪][觸鬚怪]
, STR_leprechaunA //Leprechaun[Farfadet][Leprecauno][Leprechaun][Leprechaun][Duende][Лепрекон][小妖精][小妖精]
, STR_leprechaunB //Gold Leprechaun[Farfadet doré][Leprecauno d'oro][Gold-Leprechaun][Leprechaun de oro][Duende do ouro][Золотой лепрекон][盗宝小妖精][黃金小妖精]
, STR_lichA //Lich[Liche][Lich][Lich][Liche][Lich][Лич][巫妖][巫妖]
, STR_lizardmanA //Bogling[Mauvais esprit][Bogling][Moorling][Criatura del pantano][Pantaneiro][Бесенок][蜥蜴妖][蜥蜴妖]
, STR_mageImpA //Imp Magi[Magi lutin][Imp mago][Koboldmagus][Duende brujo][Diabrete mago][Бес-чародей][小妖法师][小妖法師]
, STR_mageImpB //Imp Prophet[Prophète lutin][Imp profeta][Koboldprophet][Duende profeta][Diabrete profeta][Бес-пророк][小妖先知][小妖先知]
, STR_mimicA //Mimic[Coffre piégé][Replica][Mimik][Imitación][Imitação][Мимик][宝箱怪][寶箱怪]
, STR_mimicB //Silver Mimic[Coffre piégé en argent][Replica d'argento][Silbermimik][Imitación de plata][Imitação de prata][Серебряный мимик][银质宝箱怪][銀質寶箱怪]
, STR_mimicC //Gold Mimic[Coffre piégé en or][Replica d'oro][Goldmimik][Imitación de oro][Imitação de ouro][Золотой мимик][黄金宝箱怪][黃金寶箱怪]
, STR_mindflayerA //Mind Bender[Torve-esprit][Manipolatore delle menti][Geistbeuger][Perturbador de la mente][Dominador mental][Поработитель разума][心灵扭曲者][心靈扭曲者]
, STR_mindflayerB //Mind Melter[Fondeur de l'esprit][Scioglitore delle menti][Geistschmelzer][Derritementes][Derretedor mental][Омрачитель разума][心灵融化者][心靈融化者]
, STR_mindflayerBossA //Mind Lord[Seigneur de l'esprit][Padrone delle menti][Geistlord][Señor de la mente][Lorde mental][Властитель разума][心灵领主][心靈領主]
, STR_minionScourgeB //Bandit Henchman[Sbire des bandits][Seguace bandito][Banditenscherge][Secuaz de bandido][Capanga bandido][Прихвостень разбойников][强盗副手][強盜副手]
, STR_minionScourgeC //Backup Band[Groupe de secours][Banda di riserva][Begleitband][Banda de acompañamiento][Bando de reforço][Группа «На подхвате»][后援乐队][後援樂隊]
, STR_minionScourgeC2 //Backup Band[Groupe de secours][Banda di riserva][Begleitband][Banda de acompañamiento][Bando de reforço][Группа «На подхвате»][后援乐队][後援樂隊]
, STR_minionScourgeF //Enslaved Soul[Âme asservie][Anima asservita][Versklavte Seele][Alma esclavizada][Alma escravizada][Порабощенный дух][奴役灵魂][奴役靈魂]
, STR_minionScourgeH //Lava Golem[Golem de lave][Golem di lava][Lavagolem][Gólem de lava][Golem de lava][Лавовый голем][熔火魔像][熔火魔像]
, STR_mummyA //Mummy[Momie][Mummia][Mumie][Momia][Múmia][Мумия][木乃伊][木乃伊]
, STR_mummyB //Psychotic Mummy[Momie psychotique][Mummia psicotica][Psychotische Mumie][Momia psicótica][Múmia psicótica][Безумная мумия][通灵木乃伊][通靈木乃伊]
, STR_mummyBossA //Mummy Lord[Seigneur momie][Lord mummia][Mumienlord][Señor de las momias][Lorde múmia][Мумия правителя][木乃伊领主][木乃伊領主]
, STR_mummyBossB //Mummy Lord[Seigneur momie][Lord mummia][Mumienlord][Señor de las momias][Lorde múmia][Мумия правителя][木乃伊领主][木乃伊領主]
, STR_mummyBossC //Mummy Lord[Seigneur momie][Lord mummia][Mumienlord][Señor de las momias][Lorde múmia][Мумия правителя][木乃伊领主][木乃伊領主]
, STR_ogreA //Ogre[Ogre][Orco][Oger][Ogro][Ogro][Огр][食人魔][食人魔]
, STR_ogreB //Ogre Brute[Brute ogre][Orco bruto][Ogerbrutalo][Ogro salvaje][Ogro bruto][Огр-дикарь][狂暴食人魔][狂暴食人魔]
, STR_owlbearA //Young Owlbear[Jeune ours-hibou][Giovane guforso][Junger Eulenbär][Buhoso joven][Ursoruja jovem][Молодой совомедведь][幼年枭兽][幼年梟獸]
, STR_owlbearB //Owlbear[Ours-hibou][Guforso][Eulenbär][Buhoso][Ursoruja][Совомедведь][枭兽][梟獸]
, STR_pirateA //Swashbuckler[Fieffé forban][Smargiasso][Freibeuter][Espadachín][Marujo][Головорез][亡命海盗][亡命海盜]
, STR_pirateB //Buccaneer[Boucanière][Bucaniere][Freibeuterin][Bucanera][Bucaneira][Пиратка][皇家海盗][皇家海盜]
, STR_plantA //Forest Nibbler[Rogneuse sylvaine][Morsicatore della foresta][Waldnager][Mordisqueador del bosque][Mordedor da floresta][Лесной зубастик][森林食人花][森林食人花]
, STR_plantB //Swamp Chomper[Mâchouilleuse des marais][Masticatore della palude][Sumpffresser][Mascador de la ciénaga][Serrador do pântano][Болотный чавкун][沼泽食人花][沼澤食人花]
, STR_ratthiefA //Cutpurse[Vide-gousset][Borsaiolo][Beutelschneider][Ratero][Punguista][Карманник][扒手][扒手]
, STR_ratthiefB //Scamp[Fripon][Peste][Schuft][Bribón][Brincalhão][Негодяй][流氓][流氓]
, STR_rocA //Roc[Roc][Roc][Vogel Rock][Rocho][Roca][Птица Рух][大鹏][大鵬]
, STR_rocB //Fire Roc[Roc de feu][Roc del fuoco][Feuervogel Rock][Rocho de fuego][Roca de fogo][Огненная птица Рух][火焰大鹏][火焰大鵬]
, STR_scourgeB //The Bandit King[Le Roi des bandits][Il re dei banditi][Der Banditenkönig][El rey de los bandidos][Rei bandido][Король разбойников][强盗之王][強盜之王]
, STR_scourgeC //The Royal Droll[Le Bouffon royal][Il buffone reale][Der Königliche Hanswurst][El bufón real][Folgazão real][Королевский паяц][皇家小丑][皇家小丑]
, STR_scourgeD //The Foul Priestess[L'ignoble Prêtresse][La sacerdotessa folle][Die Garstige Priesterin][La sacerdotisa infame][A sacerdotisa maligna][Порочная жрица][邪秽祭司][邪穢祭司]
, STR_scourgeE //The Old One[L'Ancien][Il vecchio][Der Alte][La más vieja][O Antigo][Древний][时间长者][時間長者]
, STR_scourgeF //The Hangman[Le Bourreau][Il boia][Der Henker][El verdugo][Carrasco][Палач][绞刑酷吏][絞刑酷吏]
, STR_scourgeG //Fergus the Mad[Fergus le Fou][Fergus il pazzo][Fergus der Irre][Fergus el Loco][Fergus, o louco][Безумный Фергюс][疯子费格斯][瘋子費格斯]
, STR_scourgeH //Coal Heart[Cœur de charbon][Cuore di carbone][Kohleherz][Corazón de carbón][Coração de Carvão][Черное сердце][煤炭之心][煤炭之心]
, STR_seagullA //Dire Gull[Mouette funeste][Metagabbiano][Fatale Möwe][Gaviota ominosa][Gaivota-terrível][Ужасная чайка][恐怖海鸥][恐怖海鷗]
, STR_skellyA //Bone Fighter[Combattant d'os][Combattente d'ossa][Knochenkämpfer][Luchador de hueso][Combatente de osso][Костяной боец][骸骨战士][骸骨戰士]
, STR_skellyB //Bone Archer[Archer d'os][Arciere d'ossa][Knochenbogenschütze][Arquero de hueso][Arqueiro de osso][Костяной лучник][骸骨弓手][骸骨弓手]
, STR_skellyBardA //Bone Bard[Barde d'os][Bardo d'ossa][Knochenbarde][Bardo de hueso][Bardo de osso][Костяной бард][骸骨吟游诗人][骸骨吟遊詩人]
, STR_skellyC //Bone Soldier[Soldat d'os][Soldato d'ossa][Knochensoldat][Soldado de hueso][Soldado de osso][Костяной солдат][骸骨军士][骸骨軍士]
, STR_skellyD //Bone Warrior[Guerrier d'os][Guerriero d'ossa][Knochenkrieger][Guerrero de hueso][Guerreiro de osso][Костяной воин][骸骨勇士][骸骨勇士]
, STR_skellyE //Boner[Osseux][Pelleossa][Knochiger][Deshuesador][Osseiro][Костяшка][骸骨斗士][骸骨鬥士]
, STR_skellyF //Bone Lord[Seigneur d'os][Lord d'ossa][Knochenlord][Señor del hueso][Lorde de osso][Костяной король][骸骨领主][骸骨領主]
, STR_skellymageA //Bone Trickster[Entourloupeur d'os][Prestigiatore d'ossa][Knochengauner][Embaucador de hueso][Ladino de osso][Костяной трикстер][骸骨欺诈师][骸骨欺詐師]
, STR_skellymageB //Bone Charmer[Charmeur d'os][Incantatore d'ossa][Knochencharmeur][Encantador de hueso][Encantador de osso][Костяной заклинатель][骸骨术士][骸骨術士]
, STR_skellymageC //Bone Magician[Magicien d'os][Illusionista d'ossa][Knochenzauberer][Hechicero de hueso][Bruxo de osso][Костяной колдун][骸骨幻术师][骸骨幻術師]
, STR_skellymageD //Bone Mage[Mage d'os][Mago d'ossa][Knochenmagier][Brujo de hueso][Mago de osso][Костяной маг][骸骨法师][骸骨法師]
, STR_skellymageE //Bone Wizard[Sorcier d'os][Stregone d'ossa][Knochenzauberer][Hechicero de hueso][Feiticeiro de osso][Костяной волшебник][骸骨巫师][骸骨巫師]
, STR_swampmonsterA //Bog Monster[Monstre des tourbières][Mostro della palude][Moormonster][Monstruo del pantano][Monstro do pântano][Болотный монстр][沼泽怪物][沼澤怪物]
, STR_thiefA //Thief[Voleur][Ladro][Dieb][Ladrón][Ladrão][Вор][窃贼][竊賊]
, STR_thiefB //Master Thief[Maître voleur][Ladro maestro][Meisterdieb][Maestro ladrón][Mestre ladrão][Вор-профессионал][窃贼大师][竊賊大師]
, STR_trollA //Forest Troll[Troll sylvain][Troll della foresta][Waldtroll][Trol del bosque][Troll da floresta][Лесной тролль][森林巨魔][森林巨魔]
, STR_trollB //Bridge Troll[Troll de pont][Troll del ponte][Brückentroll][Trol del puente][Troll da ponte][Тролль из-под моста][守桥巨魔][守橋巨魔]
, STR_trollBossA //Angry Troll[Troll en colère][Troll arrabbiato][Wütender Troll][Trol furioso][Troll enfurecido][Злой тролль][暴怒巨魔][暴怒巨魔]
, STR_trollCaveA //Cave Troll[Troll des cavernes][Troll delle caverne][Höhlentroll][Trol de las cavernas][Troll das cavernas][Пещерный тролль][洞穴巨魔][洞穴巨魔]
, STR_trollCaveB //Lost Troll[Troll perdu][Troll perduto][Verlorener Troll][Trol perdido][Troll perdido][Потерявшийся тролль][迷失巨魔][迷失巨魔]
, STR_vexor //Vexor[Vexor][Vexor][Vexor][Vexor][Vexor][Вексор][狂怒者][狂怒者]
, STR_wildmageA //Feral Mage[Mage sauvage][Mago selvaggio][Wilder Magier][Brujo fiero][Mago feral][Маг-зверь][狂暴法师][狂暴法師]
, STR_wildmageB //Feral Warlock[Démoniste sauvage][Sciamano selvaggio][Wilder Hexer][Nigromante fiero][Demonista feral][Воин-зверь][狂暴术士][狂暴術士]
, STR_wispA //Wisp[Feu follet][Sfera di luce][Irrlicht][Fuego fatuo][Fogo-fátuo][Висп][小精灵][小精靈]
, STR_wispB //Wisp[Feu follet][Sfera di luce][Irrlicht][Fuego fatuo][Fogo-fátuo][Висп][小精灵][小精靈]
, STR_witchA //Young Witch[Jeune sorcière][Strega giovane][Junge Hexe][Bruja joven][Bruxa jovem][Молодая ведьма][魔女学徒][魔女學徒]
, STR_witchB //Cursed Witch[Sorcière maudite][Strega maledetta][Verfluchte Hexe][Bruja maldita][Bruxa maldita][Проклятая ведьма][咒缚魔女][咒縛魔女]
, STR_wolfA //Timberwolf[Loup des bois][Lupo della foresta][Timberwolf][Lobo gris][Lobo-cinzento][Древесный волк][森林狼][森林狼]
, STR_wolfB //Dire Wolf[Loup redoutable][Metalupo][Schreckenswolf][Lobo gigante][Lobo-terrível][Ужасный волк][恐怖之狼][恐怖之狼]
, STR_wolfC //Crag Wolf[Loup crag][Lupo di roccia][Felswolf][Lobo de los peñascos][Lobo-pedregulho][Каменный волк][巨岩之狼][巨岩之狼]
, STR_wraithA //Wraith[Spectre][Spettro][Gespenst][Ira][Assombração][Дух][幽灵][幽靈]
, STR_wraithB //Dark Wraith[Spectre sombre][Spettro oscuro][Dunkelgespenst][Ira oscura][Assombração negra][Темный дух][黑暗幽灵][黑暗幽靈]
, STR_wraithC //Death Wraith[Spectre mortel][Spettro della morte][Todesgespenst][Ira mortífera][Assombração da morte][Дух смерти][死亡幽灵][死亡幽靈]
, STR_yetiA //Abominable Snowman[Abominable homme des neiges][Abominevole uomo delle nevi][Abscheulicher Schneemann][Abominable hombre de las nieves][Pé grande][Омерзительный снеговик][凶恶雪人][兇惡雪人]
, STR_minionScourgeD //Foul Servant[Serviteur fétide][Servo folle][Garstiger Diener][Sirviente infame][Servo Horrendo][Порочный слуга][邪恶仆人][邪惡僕人]
, STR_scourgeA //Disciple[Disciple][Discepolo][Jünger][Discípulo][Discípulo][Послушник][信徒][信徒]
, STR_scourgeI //Deimos[Deimos][Deimos][Deimos][Deimos][Deimos][Демис][德米斯][德米斯]
, STR_scourgeJ //Twin Assassin[Assassin jumeau][Gemello assassino][Zwillingsassassine][Asesino gemelo][Assassino Gêmeo][Близнец-убийца][双生刺客][孖生刺客]
, STR_scourgeJ2 //Twin Assassin[Assassin jumeau][Gemello assassino][Zwillingsassassine][Asesino gemelo][Assassino Gêmeo][Близнец-убийца][双生刺客][孖生刺客]
, STR_fairyA //Pixie[Fée][Fatina][Elfe][Hada][Fada][Пикси][小精灵][小精靈]
, STR_fairyB //Ice Pixie[Fée de glace][Fatina di ghiaccio][Eiselfe][Hada de hielo][Fada de Gelo][Ледяной пикси][冰之小精灵][冰之小精靈]
, STR_fairyE //Fire Pixie[Fée de feu][Fatina di fuoco][Feuerelfe][Hada de fuego][Fada de Fogo][Огненный пикси][火之小精灵][火之小精靈]
, STR_fairyD //Lightning Pixie[Fée d'éclairs][Fatina di luce][Blitzelfe][Hada de relámpago][Fada de Raio][Грозовой пикси][雷之小精灵][雷之小精靈]
, STR_fairyC //Chaos Fairy[Fée du chaos][Fata del caos][Chaosfee][Hada del caos][Fada do Caos][Фея Хаоса][混沌小精灵][混沌小精靈]
, STR_beastmanD //Beastman Warlock[Démoniste homme-bête][Sciamano bestia][Bestienmensch-Hexer][Nigromante hombre-bestia][Demonista homem-fera][Зверочеловек-чернокнижник][兽人术士][獸人術士]
, STR_wolfD //Frost Wolf[Loup de givre][Lupo del gelo][Frostwolf][Lobo de escarcha][Lobo gélido][Морозный волк][冰霜之狼][冰霜之狼]
, STR_bardC //Cornelius[Cornelius][Cornelius][Cornelius][Cornelius][Cornelius][Корнелиус][巡林诗人][巡林詩人]
, STR_demonC //Demon Prince[Prince démon][Principe dei demoni][Dämonenprinz][Príncipe demonio][Príncipe demônio][Принц демонов][恶魔王子][惡魔王子]
, STR_bearA //Grizzly Bear[Grizzli][Orso grizzly][Grizzlybär][Oso pardo][Urso cinzento][Медведь-гризли][棕熊][棕熊]
, STR_bearB //Polar Bear[Ours polaire][Orso polare][Eisbär][Oso polar][Urso polar][Белый медведь][北极熊][北極熊]
, STR_spiderA //Cave Spider[Araignée des cavernes][Ragno della caverna][Höhlenspinne][Araña de cueva][Aranha da caverna][Пещерный паук][洞穴蜘蛛][洞穴蜘蛛]
, STR_spiderB //Giant Spider[Araignée géante][Ragno gigante][Riesenspinne][Araña gigante][Aranha gigante][Гигантский паук][巨型蜘蛛][巨型蜘蛛]
, STR_spiderC //Frost Spider[Araignée de givre][Ragno del gelo][Frostspinne][Araña de escarcha][Aranha gélida][Морозный паук][冰霜蜘蛛][冰霜蜘蛛]
, STR_hobgoblinA //Hobgoblin[Farfadet][Hobgoblin][Hobgoblin][Trasgo][Hobgoblin][Хобгоблин][妖怪][妖怪]
, STR_hobgoblinB //Hobgoblin[Farfadet][Hobgoblin][Hobgoblin][Trasgo][Hobgoblin][Хобгоблин][妖怪][妖怪]
, STR_koboldA //Kobold[Kobold][Coboldo][Wichtel][Kobold][Kobold][Кобольд][小妖][小妖]
, STR_koboldB //Kobold[Kobold][Coboldo][Wichtel][Kobold][Kobold][Кобольд][小妖][小妖]
, STR_skullA //Chaotic Skull[Crâne chaotique][Scheletro Caotico][Chaotischer Schädel][Calavera caótica][Caveira do caos][Череп Хаоса][混沌骷髅][混沌骷髏]
, STR_snowBeastA //Snow Beast[Bête des neiges][Bestia della Neve][Schneebestie][Bestia de nieve][Fera da neve][Снежный зверь][雪兽][雪獸]
, STR_snowBeastB //Snow Beast[Bête des neiges][Bestia della Neve][Schneebestie][Bestia de nieve][Fera da neve][Снежный зверь][雪兽][雪獸]
, STR_snowBeastC //Snow Beast[Bête des neiges][Bestia della Neve][Schneebestie][Bestia de nieve][Fera da neve][Снежный зверь][雪兽][雪獸]
, STR_cubeE //Ice Cube[Bloc de glace][Cubo di Ghiaccio][Eiswürfel][Cubo de hielo][Cubo de gelo][Ледяной куб][冰块][冰塊]
, STR_vampireA //Vampire[Vampire][Vampiro][Vampir][Vampiro][Vampiro][Вампир][吸血鬼][吸血鬼]
, STR_vampireB //Vampire Queen[Reine des vampires][Regina Vampiro][Vampirkönigin][Reina vampira][Rainha vampira][Королева вампиров][吸血鬼女王][吸血鬼女王]
, STR_hellhoundA //Hell Hound[Molosse infernal][Segugio dell'inferno][Höllenhund][Sabueso infernal][Cão do inferno][Адская гончая][地狱猎犬][地獄獵犬]
, STR_banditE //Bandit Captain[Capitaine des bandits][Capitano dei banditi][Banditenhauptmann][Capitán bandido][Capitão bandido][Атаман бандитов][强盗头目][強盜頭目]
, STR_banditF //Bandit Captain[Capitaine des bandits][Capitano dei banditi][Banditenhauptmann][Capitán bandido][Capitão bandido][Атаман бандитов][强盗头目][強盜頭目]
, STR_yetiB //Yeti[Yéti][Yeti][Yeti][Yeti][Yeti][Йети][雪人][雪人]
, STR_lichB //Lich Lord[Seigneur liche][Signore dei Lich][Lichlord][Señor liche][Senhor Lich][Лорд личей][巫妖王][巫妖王]
, STR_pirateC //Pirate Captain[Capitaine des pirates][Capitano dei pirati][Piratenkapitän][Capitán pirata][Capitão pirata][Капитан пиратов][海盗船长][海盜船長]
, STR_ghoulA //Ghoul[Goule][Ghoul][Ghul][Gul][Carniçal][Упырь][食尸鬼][食屍鬼]
, STR_ghoulB //Enraged Ghoul[Goule enragée][Ghoul furioso][Zorniger Ghul][Gul enfurecido][Carniçal enfurecido][Разъяренный упырь][暴怒食尸鬼][暴怒食屍鬼]
, STR_frozenCorpseA //Frozen Corpse[Cadavre gelé][Cadavere congelato][Gefrorene Leiche][Cadáver congelado][Cadáver congelado][Замерзший труп][冰冻僵尸][冰凍殭屍]
, STR_skellyG //Bog Skelly[Squelette des marais][Scheletro della Palude][Moorskelett][Esqueleto del pantano][Esqueleto do pântano][Болотный скелет][沼泽史凯利][沼澤史凱利]
, STR_hagD //Frost Hag[Harpie de givre][Megera del gelo][Frosthexe][Arpía de escarcha][Bruxa gelada][Морозная колдунья][冰霜女巫][冰霜女巫]
, STR_seagullB //Angry Gull[Mouette en colère][Gabbiano arrabbiato][Wütende Möwe][Gaviota furiosa][Gaivota enfurecida][Злобная чайка][愤怒的海鸥][憤怒的海鷗]
, STR_crowB //Raven[Corbeau][Corvo imperiale][Rabe][Cuervo][Corvo][Ворон][渡鸦][渡鴉]
, STR_drownedCorpseA //Drowned Corpse[Cadavre noyé][Cadavere annegato][Ertrunkener][Cadáver ahogado][Cadáver afundado][Утопленник][溺毙的尸体][溺斃的屍體]
, STR_skellymageF //Bone Warlock[Démoniste d'os][Stregone d'ossa][Knochenhexer][Nigromante huesudo][Demonista de osso][Костяной колдун][骨术士][骨術士]
, STR_witchC //Black Witch[Sorcière noire][Strega corvino][Schwarze Hexe][Bruja negra][Bruxa negra][Черная ведьма][黑女巫][黑女巫]
, STR_snowGoblinA //Snow Goblin[Gobelin des neiges][Goblin della Neve][Schneekobold][Duende de nieve][Goblin da neve][Снежный гоблин][雪哥布林][雪哥布林]
, STR_snowGoblinB //Snow Goblin[Gobelin des neiges][Goblin della Neve][Schneekobold][Duende de nieve][Goblin da neve][Снежный гоблин][雪哥布林][雪哥布林]
, STR_snowGoblinC //Snow Goblin[Gobelin des neiges][Goblin della Neve][Schneekobold][Duende de nieve][Goblin da neve][Снежный гоблин][雪哥布林][雪哥布林]
, STR_snowGoblinD //Snow Goblin Shaman[Chaman gobelin des neiges][Sacerdote Goblin della Neve][Schneekobold-Schamane][Chamán duende de nieve][Xamã goblin da neve][Шаман снежных гоблинов][雪哥布林萨满][雪哥布林薩滿]
, STR_snowGoblinE //Snow Goblin Assassin[Assassin gobelin des neiges][Assassino Goblin della Neve][Schneekobold-Assassine][Asesino duende de nieve][Assassino goblin da neve][Снежный гоблин-убийца][雪哥布林刺客][雪哥布林刺客]
, STR_pirateD //Tipsy Pirate[Pirate pompette][Pirata alticcio][Beschwipster Pirat][Pirata achispado][Pirata bêbado][Пьяный пират][醉海盗][醉海盜]
, STR_pirateE //Tipsy Pirate[Pirate pompette][Pirata alticcio][Beschwipster Pirat][Pirata achispado][Pirata bêbado][Пьяный пират][醉海盗][醉海盜]
, STR_fairyFountain //Fountain Fairy[Fée des fontaines][Fata della fontana][Brunnenfee][Hada de la fuente][Fada da fonte][Фея фонтана][泉中仙女][泉中仙女]
, STR_UnknownEnemy //Unknown Lifeform[Forme de vie inconnue][Forma di vita sconosciuta][Unbekannte Lebensform][Forma de vida desconocida][Forma de vida desconhecida][Неизвестная форма жизни][未知生物][未知生物]
, STR_snowmanA //Snowman[Bonhomme de neige][Uomo delle Nevi][Schneemann][Muñeco de nieve][Homem das neves][Снеговик][雪人][雪人]
, STR_snowmanB //Cursed Snowman[Bonhomme de neige maudit][Uomo delle Nevi maledetto][Verfluchter Schneemann][Muñeco de nieve maldito][Homem das neves amaldiçoado][Проклятый снеговик][被诅咒的雪人][被詛咒的雪人]
, STR_crowC //Large Crow[Gros corbeau][Grande Corvo][Große Krähe][Cuervo grande][Corvo grande][Большая ворона][大乌鸦][大烏鴉]
, STR_plantC //Poison Nibbler[Rogneuse vénéneuse][Morsicatore velenoso][Giftnager][Mordisqueador venenoso][Cortador envenenado][Ядовитый зубастик][有毒的切片者][有毒的切片者]
, STR_koboldC //Kobold[Kobold][Coboldo][Wichtel][Kobold][Kobold][Кобольд][小妖][小妖]
, STR_hobgoblinC //Hobgoblin[Farfadet][Hobgoblin][Hobgoblin][Trasgo][Hobgoblin][Хобгоблин][妖怪][妖怪]
, STR_bearC //Cave Bear[Ours des cavernes][Orso della caverna][Höhlenbär][Oso de las cavernas][Urso das Cavernas][Пещерный медведь][洞熊][洞熊]
, STR_yetiBoss //Lonely Yeti[Yéti Solitaire][Yeti solitario][Einsamer Yeti][Yeti solitario][Yeti solitário][Одинокий йети][孤独的雪人][獨的雪人]
, STR_dragonFrost //Whitemoon[Luneblanche][Lunabianca][Weißmond][Lunablanca][Luabranca][Белая луна][白月][白月]
, STR_lizardmanB //Bogling[Mauvais esprit][Bogling][Moorling][Criatura del pantano][Pantaneiro][Бесенок][蜥蜴妖][蜥蜴妖]
, STR_ogreC //Ogre Warlord[Ogre seigneur][Orco Signore della guerra][Oger-Kriegsherr][Ogro señor de la guerra][Chefe de Guerra Ogro][Огр-командир][食人魔军阀][食人魔軍閥]
		}
	}
	#endregion
}
