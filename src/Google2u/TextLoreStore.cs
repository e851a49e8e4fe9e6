/*
 * Holds a fixed, built-in table of lore-store text and gives it out through one shared instance.
 * Each row is a TextLoreStoreRow built from an ID string and nine text strings, labelled TermText
 * through TermKo. The private constructor appends the rows in exactly the order of the rowIds
 * enumeration, so a member's numeric value is also its index in Rows. Callers get the table from
 * Instance and then look up a row with GetRow or GetGenRow, either by enum value or by the
 * member's name as text. The text forms first parse the name into rowIds, and they log and return
 * null instead of throwing when it does not parse or does not land on a row.
 */
namespace Google2u {
	using System.Linq;
	using System.Collections.Generic;

	/// <summary>
	/// The class is sealed and has only a private constructor, so code outside it cannot write new
	/// TextLoreStore() or derive a subclass; the single table comes from Instance. It implements
	/// IGoogle2uDB. The GetGenRow overloads assign TextLoreStoreRow values to IGoogle2uRow
	/// variables, so this file compiles only while TextLoreStoreRow stays assignable to that
	/// interface.
	/// </summary>
	public sealed class TextLoreStore : IGoogle2uDB {
		/// <summary>
		/// The members take the implicit values 0 through 42 in declaration order, one for each row
		/// the constructor adds. All four lookup methods cast a member to int and use it directly
		/// as a list index into Rows. Member order is therefore a contract. Inserting, removing or
		/// moving a member without making the same change, at the same position, to the
		/// constructor's Rows.Add sequence and to rowNames makes lookups from that point on return
		/// a neighbouring row.
		/// </summary>
		public enum rowIds {
/// <summary>
/// This is value 0, so GetRow(rowIds.STR_StoneHeroGold) reads Rows[0], the first row the
/// constructor appends.
/// </summary>
STR_StoneHeroGold, 
STR_StoneHeroBronze, 
STR_StoneHeroSilver, 
STR_AlluringPools, 
STR_GamblingDen, 
/// <summary>
/// This is value 5. Enum.Parse also accepts numeric text, so GetRow("5") resolves to this member
/// and returns the same row as GetRow(rowIds.STR_DarkCarnival).
/// </summary>
STR_DarkCarnival, 
STR_NightMarket, 
STR_WarriorsArena, 
STR_RoyalAcademy, 
STR_FriendlyCamper, 
/// <summary>
/// This is value 10. A name lookup such as GetRow("STR_Healer") parses to 10 and returns Rows[10],
/// the eleventh row added.
/// </summary>
STR_Healer, 
STR_PrimordialOak, 
STR_Trainer, 
STR_KrakenWards, 
STR_MiniEncounters, 
STR_CharacterClasses, 
STR_POIs, 
STR_Items, 
/// <summary>
/// This is value 18. The constructor gives this row the ID text "STR_StoneHero " with a trailing
/// space, and rowNames[18] holds that same text. Every lookup here goes through the enum value, so
/// both GetRow(rowIds.STR_StoneHero) and GetRow("STR_StoneHero") return Rows[18].
/// </summary>
STR_StoneHero, 
STR_Realms, 
STR_RocNest, 
STR_PipeSmith, 
STR_GrandSanctum, 
STR_StoneTable, 
STR_CustomSkin, 
STR_CustomBackpack, 
STR_CustomHelmet, 
/// <summary>
/// This is value 27, the last row whose TermText is a full descriptive sentence rather than a short
/// name.
/// </summary>
STR_CustomSkinCategory, 
/// <summary>
/// This is value 28. From here to the end, each row's texts are short display names for helmets,
/// backpacks and skins rather than descriptions.
/// </summary>
STR_helmetMoose, 
STR_helmetWinter, 
STR_SkinUndead, 
STR_backpackMerchant, 
STR_backpackBarrel, 
STR_backpackKS, 
STR_backpackQuiver, 
STR_backpackBasket, 
STR_helmetPail, 
STR_backpackWarrior, 
STR_SkinCat, 
STR_helmetTophat, 
STR_helmetExplorer, 
/// <summary>
/// This is value 41. Its row holds a short placeholder label in each language rather than an item
/// name.
/// </summary>
STR_comingSoon, 
/// <summary>
/// This is value 42, the highest member. Rows must hold at least 43 entries for every member to
/// index a real row. The closing brace is on this line, so a new member goes just before it, with a
/// matching Rows.Add at the end of the constructor and a matching rowNames entry.
/// </summary>
STR_helmetKS};

		/// <summary>
		/// Row ID strings in the same order as rowIds and as the constructor's Rows.Add calls, so
		/// rowNames[(int)id] gives the text for a member. For example, rowNames[10] is
		/// "STR_Healer". None of the lookup methods below read this array. It is a public, writable
		/// field on the shared instance, so an assignment to it or to one of its elements is seen
		/// by every caller.
		/// </summary>
		public string[] rowNames = {"STR_StoneHeroGold", "STR_StoneHeroBronze", "STR_StoneHeroSilver", "STR_AlluringPools", "STR_GamblingDen", "STR_DarkCarnival", "STR_NightMarket", "STR_WarriorsArena", "STR_RoyalAcademy", "STR_FriendlyCamper", "STR_Healer", "STR_PrimordialOak", "STR_Trainer", "STR_KrakenWards", "STR_MiniEncounters", "STR_CharacterClasses", "STR_POIs", "STR_Items", "STR_StoneHero ", "STR_Realms", "STR_RocNest", "STR_PipeSmith", "STR_GrandSanctum", "STR_StoneTable", "STR_CustomSkin", "STR_CustomBackpack", "STR_CustomHelmet", "STR_CustomSkinCategory", "STR_helmetMoose", "STR_helmetWinter", "STR_SkinUndead", "STR_backpackMerchant", "STR_backpackBarrel", "STR_backpackKS", "STR_backpackQuiver", "STR_backpackBasket", "STR_helmetPail", "STR_backpackWarrior", "STR_SkinCat", "STR_helmetTophat", "STR_helmetExplorer", "STR_comingSoon", "STR_helmetKS"};
		/// <summary>
		/// The field initializer creates the list empty before the constructor body runs, and the
		/// constructor then appends the 43 rows. It is a public, mutable field on a single shared
		/// object. If a caller adds, removes or reorders entries, the index that GetRow and
		/// GetGenRow compute from a rowIds value changes for every other caller too.
		/// </summary>
		public List<TextLoreStoreRow> Rows = new System.Collections.Generic.List<TextLoreStoreRow>();

		// Notes: To get on implementation, call TextLoreStore.Instance
		private class NestedTextLoreStore {
			/// <summary>
			/// This is a static readonly field on a private nested class. The runtime runs a type's
			/// static initializers once, even when several threads touch the type at the same time,
			/// so exactly one TextLoreStore is constructed and this reference never changes after
			/// that. Putting the field in a nested type ties construction to code that reads
			/// NestedTextLoreStore, which in this file is only the Instance getter.
			/// </summary>
			static internal readonly TextLoreStore instance = new TextLoreStore();
		}
		/// <summary>
		/// This is the way to obtain the table from outside the class. Every call returns the same
		/// object. All state on it (Rows and rowNames) is therefore shared by all callers, with no
		/// copy per caller.
		/// </summary>
		public static TextLoreStore Instance {
			get {
				// The nested type's initializer must have finished before this read returns. A
				// caller therefore always receives a fully built table with all 43 rows, never a
				// partly filled one.
				return (NestedTextLoreStore.instance);
			}
		}
		
		/// <summary>
		/// It is called from the NestedTextLoreStore initializer. Each of the 43 Rows.Add calls
		/// below appends one row, so afterwards Rows[i] is the row for rowIds value i. Each call
		/// passes ten strings by position: the ID, then the texts in the order their trailing
		/// comments name. Which field receives which string depends only on the TextLoreStoreRow
		/// constructor's parameter order, not on those comments; the last argument's label sits
		/// after the closing parentheses. Strings are stored exactly as written, including trailing
		/// spaces in some rows and a trailing \n in several STR_POIs texts.
		/// </summary>
		private TextLoreStore() {
//Row STR_StoneHeroGold
			Rows.Add(new TextLoreStoreRow(
"STR_StoneHeroGold", //ID
"One Stone Hero in Fahrul will be instead made from Gold. Upon tributing it will additionally grant XP and Max Focus for your entire party.", //TermText
"Un héros de pierre de Fahrul sera transformé en or. Après versement du tribut, tout votre groupe obtiendra des points d'EXP supplémentaires et la totalité de sa concentration.", //TermFr
"Un Eroe di Pietra di Fahrul sarà invece fatto d'oro. Dopo avergli reso omaggio, darà PE e Concentrazione massima a tutto il tuo gruppo.", //TermIt
"Ein Steinheld in Fahrul wird stattdessen aus Gold gemacht. Danach werden deiner gesamten Gruppe zusätzliche EP und max. Fokus gewährt.", //TermDe
"Un Héroe de Piedra se hará de oro en Fahrul. Cuando le rindas tributo, todo tu grupo conseguirá EXP adicional y Concentración máxima.", //TermEs
"Um herói de pedra em Fahrul será, na verdade, feito de ouro. Ao pagar um tributo, ele concede EXP e foco máximo para o grupo inteiro.", //TermPt
"Один из Героев Фарула будет сделан из золота, а не из камня. Воздавание почестей принесет очки опыта и макс. очков Фокуса всем в группе.", //TermRu
"黄金打造的英雄纪念碑，在这里参拜可以赋予你团队额外的经验值并提高最大专注值。", //TermJp
"黃金打造的英雄紀念碑，在這裡參拜可以賦予你團隊額外的經驗值並提高最大專注值。"
));//TermKo

//Row STR_StoneHeroBronze
			Rows.Add(new TextLoreStoreRow(
"STR_StoneHeroBronze", //ID
"One Stone Hero in Fahrul will be instead made from Bronze. Upon tributing it will additionally grant XP for your entire party.", //TermText
"Un héros de pierre de Fahrul sera transformé en bronze. Après versement du tribut, tout votre groupe obtiendra des points d'EXP supplémentaires.", //TermFr
"Un Eroe di Pietra di Fahrul sarà invece fatto di bronzo. Dopo avergli reso omaggio, darà PE a tutto il tuo gruppo.", //TermIt
"Ein Steinheld in Fahrul wird stattdessen aus Bronze gemacht. Danach wird deiner gesamten Gruppe zusätzliche EP gewährt.", //TermDe
"Un Héroe de Piedra se hará de bronce en Fahrul. Cuando le rindas tributo, todo tu grupo conseguirá EXP adicional.", //TermEs
"Um herói de pedra em Fahrul será, na verdade, feito de bronze. Ao pagar um tributo, ele concede EXP para o grupo inteiro.", //TermPt
"Один из Героев Фарула будет сделан из бронзы, а не из камня. Воздавание почестей принесет очки опыта всем в группе.", //TermRu
"铜质的英雄纪念碑，在这里参拜可以赋予你团队额外的经验值。", //TermJp
"銅質的英雄紀念碑，在這裡參拜可以賦予你團隊額外的經驗值。"
));//TermKo

//Row STR_StoneHeroSilver
			Rows.Add(new TextLoreStoreRow(
"STR_StoneHeroSilver", //ID
"One Stone Hero in Fahrul will be instead made from Silver. Upon tributing it will additionally grant XP and Max Health for your entire party.", //TermText
"Un héros de pierre de Fahrul sera transformé en argent. Après versement du tribut, tout votre groupe obtiendra des points d'EXP supplémentaires et la totalité de ses points de vie.", //TermFr
"Un Eroe di Pietra di Fahrul sarà invece fatto d'argento. Dopo avergli reso omaggio, darà PE e Salute massima a tutto il tuo gruppo.", //TermIt
"Ein Steinheld in Fahrul wird stattdessen aus Silber gemacht. Danach werden deiner gesamten Gruppe zusätzliche EP und max. Gesundheit gewährt.", //TermDe
"Un Héroe de Piedra se hará de plata en Fahrul. Cuando le rindas tributo, todo tu grupo conseguirá EXP adicional y salud máxima.", //TermEs
"Um herói de pedra em Fahrul será, na verdade, feito de prata. Ao pagar um tributo, ele concede EXP e vida máxima para o grupo inteiro.", //TermPt
"Один из Героев Фарула будет сделан из серебра, а не из камня. Воздавание почестей принесет очки опыта и макс. ОЖ всем в группе.", //TermRu
"白银打造的英雄纪念碑，在这里参拜可以赋予你团队额外的经验值并提高最大生命值。", //TermJp
"白銀打造的英雄紀念碑，在這裡參拜可以賦予你團隊額外的經驗值並提高最大生命值。"
));//TermKo

//Row STR_AlluringPools
			Rows.Add(new TextLoreStoreRow(
"STR_AlluringPools", //ID
"Alluring Pools allow for the party to quickly travel to previous destinations.", //TermText
"Les bassins envoûteurs permettent au groupe de se déplacer rapidement vers des lieux déjà visités.", //TermFr
"I Pozzi dell'Incanto permettono al gruppo di viaggiare rapidamente verso le destinazioni precedenti.", //TermIt
"Lockbecken erlauben der Gruppe, schnell an vorherige Zielstandorte zu reisen.", //TermDe
"Las lagunas hechizantes permiten que el grupo viaje rápidamente a destinos anteriores.", //TermEs
"Os Poços Hipnóticos permitem ao grupo viajar para destinos anteriores.", //TermPt
"С помощью Манящего омута персонажи могут перемещаться в места, где им уже довелось побывать.", //TermRu
"瞬息之池能够让队伍在若干个瞬息之池之间快速穿梭。", //TermJp
"瞬息之池能夠讓隊伍在若干個瞬息之池之間快速穿梭。"
));//TermKo

//Row STR_GamblingDen
			Rows.Add(new TextLoreStoreRow(
"STR_GamblingDen", //ID
"The Gambling Den is a place to either make a lot of gold or lose everything you have.", //TermText
"L'Antre du pari est un endroit où vous pourrez gagner beaucoup d'or ou perdre tout ce que vous possédez.", //TermFr
"La Tana dell'Azzardo è un luogo dove puoi ottenere molto oro, oppure perdere tutto quello che hai.", //TermIt
"Die Spielbude ist ein Ort, an dem man entweder viel Gold machen oder alles verlieren kann.", //TermDe
"En el Antro de juego ganas mucho Oro o pierdes todo lo que tienes.", //TermEs
"O Covil de Apostas é o lugar para se fazer ou perder muito ouro.", //TermPt
"Игорный дом — место, где можно выиграть много золота или потерять все, что у вас есть.", //TermRu
"不知你会赚的盆满钵满，还是倾家荡产呢。", //TermJp
"不知你會賺的盆滿缽滿，還是傾家蕩產呢。"
));//TermKo

//Row STR_DarkCarnival
			Rows.Add(new TextLoreStoreRow(
"STR_DarkCarnival", //ID
"Dark Carnivals offer an assortment of high risk games to those with a Carnival Ticket. ", //TermText
"Les Foires des ténèbres proposent un assortiment de jeux à haut risque pour les détenteurs d'un billet de foire. ", //TermFr
"I Carnevali Oscuri offrono un assortimento di giochi ad alto rischio per tutti coloro che possiedono un Biglietto per il Carnevale. ", //TermIt
"Dunkle Jahrmärkte bieten jenen mit Jahrmarktstickets eine Auswahl an hochriskanten Spielen. ", //TermDe
"Las Ferias oscuras ofrecen gran variedad de juegos de alto riesgo a quienes tengan una Entrada de Feria. ", //TermEs
"As Feiras Sombrias oferecem uma variedade de jogos de azar aos portadores de bilhetes de feira. ", //TermPt
"Множество рискованных развлечений ждет того, у кого есть билет на Темный карнавал. ", //TermRu
"黑暗嘉年华为持有嘉年华门票的人提供了各式各样的高风险游戏。 ", //TermJp
"黑暗嘉年華為持有嘉年華門票的人提供了各式各樣的高風險遊戲。"
));//TermKo

//Row STR_NightMarket
			Rows.Add(new TextLoreStoreRow(
"STR_NightMarket", //ID
"Night Markets have many exotic items for sale that cannot be found anywhere else. But only at night, of course.", //TermText
"Les Marchés nocturnes ont de nombreux articles exotiques que vous ne pourrez trouver nulle part ailleurs. Vous ne pourrez évidemment les visiter que de nuit.", //TermFr
"Il mercato notturno ha in vendita molti oggetti esotici che non si trovano da nessun’altra parte. Ma solo di notte, ovviamente.", //TermIt
"Nachtmärkte bieten viele exotische Gegenstände zum Verkauf an, die man nirgendwo sonst finden kann. Aber natürlich nur nachts.", //TermDe
"Los Mercados nocturnos tienen a la venta muchos objetos exóticos que no pueden encontrarse en ningún otro sitio. Pero solo de noche, por supuesto.", //TermEs
"Os Mercados Noturnos vendem vários itens exóticos impossíveis de encontrar em outros lugares. Mas, é claro, apenas à noite.", //TermPt
"На Ночных рынках продается множество экзотических предметов, которых нигде больше не найти. Попасть сюда можно только ночью, разумеется.", //TermRu
"在夜市，你可以找到各种各样的稀有商品，以及无处可寻的独特珍品。然而既然叫夜市，当然只有晚上才开放。", //TermJp
"在夜市，你可以找到各種各樣的稀有商品，以及無處可尋的獨特珍品。然而既然叫夜市，當然只有晚上才開放。"
));//TermKo

//Row STR_WarriorsArena
			Rows.Add(new TextLoreStoreRow(
"STR_WarriorsArena", //ID
"Compete in a deadly tournament for special prizes and untold riches.", //TermText
"Participez à un tournoi mortel pour tenter d'obtenir des prix spéciaux et des richesses inestimables.", //TermFr
"Partecipa a un torneo mortale per ottenere premi speciali e ricchezze immense.", //TermIt
"Nimm an einem tödlichen Wettkampf teil, um besondere Preise und unermessliche Reichtümer zu gewinnen.", //TermDe
"Compite en un torneo a muerte para ganar premios especiales y riquezas incalculables.", //TermEs
"Compita em um torneio mortal para concorrer a prêmios especiais e riquezas incontáveis.", //TermPt
"Участвуйте в беспощадных боях, соревнуясь за особые призы и несметные богатства.", //TermRu
"以你的生命为赌注，博取无上的财富。", //TermJp
"以你的生命為賭注，博取無上的財富。"
));//TermKo

//Row STR_RoyalAcademy
			Rows.Add(new TextLoreStoreRow(
"STR_RoyalAcademy", //ID
"The Royal Academy is a place to spend any extra Lore you may have for immediate gain.", //TermText
"L'Académie royale est un endroit où vous pouvez dépenser votre savoir supplémentaire et obtenir des gains immédiats.", //TermFr
"L’Accademia Reale è un posto in cui spendere un po' di Folklore extra per ottenere un immediato guadagno.", //TermIt
"Die Königliche Akademie ist ein Ort, an dem du extra Wissen für unmittelbare Vorteile ausgeben kannst.", //TermDe
"La Academia Real es el lugar donde gastar el Saber que te sobre para obtener ganancias rápidas.", //TermEs
"A Academia Real é um lugar para gastar História adicional para ter um ganho imediato.", //TermPt
"Королевская академия — место, где можно потратить лишние лоры, чтобы тут же получить прибыль.", //TermRu
"在皇家学院，你可以花费学识点来换取直接的增益。", //TermJp
"在皇家學院，你可以花費學識點來換取直接的增益。"
));//TermKo

//Row STR_FriendlyCamper
			Rows.Add(new TextLoreStoreRow(
"STR_FriendlyCamper", //ID
"A Friendly Camper is always looking for company by the fire. ", //TermText
"Un campeur sympathique cherche toujours un compagnon au coin du feu. ", //TermFr
"Un Campeggiatore amichevole è sempre alla ricerca di compagnia attorno al fuoco. ", //TermIt
"Ein freundlicher Camper sucht beim Feuer immer nach Gesellschaft. ", //TermDe
"Un campista amistoso nunca rechaza que lo acompañen junto a la hoguera. ", //TermEs
"Um Campista Amigável sempre está à procura de companhia perto da fogueira. ", //TermPt
"Дружелюбный путешественник сидит возле костра и не возражает против компании. ", //TermRu
"友好的露营者总是在火焰旁寻找同伴。 ", //TermJp
"友好的露營者總是在火焰旁尋找同伴。"
));//TermKo

//Row STR_Healer
			Rows.Add(new TextLoreStoreRow(
"STR_Healer", //ID
"Traveling Healers are residents of Fahrul who provide aid to wounded adventurers.", //TermText
"Les guérisseurs itinérants sont des résidents de Fahrul qui proposent leurs services aux aventuriers blessés.", //TermFr
"I Viandanti Guaritori sono abitanti di Fahrul che offrono aiuto agli avventurieri feriti.", //TermIt
"Wanderheiler sind Bewohner von Fahrul, die verwundeten Abenteurern helfen.", //TermDe
"Los sanadores viajeros son habitantes de Fahrul que ayudan a los aventureros heridos.", //TermEs
"Os curandeiros viajantes são habitantes de Fahrul que fornecem ajuda aos aventureiros feridos.", //TermPt
"Странствующие целители — жители Фарула, которые помогают раненым искателям приключений.", //TermRu
"旅行治疗师是法汝的居民，他们为受伤的冒险者提供援助。", //TermJp
"旅行治療師是法汝的居民，他們為受傷的冒險者提供援助。"
));//TermKo

//Row STR_PrimordialOak
			Rows.Add(new TextLoreStoreRow(
"STR_PrimordialOak", //ID
"The Primordial Oak has profound healing properties, a welcome sight on any adventure.", //TermText
"Le Chêne primordial possède de puissantes propriétés guérisseuses ; une véritable aubaine pour tous les aventuriers.", //TermFr
"La Quercia Primordiale ha delle ottime proprietà curative. Vederla è rassicurante in qualsiasi avventura.", //TermIt
"Die Ur-Eiche hat umfassende heilende Eigenschaften und wird daher von jedem Abenteurer gern gesehen.", //TermDe
"El roble primordial tiene grandes propiedades curativas; nunca está de más en una aventura.", //TermEs
"O Carvalho Primordial tem incríveis propriedades curativas, algo bem-vindo em qualquer aventura.", //TermPt
"Изначальный Дуб обладает мощными целительными свойствами, поэтому любители приключений всегда радуются, завидев его.", //TermRu
"远古橡树的枝叶都有强大的恢复功效，在冒险者中颇受青睐。", //TermJp
"遠古橡樹的枝葉都有強大的恢復功效，在冒險者中頗受青睞。"
));//TermKo

//Row STR_Trainer
			Rows.Add(new TextLoreStoreRow(
"STR_Trainer", //ID
"Trainers can increase the stats of your party in exchange for gold.", //TermText
"Les entraîneurs peuvent augmenter les attributs de votre groupe contre de l'or.", //TermFr
"Gli Allenatori possono aumentare le statistiche del tuo gruppo in cambio di oro.", //TermIt
"Lehrer können die Werte deiner Gruppe im Austausch gegen Gold erhöhen.", //TermDe
"Los adiestradores pueden aumentar los valores de tu grupo a cambio de Oro.", //TermEs
"Os treinadores podem melhorar os atributos do grupo por um pouco de ouro.", //TermPt
"Инструкторы могут повысить характеристики группы в обмен на золото.", //TermRu
"训练大师可以锻炼你的能力，永久提高属性，当然，训练不是免费的。", //TermJp
"訓練大師可以鍛煉你的能力，永久提高屬性，當然，訓練不是免費的。"
));//TermKo

//Row STR_KrakenWards
			Rows.Add(new TextLoreStoreRow(
"STR_KrakenWards", //ID
"Kraken Wards are a sailor's greatest ally when braving the depths. Igniting one of these lanterns will keep the Kraken away from the area.", //TermText
"Les protections du Kraken sont les meilleures amies du marin qui bravent les profondeurs. Allumez une de ces lanternes pour tenir le Kraken à distance.", //TermFr
"Le protezioni dal Kraken sono gli alleati migliori di tutti i marinai che affrontano il mare profondo. Accendere una di queste lanterne terrà il Kraken lontano dall'area.", //TermIt
"Der Kraken-Schutz ist der größte Verbündete der Seemänner, wenn sie den Tiefen trotzen. Das Entzünden der Laternen wird die Kraken von diesem Gebiet fernhalten.", //TermDe
"El Protector contra el Kraken es el mejor aliado de un marinero al adentrarse en las profundidades. Encendiendo uno de estos faroles mantendrás al Kraken alejado de la zona.", //TermEs
"As sentinelas de Kraken são os melhores aliados de um marinheiro ao se aventurar pelas profundezas. Uma lâmpada destas acesa afastará o Kraken da área.", //TermPt
"Отпугиватели кракена — лучший союзник моряков во время плавания. Если зажечь один из этих факелов, кракен будет держаться от него как можно дальше.", //TermRu
"海怪守望塔是水手在勇敢面对深渊时最强的盟友。点燃其中一个灯笼，将使海怪远离该区域。", //TermJp
"海怪守望塔是水手在勇敢面對深淵時最強的盟友。點燃其中一個燈籠，將使海怪遠離該區域。"
));//TermKo

//Row STR_MiniEncounters
			Rows.Add(new TextLoreStoreRow(
"STR_MiniEncounters", //ID
"Unlocking these will add them to your pool of possible encounters during your travels in Fahrul. They can be a sight for sore eyes.", //TermText
"Débloquez-les pour agrandir la totalité des rencontres possibles lors de vos voyages dans Fahrul. Ils peuvent être un vrai régal pour les yeux.", //TermFr
"Sbloccandoli, potrai aggiungerli ai possibili incontri che potresti fare durante i tuoi viaggi a Fahrul. Possono essere balsamo per gli occhi.", //TermIt
"Das Freischalten fügt sie deinem Pool an möglichen Begegnungen während deiner Reisen in Fahrul hinzu. Sie können ein Augenschmaus für müde Augen sein.", //TermDe
"Al desbloquearlos, aumentarán tus posibilidades de tener encuentros durante tus viajes por Fahrul. Pueden ser un soplo de aire fresco.", //TermEs
"Desbloqueie-os para adicioná-los aos encontros possíveis durante as viagens em Fahrul. Eles podem ser colírio para os olhos.", //TermPt
"Откройте их, чтобы добавить к встречам, которые возможны во время путешествий по Фарулу. Возможно, они вас порадуют.", //TermRu
"解锁这些遭遇事件，以在之后的于法汝的冒险路途中遇到他们，这些遭遇可以为你带来全新的挑战和机遇。", //TermJp
"解鎖這些遭遇事件，以在之後的於法汝的冒險路途中遇到他們，這些遭遇可以為你帶來全新的挑戰和機遇。"
));//TermKo

//Row STR_CharacterClasses
			Rows.Add(new TextLoreStoreRow(
"STR_CharacterClasses", //ID
"Recruit a new Character to help aid you in battling the forces of Chaos. Each Character class brings a unique mix of skill and ability.", //TermText
"Recrutez un nouveau personnage pour vous aider à combattre les forces du chaos. Chaque classe de personnage apporte son propre lot de compétences et de capacités.", //TermFr
"Recluta un nuovo personaggio per aiutarti a combattere le forze del Caos. Ogni classe dei personaggi presenta un mix unico di abilità e talento.", //TermIt
"Rekrutiere einen neuen Charakter, um dir beim Kampf gegen die Armeen des Chaos zu helfen. Jede Charakter-Klasse verfügt über eine einzigartige Mischung aus Fertigkeiten und Fähigkeiten.", //TermDe
"Recluta a un personaje nuevo para que te ayude a combatir a las fuerzas del Caos. Cada clase de personaje aporta una combinación única de destrezas y habilidades.", //TermEs
"Recrute um novo personagem para ajudar você nas batalhas contra as forças do caos. Cada classe de personagem oferece uma variedade de habilidades e recursos.", //TermPt
"Наймите нового персонажа, чтобы он помог вам сражаться с силами Хаоса. Каждый класс персонажей отличается уникальным набором навыков и способностей.", //TermRu
"招募一个新角色，帮助你对战混沌的力量。每一种角色类型都有着其独特的技能和能力。", //TermJp
"招募一個新角色，幫助你對戰混沌的力量。每一種角色類型都有著其獨特的技能和能力。"
));//TermKo

//Row STR_POIs
			Rows.Add(new TextLoreStoreRow(
"STR_POIs", //ID
"Unlocking these locations in Fahrul will provide new options while adventuring. Each location provides something unique to aid in your quest.\n", //TermText
"Débloquez ces lieux dans Fahrul pour obtenir de nouvelles options pour vos aventures. Chaque lieu contient quelque chose d'unique pour vous aider dans votre quête.", //TermFr
"Sbloccare nuovi luoghi in Fahrul ti darà nuove opzioni per le avventure. Ogni luogo ha qualcosa di unico che ti aiuterà nelle tue missioni.\n", //TermIt
"Das Freischalten dieser Standorte in Fahrul wird deinen Abenteurern neue Optionen bieten. Jeder Standort stellt etwas Besonderes bereit, das dir bei deiner Quest hilft.\n", //TermDe
"Al desbloquear estas ubicaciones en Fahrul, tendrás más opciones para tus aventuras. Cada ubicación ofrece algo único para ayudarte en la misión.\n", //TermEs
"Desbloqueie esses locais em Fahrul para ter novas opções de aventura. Cada local contém algo único para auxiliar você em sua missão.\n", //TermPt
"Откройте эти места в Фаруле, чтобы отправиться навстречу новым приключениям. В каждом новом месте вас ждет что-то необычное, что поможет выполнить задание.\n", //TermRu
"解锁这些法汝的地点能够使其出现在你往后的地图上。这些地点上的设施往往能为你的任务提供特殊的帮助。", //TermJp
"解鎖這些法汝的地點能夠使其出現在你往後的地圖上。這些地點上的設施往往能為你的任務提供特殊的幫助。"
));//TermKo

//Row STR_Items
			Rows.Add(new TextLoreStoreRow(
"STR_Items", //ID
"Add these items to Fahrul and they can appear as quest rewards, shop items or loot drops. Ensure that your characters are properly equipped.", //TermText
"Ajoutez ces objets dans Fahrul pour qu'ils puissent apparaître en tant que récompenses de quête, articles de la boutique ou objets de butin. Assurez-vous que vos personnages sont bien équipés.", //TermFr
"Aggiungi questi oggetti a Fahrul e ti appariranno come premi della missione, oggetti del negozio o da saccheggio. Assicurati che i tuoi personaggi siano ben equipaggiati.", //TermIt
"Füge diese Gegenstände Fahrul hinzu und sie können dann als Questbelohnungen, Shop-Gegenstände oder Beutegegenstände erscheinen. Stelle sicher, dass deine Charaktere ordentlich ausgerüstet sind.", //TermDe
"Añade estos objetos a Fahrul y podrán aparecer como recompensas de misión, objetos de la tienda o suministros. Asegúrate de que tus personajes están equipados correctamente.", //TermEs
"Adicione esses itens a Fahrul para que apareçam como recompensas de missão, itens de loja e saques. Confira se seus personagens estão devidamente equipados.", //TermPt
"Добавьте эти предметы в Фарул, чтобы купить их в магазине и получить в качестве добычи или награды. Позаботьтесь об экипировке своего персонажа.", //TermRu
"解锁这些装备使其可能出现在商店，战利品，以及任务奖励之中。请一定确保你的角色装备了合适的物品。", //TermJp
"解鎖這些裝備使其可能出現在商店，戰利品，以及任務獎勵之中。請一定確保你的角色裝備了合適的物品。"
));//TermKo

//Row STR_StoneHero 
			Rows.Add(new TextLoreStoreRow(
"STR_StoneHero ", //ID
"Upgrade one of the Stone Heroes in Fahrul to a premium Hero, in turn they will give you and your party an upgraded reward once tributed.", //TermText
"Améliorez un des héros de pierre de Fahrul en héros premium pour qu'il puisse vous donner une récompense améliorée à vous et votre groupe lorsque vous lui verserez un tribut.", //TermFr
"Fai l'upgrade a Eroe Premium per uno degli Eroi di Pietra di Fahrul! In cambio, dopo avergli reso omaggio, tu e il tuo gruppo riceverete una ricompensa superiore.", //TermIt
"Werte einen deiner Steinhelden in Fahrul zu einem Premium-Helden auf und sie werden dir und deiner Gruppe dafür eine aufgewertete Belohnung schenken.", //TermDe
"Mejora a uno de los Héroes de Piedra de Fahrul a héroe premium. A cambio, tú y tu grupo obtendréis una recompensa mejorada cuando hayáis rendido tributo.", //TermEs
"Evolua um dos heróis de pedra em Fahrul para um herói exclusivo, assim você e seu grupo receberão uma recompensa melhorada após o tributo.", //TermPt
"Если вы улучшите одного из Каменных героев Фарула до героя уровня премиум, то получите улучшенную награду при почитании.", //TermRu
"将法汝大地上的英雄石碑升级成为高级的纪念碑，如此一来，角色在参拜时能够获得更多的奖励。", //TermJp
"將法汝大地上的英雄石碑升級成為高級的紀念碑，如此一來，角色在參拜時能夠獲得更多的獎勵。"
));//TermKo

//Row STR_Realms
			Rows.Add(new TextLoreStoreRow(
"STR_Realms", //ID
"Add a new Realm to the Kingdom of Fahrul! Each Realm contains unique enemies, items, towns and encounters.", //TermText
"Ajoutez un nouveau royaume au royaume de Fahrul ! Chaque royaume contient des ennemis, des objets, des villes et des rencontres uniques.", //TermFr
"Aggiungi un nuovo Reame al Regno di Fahrul! Ogni reame possiede nemici, oggetti, città e incontri unici.", //TermIt
"Füge dem Königreich von Fahrul ein neues Reich hinzu! Jedes Reich enthält einzigartige Feinde, Gegenstände, Orte und Begegnungen.", //TermDe
"¡Añade una nueva región al reino de Fahrul! Cada región tiene enemigos, objetos, pueblos y encuentros exclusivos.", //TermEs
"Adicione um novo domínio ao Reino de Fahrul! Cada domínio contém inimigos, itens, cidades e encontros exclusivos.", //TermPt
"Добавьте новую область в королевство Фарул! В каждой области вас ждут новые враги, предметы, города и знакомства.", //TermRu
"解锁法汝王国的一块新地域！每个地域里的敌人，物品，城镇与遭遇都不尽相同。", //TermJp
"解鎖法汝王國的一塊新地域！每個地域裡的敵人，物品，城鎮與遭遇都不盡相同。"
));//TermKo

//Row STR_RocNest
			Rows.Add(new TextLoreStoreRow(
"STR_RocNest", //ID
"A Roc Nest is best served for those fleet of foot. If willing to risk the wrath of Mom you might get away with quite the bounty.", //TermText
"Mieux vaut être rapide si vous approchez d'un nid de roc. Si vous êtes prêt à subir la colère de la mère, vous parviendrez peut-être à fuir avec un butin conséquent.", //TermFr
"Il Nido del Roc è il meglio per i più veloci. Se hai il coraggio di rischiare l'ira della Madre, potresti andartene via con un bel premio.", //TermIt
"Ein Vogel-Rock-Nest eignet sich am besten für jene, die leichtfüßig sind. Wenn du gewillt bist, den Zorn von Mom zu riskieren, wirst du vielleicht mit einem Teil des Kopfgelds davonkommen.", //TermDe
"Los nidos de rocho son para los más veloces. Si estás dispuesto a enfrentarte a la ira de su mamá, podrías salir ganando.", //TermEs
"Um ninho de roca serve bem às frotas terrestres. Quem se arriscar a enfrentar a fúria da mãe talvez saia com uma boa recompensa.", //TermPt
"Лучше не лезть в гнездо птицы Рух, если вы не уверены в своем умении быстро бегать. Но если все же рискнете навлечь на себя ее гнев, то можете уйти с неплохой добычей.", //TermRu
"大鹏之巢最适合那些健步如飞者。如果愿意冒激怒母亲的风险，你可能会得到大量赏金。", //TermJp
"大鵬之巢最適合那些健步如飛者。如果願意冒激怒母親的風險，你可能會得到大量賞金。"
));//TermKo

//Row STR_PipeSmith
			Rows.Add(new TextLoreStoreRow(
"STR_PipeSmith", //ID
"Pipesmiths offer both bargain prices and convenience when looking for a Pipe upgrade.", //TermText
"Les pipiers sont pratiques si vous cherchez une amélioration à bas prix pour votre pipe.", //TermFr
"Gli Artigiani della pipa offrono dei prezzi molto convenienti se vuoi migliorare la tua Pipa.", //TermIt
"Pfeifenschmiede bieten sowohl Schnäppchenpreise als auch Vorteile, wenn man nach einem Pfeifen-Upgrade sucht.", //TermDe
"Si quieres mejorar tu pipa, los artesanos de pipas ofrecen tanto precios asequibles como comodidad.", //TermEs
"As cachimbeiras oferecem preços promocionais e conveniências aos que procuram melhorar seus cachimbos.", //TermPt
"Если вам нужно улучшить трубку, отправляйтесь к изготовителям трубок: они предлагают лучшие цены.", //TermRu
"烟斗匠可为那些想要升级烟斗的冒险者提供更便宜的升级服务。", //TermJp
"煙斗匠可為那些想要升級煙斗的冒險者提供更便宜的升級服務。"
));//TermKo

//Row STR_GrandSanctum
			Rows.Add(new TextLoreStoreRow(
"STR_GrandSanctum", //ID
"Upgrade this Sanctum to a more powerful Grand Sanctum to gain additional buffs when devoting.", //TermText
"Améliorez ce sanctuaire en grand sanctuaire afin de gagner des bonus supplémentaires en priant.", //TermFr
"Migliora il Santuario trasformandolo in un Santuario imponente per ricevere bonus aggiuntivi durante la consacrazione.", //TermIt
"Werte dieses Heiligtum zu einem mächtigeren Großen Heiligtum auf, um beim Verschreiben zusätzliche Buffs zu erhalten.", //TermDe
"Transforma este Santuario en un Gran Santuario más poderoso para conseguir ventajas adicionales al consagrarte.", //TermEs
"Melhore esse Santuário até se tornar um Grande Santuário mais poderoso para ganhar bônus ao se devotar.", //TermPt
"Улучшите это Святилище, чтобы оно стало более могущественным Великим Святилищем и давало дополнительные усиления при посвящении.", //TermRu
"升级该圣坛，使供奉者能获得更多强大的增益效果。", //TermJp
"升級該聖壇，使供奉者能獲得更多強大的增益效果。"
));//TermKo

//Row STR_StoneTable
			Rows.Add(new TextLoreStoreRow(
"STR_StoneTable", //ID
"Stone Tables allow players to make a physical sacrifice to gain powerful rewards.", //TermText
"Les tablettes de pierre permettent aux joueurs de faire un sacrifice physique pour obtenir de puissantes récompenses.", //TermFr
"Gli Altari di pietra permettono ai giocatori di compiere sacrifici fisici per ricevere potenti ricompense.", //TermIt
"Steintische ermöglichen Spielern, körperliche Opfer zu erbringen, um mächtige Belohnungen zu erhalten.", //TermDe
"Las Mesas de Piedra permiten que los jugadores hagan sacrificios físicos para conseguir recompensas poderosas.", //TermEs
"As tabuletas permitem que os jogadores realizem um sacrifício físico para ganhar poderosas recompensas.", //TermPt
"На каменном столе можно совершить жертвоприношение, чтобы получить хорошие награды.", //TermRu
"祭祀石台可以让玩家在此献祭以换取强力的效果。", //TermJp
"祭祀石台可以讓玩家在此獻祭以換取強力的效果。"
));//TermKo

//Row STR_CustomSkin
			Rows.Add(new TextLoreStoreRow(
"STR_CustomSkin", //ID
"Change the appearance of any character with this special character skin.", //TermText
"Modifiez l'apparence de n'importe quel personnage grâce à cette apparence spéciale.", //TermFr
"Cambia l'aspetto di qualsiasi personaggio con questa skin personaggio speciale.", //TermIt
"Ändere mit diesem besonderen Charakter-Skin das Aussehen eines Charakters.", //TermDe
"Cambia la apariencia de cualquier personaje con esta apariencia de personaje especial.", //TermEs
"Mude o visual de qualquer personagem com essa customização especial.", //TermPt
"Этот особый образ персонажа изменит внешность любого героя.", //TermRu
"这件特殊的角色皮肤可以更改任意角色的外观。", //TermJp
"這件特殊的角色皮膚可以更改任意角色的外觀。"
));//TermKo

//Row STR_CustomBackpack
			Rows.Add(new TextLoreStoreRow(
"STR_CustomBackpack", //ID
"Pack your bags! Change the appearance of any character's backpack with this special backpack skin. ", //TermText
"Faites vos bagages ! Changez le sac à dos de n'importe quel personnage grâce à cette apparence spéciale pour sac à dos.", //TermFr
"Prepara i bagagli! Cambia l'aspetto dello zaino di qualsiasi personaggio con questa skin zaino speciale.", //TermIt
"Pack deine Taschen! Ändere mit diesem besonderen Rucksack-Skin das Aussehen eines Rucksacks deiner Charaktere.", //TermDe
"¡Haz las maletas! Cambia la apariencia de la mochila de cualquier personaje con esta apariencia de mochila especial.", //TermEs
"Faça as malas! Mude o visual da mochila de qualquer personagem com essa customização especial para mochilas.", //TermPt
"Собирайте сумки! Этот особый образ изменит внешний вид рюкзака любого героя.", //TermRu
"给你的包换换样吧！这件特殊的角色背包皮肤可以更改任意角色的背包外观。", //TermJp
"給你的包換換樣吧！這件特殊的角色背包皮膚可以更改任意角色的背包外觀。"
));//TermKo

//Row STR_CustomHelmet
			Rows.Add(new TextLoreStoreRow(
"STR_CustomHelmet", //ID
"Adventure in style! Begin the game with a special default helmet, available for all characters.", //TermText
"L'aventure avec style ! Débutez le jeu avec un casque spécial par défaut, disponible pour tous les personnages.", //TermFr
"All'avventura con stile! Inizia il gioco con un elmo predefinito speciale, disponibile per tutti i personaggi.", //TermIt
"Abenteuer mit Stil! Beginne das Spiel mit einem besonderen Helm, der für alle Charaktere verfügbar ist.", //TermDe
"¡Una aventura con estilo! Comienza el juego con un casco predeterminado especial, disponible para todos los personajes.", //TermEs
"Aventura com estilo! Inicie o jogo com um capacete padrão especial, disponível para todos os personagens.", //TermPt
"Приключения в стильном образе! Начните игру в особом шлеме, доступном по умолчанию любому персонажу.", //TermRu
"让冒险更有型！戴着特殊的默认头盔开始游戏吧，适用于所有角色。", //TermJp
"讓冒險更有型！戴著特殊的默認頭盔開始遊戲吧，適用於所有角色。"
));//TermKo

//Row STR_CustomSkinCategory
			Rows.Add(new TextLoreStoreRow(
"STR_CustomSkinCategory", //ID
"These lore unlocks are aesthetic only and provide fun visual variety for you and your party.", //TermText
"Ces savoirs déverrouillent du contenu purement cosmétique, et une variété visuelle amusante pour vous et votre groupe.", //TermFr
"Questo Folklore sbloccato ha una funzione unicamente estetica e fornisce un piacevole rinnovo visivo a te e al tuo gruppo.", //TermIt
"Diese Wissensfreischaltungen sind rein ästhetisch und bieten dir und deiner Gruppe spaßige Abwechslung.", //TermDe
"Estos desbloqueos de saber solo son estéticos y proporcionan una divertida variedad visual para ti y para tu grupo.", //TermEs
"Os desbloqueios desta História são estéticos e fornecem apenas uma variedade visual divertida para você e sua equipe.", //TermPt
"Эти обновления лавки открытий предназначены только для красоты. Любуйтесь разнообразием образов вместе со своей группой.", //TermRu
"这些学问解锁项仅仅是外观上的变化，可为你和你的队伍提供多样化的视觉效果。", //TermJp
"這些學問解鎖項僅僅是外觀上的變化，可為你和你的隊伍提供多樣化的視覺效果。"
));//TermKo

//Row STR_helmetMoose
			Rows.Add(new TextLoreStoreRow(
"STR_helmetMoose", //ID
"Moose Helmet", //TermText
"Casque élan", //TermFr
"Elmo dell'Alce", //TermIt
"Elchhelm", //TermDe
"Casco de alce", //TermEs
"Capacete de Alce", //TermPt
"Шлем «Лось»", //TermRu
"驼鹿头盔", //TermJp
"駝鹿頭盔"
));//TermKo

//Row STR_helmetWinter
			Rows.Add(new TextLoreStoreRow(
"STR_helmetWinter", //ID
"Winter Helmet", //TermText
"Casque hivernal", //TermFr
"Elmo dell'Inverno", //TermIt
"Winterhelm", //TermDe
"Casco de invierno", //TermEs
"Capacete de Inverno", //TermPt
"Зимний шлем", //TermRu
"寒冬头盔", //TermJp
"寒冬頭盔"
));//TermKo

//Row STR_SkinUndead
			Rows.Add(new TextLoreStoreRow(
"STR_SkinUndead", //ID
"Undead Skin", //TermText
"Apparence mort-vivant", //TermFr
"Skin del Non-morto", //TermIt
"Untoter-Skin", //TermDe
"Apariencia de no muerto", //TermEs
"Customização de Morto-vivo", //TermPt
"Образ «Нежить»", //TermRu
"不死皮肤", //TermJp
"不死皮膚"
));//TermKo

//Row STR_backpackMerchant
			Rows.Add(new TextLoreStoreRow(
"STR_backpackMerchant", //ID
"Merchant Backpack", //TermText
"Sac à dos de marchand", //TermFr
"Zaino del Mercante", //TermIt
"Händlerrucksack", //TermDe
"Mochila de comerciante", //TermEs
"Mochila de Comerciante", //TermPt
"Рюкзак купца", //TermRu
"商人背包", //TermJp
"商人背包"
));//TermKo

//Row STR_backpackBarrel
			Rows.Add(new TextLoreStoreRow(
"STR_backpackBarrel", //ID
"Barrel Backpack", //TermText
"Sac à dos tonneau", //TermFr
"Zaino Barile", //TermIt
"Fassrucksack", //TermDe
"Mochila de barril", //TermEs
"Mochila de Barril", //TermPt
"Рюкзак-бочка", //TermRu
"木桶背包", //TermJp
"木桶背包"
));//TermKo

//Row STR_backpackKS
			Rows.Add(new TextLoreStoreRow(
"STR_backpackKS", //ID
"Kickstarter Backpack", //TermText
"Sac à dos Kickstarter", //TermFr
"Zaino Kickstarter", //TermIt
"Kickstarter-Rucksack", //TermDe
"Mochila de Kickstarter", //TermEs
"Mochila de Kickstarter", //TermPt
"Рюкзак новичка", //TermRu
"Kickstarter众筹背包", //TermJp
"kickstarter 背包"
));//TermKo

//Row STR_backpackQuiver
			Rows.Add(new TextLoreStoreRow(
"STR_backpackQuiver", //ID
"Quiver Backpack", //TermText
"Sac à dos carquois", //TermFr
"Zaino Faretra", //TermIt
"Köcherrucksack", //TermDe
"Mochila de carcaj", //TermEs
"Mochila de Aljava", //TermPt
"Рюкзак-колчан", //TermRu
"箭袋背包", //TermJp
"箭袋背包"
));//TermKo

//Row STR_backpackBasket
			Rows.Add(new TextLoreStoreRow(
"STR_backpackBasket", //ID
"Basket Backpack", //TermText
"Sac à dos panier", //TermFr
"Zaino Cesto", //TermIt
"Korbrucksack", //TermDe
"Mochila de cesta", //TermEs
"Mochila de Cesta", //TermPt
"Рюкзак-корзина", //TermRu
"篮子背包", //TermJp
"籃子背包"
));//TermKo

//Row STR_helmetPail
			Rows.Add(new TextLoreStoreRow(
"STR_helmetPail", //ID
"Pail Helmet", //TermText
"Casque seau", //TermFr
"Elmo Secchio", //TermIt
"Eimerhelm", //TermDe
"Casco cubo", //TermEs
"Capacete de Balde", //TermPt
"Шлем-ведро", //TermRu
"小桶头盔", //TermJp
"小桶頭盔"
));//TermKo

//Row STR_backpackWarrior
			Rows.Add(new TextLoreStoreRow(
"STR_backpackWarrior", //ID
"Warrior Backpack", //TermText
"Sac à dos de guerrier", //TermFr
"Zaino del Guerriero", //TermIt
"Kriegerrucksack", //TermDe
"Mochila de guerrero", //TermEs
"Mochila do Guerreiro", //TermPt
"Рюкзак воина", //TermRu
"勇士背包", //TermJp
"勇士背包"
));//TermKo

//Row STR_SkinCat
			Rows.Add(new TextLoreStoreRow(
"STR_SkinCat", //ID
"Forest Mystic Skin", //TermText
"Apparence mystique sylvain", //TermFr
"Skin Mistico della foresta", //TermIt
"Waldmystiker-Skin", //TermDe
"Apariencia de místico del bosque", //TermEs
"Aparência Mística da Floresta", //TermPt
"Образ лесного мистика", //TermRu
"森林神秘主义者皮肤", //TermJp
"森林神秘主義者皮膚"
));//TermKo

//Row STR_helmetTophat
			Rows.Add(new TextLoreStoreRow(
"STR_helmetTophat", //ID
"Top Hat", //TermText
"Haut-de-forme", //TermFr
"Cilindro", //TermIt
"Zylinder", //TermDe
"Sombrero de copa", //TermEs
"Cartola", //TermPt
"Цилиндр", //TermRu
"大礼帽", //TermJp
"大禮帽"
));//TermKo

//Row STR_helmetExplorer
			Rows.Add(new TextLoreStoreRow(
"STR_helmetExplorer", //ID
"Explorer's Hat", //TermText
"Chapeau d'explorateur", //TermFr
"Cappello dell'esploratore", //TermIt
"Hut des Entdeckers", //TermDe
"Sombrero de explorador", //TermEs
"Chapéu do explorador", //TermPt
"Шляпа исследователя", //TermRu
"探险家帽子", //TermJp
"探險家帽子"
));//TermKo

//Row STR_comingSoon
			Rows.Add(new TextLoreStoreRow(
"STR_comingSoon", //ID
"COMING SOON", //TermText
"BIENTÔT DISPONIBLE", //TermFr
"PRESTO DISPONIBIL", //TermIt
"BALD ERHÄLTICH", //TermDe
"PRÓXIMAMENTE", //TermEs
"EM BREVE", //TermPt
"СКОРО", //TermRu
"敬请期待", //TermJp
"即將到來"
));//TermKo

//Row STR_helmetKS
			Rows.Add(new TextLoreStoreRow(
"STR_helmetKS", //ID
"Kickstarter Helmet", //TermText
"Casque Kickstarter", //TermFr
"Elmo Kickstarter", //TermIt
"Kickstarter-Helm", //TermDe
"Casco de Kickstarter", //TermEs
"Capacete de Kickstarter", //TermPt
"Шлем новичка", //TermRu
"Kickstarter众筹头盔", //TermJp
"Kickstarter 頭盔"
));//TermKo

		}

		/// <summary>
		/// This is a lookup by member name, typed as IGoogle2uRow. It parses the text into rowIds,
		/// casts the result to an index and reads Rows. If Enum.Parse or the list read fails with
		/// an ArgumentException, it logs and returns null instead of throwing. Callers must
		/// therefore test the result for null before using it.
		/// </summary>
		public IGoogle2uRow GetGenRow (string in_RowString) {
			// This stays null unless the list read succeeds, so each caught failure falls through
			// to the final return with null.
			IGoogle2uRow retVal = null;
			try {
				// Enum.Parse matches member names case-sensitively. "STR_Trainer" gives 12, and
				// Rows[12] is the Trainer row, while "str_trainer" fails. Numeric text is also
				// accepted and is cast without checking against the names, so "3" returns Rows[3],
				// the AlluringPools row.
				retVal = Rows[(int)System.Enum.Parse( typeof( rowIds ),in_RowString )];
			} catch (System.ArgumentException) {
				// The catch covers ArgumentException and its subclasses. That includes an unknown
				// name, a null argument (ArgumentNullException), and numeric text outside 0 to 42
				// such as "99" or "-1", where the List indexer throws ArgumentOutOfRangeException.
				// Each of these is logged at info level with the same "is not a member" message
				// and leaves retVal null.
				UnityEngine.Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// This returns the found row, or null after one of the logged failures above.
			return retVal;
		}
		/// <summary>
		/// This is the enum overload, typed as IGoogle2uRow. There is no parsing: the value is cast
		/// straight to an index. Each defined member from 0 to 42 therefore lands on its own row,
		/// as long as Rows still holds the constructor's rows in their original order. Failures
		/// here are reported with LogError, while the string overloads use Log.
		/// </summary>
		public IGoogle2uRow GetGenRow ( rowIds in_RowID ) {
			IGoogle2uRow retVal = null;
			try {
				// The int cast keeps the member's declared value. For example, rowIds.STR_helmetKS
				// is 42 and reads the last row the constructor appends.
				retVal = Rows[(int)in_RowID];
			} catch ( System.Collections.Generic.KeyNotFoundException e) {
				// This logs the row id and the exception's message at error level, then leaves
				// retVal null.
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			// This returns the indexed row, or null after the logged error.
			return retVal;
		}
		/// <summary>
		/// This performs the same lookup as the enum GetGenRow but returns the concrete
		/// TextLoreStoreRow, so callers can use row-specific members without a cast. For any given
		/// id, the two methods return the same object from Rows.
		/// </summary>
		public TextLoreStoreRow GetRow ( rowIds in_RowID ) {	
			TextLoreStoreRow retVal = null;
			try {
				// The value is cast directly to a list index. For example,
				// rowIds.STR_WarriorsArena is 7, so this reads Rows[7].
				retVal = Rows[(int)in_RowID];
			} catch ( System.Collections.Generic.KeyNotFoundException e) {
				// This has the same error-level logging as the enum GetGenRow. retVal stays null
				// on this path.
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			// This returns the concrete row, or null after the logged error.
			return retVal;
		}
		/// <summary>
		/// This is the string form of GetRow. It parses the name into rowIds, indexes Rows with the
		/// result, and returns the concrete row type. For every input it behaves like the string
		/// GetGenRow: case-sensitive names, numeric text accepted, and the same info-level log and
		/// null result on the ArgumentException cases.
		/// </summary>
		public TextLoreStoreRow GetRow ( string in_RowString ) {	
			TextLoreStoreRow retVal = null;
			try {
				// As a trace, "STR_comingSoon" parses to 41, and Rows[41] is the placeholder-label
				// row. "STR_helmetKS" parses to 42, the last index.
				retVal = Rows[(int)System.Enum.Parse( typeof( rowIds ), in_RowString)];
			} catch (System.ArgumentException) {
				// This is the same info-level message as the string GetGenRow. It covers unknown
				// names, null input and numeric text that has no row.
				UnityEngine.Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// This returns the concrete row, or null after a logged failure, so callers must check
			// for null before reading its fields.
			return retVal;
		}

	}
}
