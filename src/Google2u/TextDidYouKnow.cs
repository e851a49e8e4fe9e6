/*
 * Holds a fixed table of 43 localized tip texts, each built as a TextDidYouKnowRow from an id
 * string and nine translations, and hands it out through one shared instance. The private
 * constructor appends the rows to Rows in a set order, and that order is the whole lookup scheme.
 * Each rowIds member's numeric value is the list index of the row with the same id, and rowNames
 * lists the ids in that same order; 026 sits after 038 in all three. The GetRow and GetGenRow
 * overloads take either a rowIds value, cast straight to an index, or a name string, which is
 * parsed into rowIds first. When a name does not parse, they log and return null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
    //-----------------------------------------------------------------------------
    // TextDidYouKnow : IGoogle2uDB
    //
    // Purpose: Db Class for TextDidYouKnow
    //-----------------------------------------------------------------------------
    public sealed class TextDidYouKnow : IGoogle2uDB
    {
        //-----------------------------------------------------------------------------
        // Purpose: if you add/remove/re-arrange any columns in the google doc you will
        //          need to update this array with the names of the columns
        //
        // NOTE:    if you add any new columns you should add them to the end of this
        //          array. The reverse index lookup of the columns expects them to
        //          have been built in the order specified in the google doc as the
        //          add command achieves this feat
        public string[] rowNames =
                                    {
                                        "STR_DidYouKnow001",
                                        "STR_DidYouKnow002",
                                        "STR_DidYouKnow003",
                                        "STR_DidYouKnow004",
                                        "STR_DidYouKnow005",
                                        "STR_DidYouKnow006",
                                        "STR_DidYouKnow007",
                                        "STR_DidYouKnow008",
                                        "STR_DidYouKnow009",
                                        "STR_DidYouKnow010",
                                        "STR_DidYouKnow011",
                                        "STR_DidYouKnow012",
                                        "STR_DidYouKnow013",
                                        "STR_DidYouKnow014",
                                        "STR_DidYouKnow015",
                                        "STR_DidYouKnow016",
                                        "STR_DidYouKnow017",
                                        "STR_DidYouKnow018",
                                        "STR_DidYouKnow019",
                                        "STR_DidYouKnow020",
                                        "STR_DidYouKnow021",
                                        "STR_DidYouKnow022",
                                        "STR_DidYouKnow023",
                                        "STR_DidYouKnow024",
                                        "STR_DidYouKnow025",
                                        "STR_DidYouKnow027",
                                        "STR_DidYouKnow028",
                                        "STR_DidYouKnow029",
                                        "STR_DidYouKnow030",
                                        "STR_DidYouKnow031",
                                        "STR_DidYouKnow032",
                                        "STR_DidYouKnow033",
                                        "STR_DidYouKnow034",
                                        "STR_DidYouKnow035",
                                        "STR_DidYouKnow036",
                                        "STR_DidYouKnow037",
                                        "STR_DidYouKnow038",
                                        "STR_DidYouKnow026",
                                        "STR_DidYouKnow039",
                                        "STR_DidYouKnow040",
                                        "STR_DidYouKnow041",
                                        "STR_DidYouKnow042",
                                        "STR_DidYouKnow043"
		                          };

        //-----------------------------------------------------------------------------
        // Purpose: This acts as a sort of index for accessing the Rows array
        //          Add/remove/re-arange as necessary so that accessing a row is 
        //          as easy as
        //          tableName.ID.Row
        public enum rowIds
        {
            /// <summary>
            /// Values run from 0 to 42 with no gaps, one per Rows.Add call in the constructor, and
            /// each value is used directly as a list index. For example, STR_DidYouKnow001 = 0
            /// reaches the row added first.
            /// </summary>
            STR_DidYouKnow001 = 0,
            STR_DidYouKnow002 = 1,
            STR_DidYouKnow003 = 2,
            STR_DidYouKnow004 = 3,
            STR_DidYouKnow005 = 4,
            STR_DidYouKnow006 = 5,
            STR_DidYouKnow007 = 6,
            STR_DidYouKnow008 = 7,
            STR_DidYouKnow009 = 8,
            /// <summary>
            /// For members 001 through 025, each value is the number in the name minus one; here
            /// 010 gives 9. That pattern stops at STR_DidYouKnow027.
            /// </summary>
            STR_DidYouKnow010 = 9,
            STR_DidYouKnow011 = 10,
            STR_DidYouKnow012 = 11,
            STR_DidYouKnow013 = 12,
            STR_DidYouKnow014 = 13,
            STR_DidYouKnow015 = 14,
            STR_DidYouKnow016 = 15,
            STR_DidYouKnow017 = 16,
            STR_DidYouKnow018 = 17,
            STR_DidYouKnow019 = 18,
            STR_DidYouKnow020 = 19,
            STR_DidYouKnow021 = 20,
            STR_DidYouKnow022 = 21,
            STR_DidYouKnow023 = 22,
            STR_DidYouKnow024 = 23,
            /// <summary>
            /// STR_DidYouKnow025 = 24 is the last member where the name's number minus one equals
            /// the value. The next position, 25, belongs to 027, not 026.
            /// </summary>
            STR_DidYouKnow025 = 24,
            /// <summary>
            /// STR_DidYouKnow027 takes 25 because the constructor adds the 027 row right after the
            /// 025 row. From here to 038, each value is the name's number minus two (027 gives 25,
            /// 038 gives 36).
            /// </summary>
            STR_DidYouKnow027 = 25,
            STR_DidYouKnow028 = 26,
            STR_DidYouKnow029 = 27,
            STR_DidYouKnow030 = 28,
            STR_DidYouKnow031 = 29,
            STR_DidYouKnow032 = 30,
            STR_DidYouKnow033 = 31,
            STR_DidYouKnow034 = 32,
            STR_DidYouKnow035 = 33,
            STR_DidYouKnow036 = 34,
            STR_DidYouKnow037 = 35,
            /// <summary>
            /// STR_DidYouKnow038 = 36 matches the 37th Rows.Add call, which adds the 038 row.
            /// </summary>
            STR_DidYouKnow038 = 36,
            /// <summary>
            /// STR_DidYouKnow026 sits out of numeric order at 37, mirroring its place in rowNames
            /// and its Rows.Add call after the 038 row. Changing this value alone to 25 would make
            /// GetRow(rowIds.STR_DidYouKnow026) return the 027 tip instead.
            /// </summary>
            STR_DidYouKnow026 = 37,
            /// <summary>
            /// From STR_DidYouKnow039 on, the value is again the name's number minus one (039 gives
            /// 38), because 026 has taken position 37.
            /// </summary>
            STR_DidYouKnow039 = 38,
            STR_DidYouKnow040 = 39,
            STR_DidYouKnow041 = 40,
            STR_DidYouKnow042 = 41,
            /// <summary>
            /// This is the highest member at 42; the constructor adds 43 rows, so 42 is also the
            /// highest valid index. A new member would take 43 and needs a matching Rows.Add after
            /// the 043 call.
            /// </summary>
            STR_DidYouKnow043 = 42,
        }

        //-----------------------------------------------------------------------------
        // Purpose: A List containing the rows in this table, 
        //          access with instanceName.Rows[(int)instanceName.rows.rowName]
        public List<TextDidYouKnowRow> Rows = new List<TextDidYouKnowRow>();

        //-----------------------------------------------------------------------------
        // Purpose: The constructor populates the Rows list with TextDidYouKnowRow constants
        private TextDidYouKnow()
        {
            // Index 0. Every call passes the id first, then nine texts in the same language order:
            // English, French, Italian, German, Spanish, Portuguese, Russian, Simplified Chinese,
            // Traditional Chinese. List.Add appends, so a row's position comes only from the order
            // of these calls.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow001",
                    "Only the lucky, desperate or foolish should employ the services of a Fortune Teller.",
                    "Seuls les chanceux, les désespérés ou les fous font appel aux services d’une diseuse de bonne aventure.",
                    "Solo i fortunati, i disperati e gli stupidi dovrebbero usufruire dei servizi di un'indovina.",
                    "Nur Glückskinder, Verzweifelte oder Narren sollten die Dienste einer Wahrsagerin in Anspruch nehmen.",
                    "Solo los afortunados, los desesperados o los necios deberían recurrir a los servicios de un adivino.",
                    "Somente os sortudos, os desesperados ou os tolos devem contratar os serviços de uma vidente.",
                    "Услугами предсказателей могут пользоваться только везунчики, отчаявшиеся или глупцы.",
                    "只有幸运、绝望或愚蠢的人才会去算命。",
                    "只有幸運、絕望或愚蠢的人才會去算命。"
                )
            );

            // Index 1, reached by rowIds.STR_DidYouKnow002 = 1 or by GetRow("STR_DidYouKnow002").
            // The lookup methods go by position and do not read the id string passed here.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow002",
                    "The undead rise at night and vanish during the day. Experienced adventurers always plan their travel accordingly.",
                    "Les morts-vivants se lèvent la nuit pour disparaître en journée. Les aventuriers expérimentés planifient toujours leurs voyages en fonction de cela.",
                    "I non-morti escono di notte per poi svanire di giorno. Gli avventurieri esperti studiano sempre il viaggio prima di partire.",
                    "Die Untoten erheben sich in der Nacht und verschwinden tagsüber. Erfahrene Abenteurer planen ihre Reisen entsprechend.",
                    "Los no muertos se levantan de noche y desaparecen durante el día. Los aventureros experimentados siempre planean su viaje acorde a esto.",
                    "Os mortos-vivos se levantam à noite e somem durante o dia. Aventureiros experientes sempre planejam as viagens com isso em mente.",
                    "Нежить ходит по ночам, а днем исчезает. Опытные искатели приключений учитывают это в своих планах.",
                    "不死族晚上活动，白天消失。经验丰富的冒险者们总是会相应地计划他们的旅行。",
                    "不死族晚上活動，白天消失。經驗豐富的冒險者們總是會相應地計劃他們的旅行。"
                )
            );

            // Index 2. The id string here and the enum member name are kept equal only by writing
            // them the same in both places.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow003",
                    "Herbalists have a chance of finding various herbs when ending their turn in the wilderness.",
                    "Les herboristes ont une chance de trouver différentes herbes lorsqu’ils aboutissent dans la jungle en fin de tour.",
                    "Gli erboristi hanno la possibilità di trovare erbe di vario tipo quando il loro turno si conclude in un'area selvaggia.",
                    "Herbalistinnen können die verschiedensten Kräuter finden, wenn sie ihren Zug in der Wildnis beenden.",
                    "Las herboristas tienen una oportunidad de encontrar diversas hierbas en campo abierto al terminar su turno.",
                    "Herboristas têm chance de encontrar várias ervas quando terminam o turno na selva.",
                    "У травников есть шанс найти травы в конце своего хода, если действие происходит на природе.",
                    "熟悉草药的人能够在法汝大陆的旅行途中找到各种的草药。",
                    "熟悉草藥的人能夠在法汝大陸的旅行途中找到各種的草藥。"
                )
            );

            // Index 3. Inserting a new Rows.Add above this point would shift this row to 4, and
            // every enum value from STR_DidYouKnow004 onward would then name the wrong tip.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow004",
                    "Travelling merchants can be encountered in the wilderness and offer goods at highly discounted prices.",
                    "Des marchands itinérants traversent la jungle et proposent des objets à des prix très intéressants.",
                    "Nelle aree selvagge puoi incontrare mercanti itineranti che offrono la loro mercanzia a prezzi scontatissimi.",
                    "In der Wildnis kann man reisenden Händlern begegnen, die Güter zu enorm vergünstigten Preisen feilbieten.",
                    "Los mercaderes ambulantes se encuentran en campo abierto y ofrecen artículos con grandes descuentos.",
                    "Os mascates vagam pela selva e oferecem mercadorias com ótimos preços.",
                    "Во время путешествий вам будут встречаться странствующие торговцы, которые предлагают товары с большими скидками.",
                    "在荒野中也可能遇到旅游商人，他们以极低的价格出售商品。",
                    "在荒野中也可能遇到旅遊商人，他們以極低的價格出售商品。"
                )
            );

            // Index 4. Every argument is a literal, so changing the tip text means editing this
            // call, with no effect on any other row's position.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow005",
                    "Take your time and weigh your options. Those who rush will fail.",
                    "Prenez votre temps et évaluez vos options. Ceux qui iront trop vite s’en mordront les doigts.",
                    "Concediti del tempo per valutare le opzioni a tua disposizione. La fretta conduce al fallimento.",
                    "Lass dir Zeit und wäge deine Möglichkeiten ab. Überstürzte Entscheidungen gehen in die Hose.",
                    "Tómate tu tiempo y sopesa tus opciones. Los que se apresuran fracasan.",
                    "Dê uma conferida e avalie suas opções. A pressa é inimiga da perfeição.",
                    "Не торопитесь и как следует все обдумайте. Торопливых ждет поражение.",
                    "慢慢来，不要太急于做出选择，否则必尝苦果。",
                    "慢慢來，不要太急於做出選擇，否則必嘗苦果。"
                )
            );

            // Index 5. GetRow(rowIds.STR_DidYouKnow006) casts the member to 5 and returns this
            // row.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow006",
                    "Heavy weapons use more combat slots. This makes them extremely powerful but difficult to perfect.",
                    "Les armes lourdes utilisent plus d’emplacements de combat. Cela les rend extrêmement puissantes mais difficiles à améliorer.",
                    "Le armi pesanti richiedono più slot di combattimento. Questo le rende estremamente potenti ma difficili da padroneggiare.",
                    "Schwere Waffen benötigen mehrere Kampf-Slots. Das macht sie extrem mächtig, jedoch schwierig zu perfektionieren.",
                    "Las armas pesadas emplean más ranuras de combate. Esto las hace extremadamente potentes, pero difíciles de perfeccionar.",
                    "Armas pesadas usam mais espaços de combate. Isto as torna extremamente poderosas, mas difíceis de aperfeiçoar.",
                    "Для тяжелого оружия понадобится больше ячеек боя. Оно наносит много урона, но его трудно улучшить.",
                    "尽管重型武器非常强大，但是往往需要更多次数的判定，所以难以达成完美攻击。",
                    "儘管重型武器非常強大，但是往往需要更多次數的判定，所以難以達成完美攻擊。"
                )
            );

            // Index 6. All nine translation arguments must stay present and in order, because the
            // row constructor receives them by position.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow007",
                    "Light one-handed weapons do less damage but can be wielded with a shield and are easier to perfect.",
                    "Les armes légères à une main infligent moins de dégâts, mais peuvent être couplées à un bouclier et sont plus faciles à améliorer.",
                    "Le armi leggere provocano meno danni ma possono essere usate insieme a uno scudo e sono più semplici da padroneggiare.",
                    "Leichte Einhandwaffen fügen weniger Schaden zu, können jedoch mit Schild geführt werden und sind einfacher zu perfektionieren.",
                    "Las armas ligeras de una sola mano infligen menos daño, pero se pueden empuñar con un escudo y son más fáciles de perfeccionar.",
                    "Armas leves de uma mão causam menos dano, mas é possível usá-las com um escudo e são mais fáceis de aperfeiçoar.",
                    "Легкое оружие, которое можно держать одной рукой, наносит меньше урона, но его можно совместить со щитом и легко улучшить.",
                    "轻型单手武器的伤害更小，但可以同时使用盾牌，这样更容易达到完美。",
                    "輕型單手武器的傷害更小，但可以同時使用盾牌，這樣更容易達到完美。"
                )
            );

            // Index 7. No two calls share an id, so each rowIds name maps to exactly one tip.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow008",
                    "Buskers can earn extra gold by ending their turn near Towns, Carnivals and Night Markets.",
                    "Les musiciens peuvent gagner des pièces d’or supplémentaires en finissant leur tour dans les villes, les carnavals et les marchés nocturnes.",
                    "I musici possono guadagnare oro extra concludendo il loro turno accanto a città, fiere e mercati notturni.",
                    "Straßenmusiker können extra Gold verdienen, indem sie ihren Zug in der Nähe von Städten, Jahrmärkten und Nachtmärkten beenden.",
                    "Los Músicos callejeros pueden ganar Oro extra al finalizar su turno cerca de Pueblos, Ferias y Mercados nocturnos.",
                    "Para obter mais ouro, os embusteiros podem terminar o turno perto de cidades, feiras e mercados noturnos.",
                    "Бродячие артисты могут получить больше золота, если закончат свой ход возле города, Карнавала или Ночного рынка.",
                    "卖艺人可以通过在城镇、嘉年华和夜市附近结束他们的回合来卖艺赚取额外的金币。",
                    "賣藝人可以通過在城鎮、嘉年華和夜市附近結束他們的回合來賣藝賺取額外的金幣。"
                )
            );

            // Index 8. The English text is the second argument, right after the id, here as in
            // every other call.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow009",
                    "Every time you defeat an enemy there's a chance it will drop its weapon as loot.",
                    "À chaque fois que vous battez un ennemi, vous avez une chance qu'il laisse tomber son arme en tant que butin.",
                    "Ogni volta che sconfiggi un nemico, può capitare che lasci la sua arma come bottino.",
                    "Jedes Mal, wenn du einen Gegner besiegst, besteht die Chance, dass er seine Waffe als Beute fallenlässt.",
                    "Cada vez que derrotas a un enemigo, existe una posibilidad de que deje caer su arma como botín.",
                    "Sempre que você derrota um inimigo, há uma chance de ele largar a arma como saque.",
                    "Когда вы побеждаете врага, у вас есть шанс получить его оружие в качестве добычи.",
                    "每次你打败敌人的时候，它的武器可能会作为战利品掉落。",
                    "每次你打敗敵人的時候，它的武器可能會作為戰利品掉落。"
                )
            );

            // Index 9. GetRow("STR_DidYouKnow010") parses the name to 9 and reads this row.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow010",
                    "Hunters can move quickly and quietly through the wilderness making them excellent couriers and quest runners.",
                    "Les chasseurs peuvent se déplacer rapidement dans la jungle, ce qui en fait d’excellents messagers et coureurs de quêtes.",
                    "I cacciatori riescono a spostarsi in modo rapido e silenzioso nelle aree selvagge, quindi sono eccellenti fattorini e galoppini.",
                    "Jäger können sich schnell und leise durch die Wildnis bewegen, was sie zu ausgezeichneten Boten und Quest-Läufern macht.",
                    "Los Cazadores pueden moverse rápida y silenciosamente a través de la naturaleza, lo cual los convierte en excelentes mensajeros y recaderos.",
                    "Caçadores podem se mover rápida e silenciosamente pela selva, tornando-os incríveis mensageiros e aventureiros.",
                    "Охотники передвигаются быстро и бесшумно, поэтому из них получаются отличные курьеры и исполнители заданий.",
                    "猎人能够快速且安静地在荒野之中穿梭，使得他们很适合运送物品以及跑腿任务。",
                    "獵人能夠快速且安靜地在荒野之中穿梭，使得他們很適合運送物品以及跑腿任務。"
                )
            );

            // Index 10, the first two-digit index. Passing the numeric string "10" to the string
            // lookups also reaches this row, because Enum.Parse accepts decimal numbers as well as
            // names.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow011",
                    "Scholars can gain back focus points at the end of their turn with their Refocus ability.",
                    "Les érudits peuvent récupérer des points de concentration à la fin de leur tour avec leur aptitude Reconcentration.",
                    "Gli eruditi possono recuperare punti Concentrazione alla fine del loro turno grazie all'abilità Riconcentrazione.",
                    "Gelehrte können mit ihrer Refokus-Fähigkeit am Ende ihres Zuges Fokuspunkte zurückgewinnen.",
                    "Los Eruditos pueden recuperar puntos de concentración al final de su turno con su habilidad Recuperación de Concentración.",
                    "Os acadêmicos podem recuperar pontos de foco no fim do turno com a habilidade Refoco.",
                    "Ученые могут получить очки фокуса обратно в конце хода, используя свою способность к перефокусировке.",
                    "学者可以通过凝神专注，以在回合结束时恢复专注点。",
                    "學者可以通過凝神專注，以在回合結束時恢復專注點。"
                )
            );

            // Index 11. The two Chinese texts are separate arguments, the eighth (Simplified) and
            // the ninth (Traditional), and must stay in that order to line up with every other
            // row.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow012",
                    "The Woodcutter's mastery of weapons should come as no surprise. Few, if any, can match his strength.",
                    "La maîtrise des armes du bûcheron n’est pas une surprise. Peu de gens rivalisent avec sa force.",
                    "L'abilità dei taglialegna nel maneggiare le armi non è del tutto inaspettata. Pochi, o forse anche meno, possono vantare la loro forza.",
                    "Die Waffenbeherrschung des Holzfällers sollte niemanden überraschen. Nur wenige, wenn überhaupt, erreichen seine Stärke.",
                    "La maestría con las armas del Leñador no debería sorprenderte. Muy pocos pueden igualar su fuerza.",
                    "A maestria das armas do lenhador não é uma surpresa. Poucos, se é que há alguém, são páreo para a força deles.",
                    "Вряд ли кого-то удивит, что Дровосеки умело обращаются с оружием. Немногие могут сравниться с ними в силе.",
                    "樵夫对双手武器的精通可谓是无人能比拟，即使有，也没有人能够与他的力量抗衡。",
                    "樵夫對武器的精通可謂是無人能比擬，即使有，也沒有人能夠與他的力量抗衡。"
                )
            );

            // Index 12. This is the 13th call, matching the 13 in its id; that agreement between
            // call count and id number holds only up to STR_DidYouKnow025.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow013",
                    "Blacksmiths are renowned for their toughness and vitality, but offer little in the ways of intelligence.",
                    "Les forgerons sont connus pour leur résistance et leur vitalité, mais leur intelligence est plutôt limitée.",
                    "I fabbri sono noti per la resistenza e la vitalità che li caratterizza, ma hanno ben poco da offrire quanto a intelligenza.",
                    "Schmiedinnen sind bekannt für ihre Zähigkeit und Vitalität, für ihre Intelligenz sind sie jedoch nicht berühmt.",
                    "Las Herreras son conocidas por su resistencia y vitalidad, pero no tanto por su inteligencia.",
                    "Ferreiros são conhecidos pela resistência e vitalidade, mas têm pouco a oferecer quando se trata de inteligência.",
                    "Кузнецы известны своей мощью и выносливостью, однако они не слишком умны.",
                    "铁匠以其韧性和活力而闻名，但智力几乎为零。",
                    "鐵匠以其韌性和活力而聞名，但智力幾乎為零。"
                )
            );

            // Index 13. Russian is the seventh argument, between Portuguese and Simplified
            // Chinese, here and in every row.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow014",
                    "Trappers excel at disarming traps due to their high talent, which also helps them learn music quite easily.",
                    "Les trappeurs neutralisent facilement les pièges grâce à leur talent, ce qui les aide également à apprendre la musique facilement.",
                    "Grazie al loro grande talento, gli esperti di trappole riescono a disarmare questi marchingegni con estrema maestria. Inoltre, riescono ad apprendere la musica con una certa facilità.",
                    "Fallenstellerinnen können Fallen ausgezeichnet entschärfen. Der Grund dafür ist ihr enormes Talent, wodurch sie übrigens auch im Musizieren begnadet sind.",
                    "Las Tramperas son expertas en desmontar trampas debido a su gran talento, el cual también les permite aprender música con bastante facilidad.",
                    "Armadilheiros são ótimos em desarmar armadilhas devido ao grande talento, que também os ajuda a aprender músicas com facilidade.",
                    "Таланты Ловчих позволяют им легко обезвреживать ловушки, а также быстро учиться музыке.",
                    "因为他们的高才能，设陷者擅长解除陷阱，这也有助于他们很轻松地学习音乐。",
                    "因為他們的高才能，設陷者擅長解除陷阱，這也有助於他們很輕鬆地學習音樂。"
                )
            );

            // Index 14. Rows holds 43 rows when the constructor finishes, so indexes 0 to 42 are
            // valid.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow015",
                    "Buskers possess high strength and vitality, allowing them to wield most weapons comfortably.",
                    "La force et la vitalité des musiciens sont élevées et leur permettent d’utiliser confortablement la plupart des armes.",
                    "I musici hanno grande forza e vitalità, due caratteristiche che consentono loro di utilizzare la maggior parte delle armi senza difficoltà.",
                    "Straßenmusiker sind mit einer hohen Stärke und Vitalität gesegnet, wodurch sie die meisten Waffen mühelos führen können.",
                    "Los Músicos callejeros poseen gran fuerza y vitalidad, lo que les permite empuñar la mayoría de las armas cómodamente.",
                    "Embusteiros possuem vitalidade e força altas, permitindo-lhes manusear a maioria das armas confortavelmente.",
                    "Бродячие артисты сильны и выносливы; благодаря этому они умело обращаются с оружием.",
                    "卖艺人拥有强大的力量和活力，这使他们能够自如地使用多数武器。",
                    "賣藝人擁有強大的力量和活力，這使他們能夠自如地使用多數武器。"
                )
            );

            // Index 15. rowNames[15] is also "STR_DidYouKnow016", so the name array, the enum and
            // this list agree at this position.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow016",
                    "Music and Magic have a lot in common which makes Minstrels surprisingly adept at the arcane.",
                    "La musique et la magie ont beaucoup en commun, ce qui fait des ménestrels de surprenants adeptes aux arcanes.",
                    "La musica e la magia hanno molto in comune, ecco perché i menestrelli sono sorprendentemente portati per l'arcano.",
                    "Musik und Magie haben viel gemein, was Minnesängerinnen überraschend bewandert in den arkanen Künsten macht.",
                    "La música y la magia tienen mucho en común, lo cual hace que las Juglares sean grandes conocedoras del saber arcano.",
                    "Música e magia têm muito em comum, o que torna os trovadores surpreendentemente adeptos do arcano.",
                    "У музыки и магии много общего, поэтому Менестрели на удивление хорошо овладевают мистическими искусствами.",
                    "音乐和魔法有很多共同之处，这使得吟游诗人对奥术非常熟练。",
                    "音樂和魔法有很多共同之處，這使得吟遊詩人對奧術非常熟練。"
                )
            );

            // Index 16. Spanish is the sixth argument, after German and before Portuguese.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow017",
                    "In a pinch, the Herbalist can use Spears and Bows reasonably well.",
                    "Les herboristes peuvent utiliser les lances et les arcs relativement bien.",
                    "Se si trovano alle strette, gli erboristi se la sanno cavare abbastanza bene con lance e archi.",
                    "Wenn es sein muss, kann die Herbalistin recht gut mit Speer und Bogen umgehen.",
                    "En caso de necesidad, la Herborista puede usar lanzas y arcos razonablemente bien.",
                    "Se necessário, herboristas podem usar lanças e arcos suficientemente bem.",
                    "В опасной ситуации Травница неплохо обращается с копьями и луками.",
                    "在紧要关头，草药师可以很好地使用长矛和弓箭。",
                    "在緊要關頭，草藥師可以很好地使用長矛和弓箭。"
                )
            );

            // Index 17. The rows are built once, when the single instance is created, so later
            // reads of Instance do not rebuild this or any other row.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow018",
                    "Using Focus wisely is one of the keys to success.",
                    "L’utilisation de la concentration est la clé du succès.",
                    "Usare la Concentrazione con saggezza è essenziale per arrivare al successo.",
                    "Einer der Schlüssel zum Erfolg ist es, Fokus weise einzusetzen.",
                    "Usar Concentración sabiamente es una de las claves para el éxito.",
                    "O uso estratégico do foco é uma das chaves para o sucesso.",
                    "Разумный подход к использованию очков фокуса — это ключ к успеху.",
                    "明智地使用专注是成功的关键之一。",
                    "明智地使用專注是成功的關鍵之一。"
                )
            );

            // Index 18. French is the third argument, directly after English.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow019",
                    "Focus can be replenished by resting at Safe Camps or at Inns.",
                    "La concentration peut être récupérée en vous reposant dans des camps sécurisés ou des auberges.",
                    "La concentrazione può essere ripristinata riposandosi negli accampamenti sicuri e nelle locande.",
                    "Fokus kann durch Ausruhen in sicheren Lagern oder Gasthäusern wiederhergestellt werden.",
                    "La Concentración puede recuperarse descansando en Campamentos seguros o en Posadas.",
                    "Para recuperar o foco, descanse em acampamentos seguros ou estalagens.",
                    "Отдохнув в безопасном лагере или на постоялом дворе, вы пополните очки фокуса.",
                    "专注可以通过扎营或者在旅馆中休憩获得恢复。",
                    "專注可以通過紮營或者在旅館中休憩獲得恢復。"
                )
            );

            // Index 19. This is the 20th call and its id is 020, so call order and id number still
            // agree.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow020",
                    "Focus can be completely replenished by Meditating at Safe Camps or in Towns.",
                    "La concentration peut être entièrement récupérée en méditant dans des camps sécurisés ou des villes.",
                    "La concentrazione può essere ripristinata del tutto meditando negli accampamenti sicuri e nelle città.",
                    "Fokus kann durch Meditation in sicheren Lagern oder Städten völlig wiederhergestellt werden.",
                    "La Concentración puede recuperarse por completo meditando en Campamentos seguros o en pueblos.",
                    "Para recuperar totalmente o foco, medite em acampamentos seguros ou cidades.",
                    "Медитация в безопасном лагере или городе полностью восстановит очки фокуса.",
                    "专注可以通过在安全营地或在城镇冥想来完全重新填满。",
                    "專注可以通過在安全營地或在城鎮冥想來完全重新填滿。"
                )
            );

            // Index 20. GetGenRow("STR_DidYouKnow021") returns this same row typed as
            // IGoogle2uRow.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow021",
                    "Defeating enemies is an excellent way to gain Gold, XP, and Loot .",
                    "Vaincre des ennemis est un moyen excellent de récupérer des pièces d’or, de l’EXP et des butins.",
                    "Sconfiggere nemici è un ottimo modo per ottenere Oro, PE e oggetti.",
                    "Gegner zu besiegen ist eine hervorragende Methode, Gold, EP und Beute zu verdienen.",
                    "Derrotar enemigos es una forma excelente de ganar Oro, EXP y botín.",
                    "Derrotar inimigos é uma ótima forma de obter ouro, EXP e saques.",
                    "Побеждайте врагов, чтобы получить золото, очки опыта и добычу.",
                    "唯有从战斗中胜出能给予你大量的金钱、经验值与战利品。",
                    "唯有從戰鬥中勝出能給予你大量的金錢、經驗值與戰利品。"
                )
            );

            // Index 21. German is the fifth argument, after Italian.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow022",
                    "Side Quests offered in towns give large amounts of Gold, XP, and Special Items.",
                    "Les quêtes secondaires proposées dans les villes permettent d’obtenir beaucoup de pièces d’or, d’EXP et d’objets spéciaux.",
                    "Le missioni secondarie offerte nelle città garantiscono grandi quantità d'Oro, PE e oggetti speciali.",
                    "In Städten angebotene Nebenquests bringen hohe Summen von Gold, EP und besondere Gegenstände.",
                    "Las misiones secundarias que se ofrecen en pueblos proporcionan grandes cantidades de Oro, EXP y objetos especiales.",
                    "As missões secundárias oferecidas nas cidades concedem grandes quantidades de ouro, EXP e itens especiais.",
                    "В городе можно получить побочные задания, которые принесут вам много золота, очков опыта и особых предметов.",
                    "城镇提供的支线任务提供了大量的金币、经验值和特殊物品。",
                    "城鎮提供的支線任務提供了大量的金幣、經驗值和特殊物品。"
                )
            );

            // Index 22, matching the enum member with value 22, STR_DidYouKnow023.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow023",
                    "Weapons with Support Range allow a character to join combat from an additional hex away.",
                    "Les armes avec Soutien à distance permettent au personnage de se joindre à un combat depuis une case supplémentaire.",
                    "Le armi con Supporto a distanza permettono a chi le usa di prendere parte ai combattimenti che distano un esagono in più del normale.",
                    "Waffen mit Unterstützungsreichweite ermöglichen es einem Charakter, sich einem Kampf von einem zusätzlichen Sechseck entfernt anzuschließen.",
                    "Las armas con Alcance de apoyo permiten a un personaje unirse al combate desde un hexágono más de distancia.",
                    "Armas com alcance adicional permitem que um personagem entre em combate a um hexágono a mais de distância.",
                    "Оружие дальнего боя позволяет персонажу вступить в битву, находясь на расстоянии дополнительного шестиугольника от врага.",
                    "具有额外支援范围的武器能够在距离战斗范围一格之外的距离参与战斗。",
                    "具有額外支援範圍的武器能夠在距離戰鬥範圍一格之外的距離參與戰鬥。"
                )
            );

            // Index 23. Italian is the fourth argument in this and every call.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow024",
                    "When in combat, the timeline shows whose turn is next. This is vital for planning your attacks.",
                    "Au combat, la chronologie indique qui jouera lors du prochain tour. Cela est vital pour préparer vos attaques.",
                    "Durante i combattimenti, la linea temporale mostra a chi passerà l'azione nel turno successivo. Questo è un dato essenziale per studiare la tua strategia.",
                    "Die Zeitleiste zeigt im Kampf, wer als nächstes dran ist. Das ist wichtig, um deine Angriffe zu planen.",
                    "Durante el combate, la línea temporal muestra de quién es el siguiente turno. Esto es vital para planear tus ataques.",
                    "Quando em combate, a linha do tempo mostra de quem é o próximo turno. Isso é essencial para planejar ataques.",
                    "Временная шкала показывает, чей ход следующий во время битвы. Это важно учитывать, планируя атаку.",
                    "在战斗中，时间轴会显示下一个将轮到谁。这对计划你的攻击至关重要。",
                    "在戰鬥中，時間軸會顯示下一個將輪到誰。這對計劃你的攻擊至關重要。"
                )
            );

            // Index 24, the last row whose index equals its id number minus one before the gap.
            // The next call adds 027, not 026.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow025",
                    "Sanctums bestow powerful buffs and fully heal a character who devotes to them.",
                    "Les sanctuaires accordent des bonus puissants et soignent complètement les personnages qui y sont dévoués.",
                    "I santuari offrono potenti bonus e guariscono del tutto i personaggi che dimostrano la loro devozione.",
                    "Heiligtümer verleihen mächtige Buffs und heilen einen Charakter, der sich ihnen weiht, völlig.",
                    "Los Santuarios otorgan potentes Ventajas y sanan por completo a un personaje que se consagre a ellos.",
                    "Santuários concedem bônus poderosos e curam completamente os personagens devotos a eles.",
                    "Святилища даруют мощные усиления и восстанавливают очки жизни персонажей, которые посвятили себя им.",
                    "圣坛为其所庇护的角色提供强大的增益效果，同时供奉圣坛会完全恢复该角色。",
                    "聖壇為其所庇護的角色提供強大的增益效果，同時供奉聖壇會完全恢復該角色。"
                )
            );

            // Index 25 holds STR_DidYouKnow027 because this call comes right after the 025 row.
            // rowIds.STR_DidYouKnow027 = 25 and rowNames[25] follow the same placement.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow027",
                    "Glass weapons are extremely powerful but cannot be focused and will shatter on a failed roll.",
                    "Les armes en verre sont extrêmement puissantes mais ne peuvent pas être concentrées et se briseront lors de jets ratés.",
                    "Le armi di vetro sono estremamente potenti, ma non possono essere usate con la Concentrazione e si disintegrano con un tiro fallito.",
                    "Glaswaffen sind extrem mächtig, können jedoch nicht mit Fokus verwendet werden und zerbrechen bei einem gescheiterten Wurf.",
                    "Las armas de cristal son extremadamente poderosas, pero no se pueden concentrar y se harán trizas al fallar una tirada.",
                    "Armas de vidro são extremamente poderosas, mas não é possível focá-las e se estilhaçarão em uma rolagem fracassada.",
                    "Стеклянное оружие обладает большой мощью, однако с ним невозможно сфокусироваться, а при неудаче оно разбивается.",
                    "玻璃武器是非常强大的，但是不能被专注，而且在判定失败时容易粉碎。",
                    "玻璃武器是非常強大的，但是不能被專注，而且在判定失敗時容易粉碎。"
                )
            );

            // Index 26, which is the id number 028 minus two, as for every row from 027 to 038.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow028",
                    "Exploration is rewarded with XP, gained through discovering hidden places and paying tribute to Statues.",
                    "L’exploration est récompensée par de l’EXP, lorsque vous découvrez des endroits cachés et que vous donnez un tribut aux statues.",
                    "L'esplorazione fa guadagnare PE, acquisiti grazie alla scoperta di luoghi nascosti e all'omaggio reso alle Statue.",
                    "Erkundung wird mit EP belohnt, die durch das Entdecken von verborgenen Plätzen und Tributen an Statuen erhalten werden.",
                    "La exploración se recompensa con EXP, que se obtiene descubriendo lugares ocultos y rindiendo tributos a estatuas.",
                    "A exploração é recompensada com EXP, obtida ao descobrir lugares ocultos e pagando tributo às estátuas.",
                    "Исследование приносит очки опыта, поскольку вы обнаруживаете скрытые места и воздаете почести статуям.",
                    "你可以通过发现隐藏的地点以及参拜英雄碑来获得额外的经验值。",
                    "你可以通過發現隱藏的地點以及參拜英雄碑來獲得額外的經驗值。"
                )
            );

            // Index 27. GetRow(rowIds.STR_DidYouKnow029) reads Rows[27], and that is this row only
            // because the 026 row is added later, after 038.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow029",
                    "Scourges should not be taken lightly. Only choose to fight them if you are fully prepared for a difficult battle.",
                    "Les fléaux ne doivent pas être pris à la légère. Affrontez-les uniquement si vous êtes prêt pour un combat difficile.",
                    "I flagelli non devono essere sottovalutati. Affrontali solo se sei pronto per una battaglia difficile.",
                    "Geißeln sollten nicht auf die leichte Schulter genommen werden. Kämpfe nur gegen sie, wenn du wirklich auf einen schwierigen Kampf vorbereitet bist.",
                    "No se debe subestimar a las Plagas. Solo debes decidir enfrentarte a ellas si estás totalmente preparado para una batalla difícil.",
                    "É preciso ter cuidado com os flagelos. Escolha lutar contra eles somente se estiver bem preparado para uma batalha difícil.",
                    "Относитесь к Скверне со всей серьезностью. Вступайте с ней в битву, только если вы готовы к опасности.",
                    "灾厄之源并非一般的敌人，在开战之前做好一番苦战的准备吧。",
                    "災厄之源並非一般的敵人，在開戰之前做好一番苦戰的準備吧。"
                )
            );

            // Index 28. Moving the 026 call back between 025 and 027 would make this index 29, and
            // the enum would then need renumbering from 026 through 038.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow030",
                    "Come prepared. The only way out of a dungeon is finding the exit.",
                    "Préparez-vous. Le seul moyen de sortir d’un donjon est d’en trouver la sortie.",
                    "Preparati prima di partire. L'unico modo per andarsene da un sotterraneo è trovare l'uscita.",
                    "Sei vorbereitet. Der einzige Weg aus einem Dungeon führt über den Ausgang.",
                    "Ven preparado. La única forma de salir de una mazmorra es encontrar la salida.",
                    "Vá preparado. A única forma de sair das masmorras é encontrando a saída.",
                    "Вы готовы постичь истину? Единственный способ выйти из подземелья — найти выход из него.",
                    "做好准备。走出地牢的唯一办法就是找到出口。",
                    "做好準備。走出地牢的唯一辦法就是找到出口。"
                )
            );

            // Index 29. This is the 30th call, and its id is 031 because 026 is not among the
            // first 30 calls.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow031",
                    "Vanquishing a Scourge in combat will permanently remove it from the game.",
                    "Vaincre un fléau au combat le supprimera définitivement du jeu.",
                    "Un flagello sconfitto sparirà permanentemente dal gioco.",
                    "Wenn du eine Geißel im Kampf bezwingst, wird sie permanent aus dem Spiel genommen.",
                    "Si derrotas a una Plaga en combate, la eliminarás permanentemente del juego.",
                    "Derrote um flagelo em combate para removê-lo permanentemente do jogo.",
                    "Победив Скверну в бою, вы навсегда удалите ее из игры.",
                    "成功击败灾厄之源以永久地将其从游戏中剔除出去。",
                    "成功擊敗災厄之源以永久地將其從遊戲中剔除出去。"
                )
            );

            // Index 30, reached by rowIds.STR_DidYouKnow032 = 30.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow032",
                    "Upgrading your pipe is one of the best ways to spend your gold.",
                    "Améliorer votre pipe est l’un des meilleurs moyens de dépenser votre or.",
                    "Migliorare la pipa è un ottimo modo per spendere Oro.",
                    "Deine Pfeife zu verbessern, ist eine der besten Arten, dein Gold auszugeben.",
                    "Una de las mejores formas de gastar tu Oro es mejorar tu pipa.",
                    "Melhorar seu cachimbo é uma das melhores formas de gastar seu ouro.",
                    "Улучшить трубку — один из лучших способов потратить золото.",
                    "花费金币来升级你的烟斗是性价比最高的。",
                    "花費金幣來升級你的煙斗是性價比最高的。"
                )
            );

            // Index 31. Every call has exactly ten string arguments, id included, and this longer
            // tip follows the same shape.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow033",
                    "If a thief steals something during combat it will attempt to flee. Defeat it before it runs or Taunt to keep it in combat.",
                    "Si un voleur subtilise un objet pendant un combat, il va tenter de s’enfuir. Battez-le avant qu’il ne se mette à courir ou provoquez-le pour qu’il reste dans le combat.",
                    "Se un ladro ruba qualcosa durante un combattimento, cercherà di fuggire. Sconfiggilo prima che scappi o provocalo perché rimanga a combattere.",
                    "Wenn ein Dieb im Kampf etwas stiehlt, wird er versuchen zu fliehen. Besiege ihn, bevor er entkommt, oder verspotte ihn, um ihn im Kampf zu halten.",
                    "Si un ladrón roba algo durante un combate, intentará huir. Derrótalo antes de que huya o usa Provocación para mantenerlo en combate.",
                    "Se um ladrão rouba algo durante o combate, ele tentará fugir. Derrote-o antes que fuja ou provoque-o para mantê-lo em combate.",
                    "Если вор украдет что-то во время битвы, он попробует сбежать. Победите его, прежде чем он скроется, или начните насмехаться, чтобы он продолжал сражаться.",
                    "窃贼会在偷盗成功后尝试逃跑，在他逃跑之前击败他，或者嘲讽他以阻止他逃走。",
                    "竊賊會在偷盜成功後嘗試逃跑，在他逃跑之前擊敗他，或者嘲諷他以阻止他逃走。"
                )
            );

            // Index 32. For STR_DidYouKnow034 the index is still the id number minus two.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow034",
                    "Chaos can be reduced by finding and destroying Chaos Generators.",
                    "Le chaos peut être réduit en détruisant des générateurs de chaos.",
                    "Per ridurre il livello di Caos, trova e distruggi i Generatori di Caos.",
                    "Chaos kann verringert werden, indem Chaosgeneratoren gefunden und zerstört werden.",
                    "El Caos puede reducirse encontrando y destruyendo Generadores de Caos.",
                    "Para reduzir o caos, encontre e destrua os geradores de caos.",
                    "Найдите и уничтожьте генераторы, чтобы сократить Хаос.",
                    "寻找并摧毁混沌的源头能够有效降低混沌等级。",
                    "尋找並摧毀混沌的源頭能夠有效降低混沌等級。"
                )
            );

            // Index 33. A name lookup with different letter case, such as "str_didyouknow035",
            // does not reach this row, because Enum.Parse without the ignoreCase argument is
            // case-sensitive.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow035",
                    "When the Life Pool is empty, players can no longer be revived.",
                    "Lorsque le total de vie est vide, les joueurs ne peuvent pas être ressuscités.",
                    "Quando il totale delle vite è vuoto, i giocatori non possono più essere rianimati.",
                    "Wenn der Lebensvorrat leer ist, können Spieler nicht mehr wiederbelebt werden.",
                    "Cuando la Reserva de Vida esté vacía, los jugadores ya no podrán revivir.",
                    "Quando o número de vidas acaba, jogadores não podem reviver.",
                    "Если у персонажа не осталось жизненной силы, его нельзя оживить.",
                    "当生命池空了，玩家就不能再复活了。",
                    "當生命池空了，玩家就不能再復活了。"
                )
            );

            // Index 34. GetGenRow(rowIds.STR_DidYouKnow036) and GetRow(rowIds.STR_DidYouKnow036)
            // both read Rows[34] and so return the same object, only typed differently.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow036",
                    "Some Side Quests give the ability to reduce Chaos.",
                    "Certaines quêtes secondaires permettent de réduire le chaos.",
                    "Alcune missioni secondarie ti consentono di ridurre il Caos.",
                    "Manche Nebenquests bieten die Möglichkeit, das Chaos zu verringern.",
                    "Algunas misiones secundarias otorgan la habilidad de reducir el Caos.",
                    "Algumas missões secundárias permitem reduzir o caos.",
                    "Благодаря некоторым побочным заданиям можно сократить Хаос.",
                    "一些支线任务能让你减少混沌等级。",
                    "一些支線任務能讓你減少混沌等級。"
                )
            );

            // Index 35, the second-to-last row of the 027 to 038 run.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow037",
                    "Focus can be converted to extra movement points in the overworld.",
                    "La concentration peut être convertie en points de déplacement supplémentaires sur la carte du monde.",
                    "La concentrazione in superficie può essere convertita in punti movimento extra.",
                    "Fokus kann in der Oberwelt in zusätzliche Bewegungspunkte umgewandelt werden.",
                    "La Concentración puede convertirse en puntos de movimiento extra en el supramundo.",
                    "É possível converter foco em pontos de movimento adicionais no mundo à superfície.",
                    "Фокус можно преобразовать в дополнительные очки движения по миру.",
                    "专注可以转换为主地图上的额外移动点数。",
                    "專注可以轉換為主地圖上的額外移動點數。"
                )
            );

            // Index 36. This is the 37th call and ends the run that sits before 026.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow038",
                    "Make use of teleport and portal scrolls for fast travel around the overworld.",
                    "Utilisez les parchemins de téléportation et de portail pour vous déplacer rapidement sur la carte du monde.",
                    "Sfrutta i teletrasporti e le pergamene dei portali per viaggiare rapidamente in superficie.",
                    "Benutze Teleports und Portal-Schriftrollen für Reisen auf der Oberwelt.",
                    "Usa los pergaminos de teletransporte y de portal para desplazarte por el supramundo.",
                    "Use os pergaminhos de portal e teletransporte para fazer viagens rápidas pelo mundo à superfície.",
                    "Используйте телепорт и портальные свитки, чтобы быстро перемещаться по миру.",
                    "利用好传送卷轴与传送门卷轴可以在法汝大地上快速穿梭。",
                    "利用好傳送捲軸與傳送門捲軸可以在法汝大地上快速穿梭。"
                )
            );

            // Index 37 holds STR_DidYouKnow026. This call comes after 038 here, in rowNames and in
            // rowIds, so all three stay aligned. For example, GetRow("STR_DidYouKnow026") parses
            // to 37 and returns this row.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow026",
                    "Sanctums protect a character from death, but are destroyed in the process.",
                    "Lorsqu'un personnage dévoué à un sanctuaire meurt, ce dernier s'écroule, mais le total de vie ne diminue pas.",
                    "Quando un personaggio devoto a un santuario viene a mancare, il suo santuario si distrugge, ma il totale delle vite non si riduce.",
                    "Wenn ein Charakter fällt, der sich einem Heiligtum verschrieben hat, zerfällt das Heiligtum zu Staub, aber der Lebensvorrat nimmt nicht ab.",
                    "Cuando un personaje consagrado a un Santuario muere, su Santuario se desmorona, pero la Reserva de vida no disminuye.",
                    "Quando um personagem devoto de um santuário morre, este desmorona, mas o poço de vida não diminui.",
                    "Если персонаж, посвятивший себя верованию, потерпит поражение, его святилище рассыплется, однако жизненная сила не уменьшится.",
                    "当圣坛庇护的角色受到致命伤害时，圣坛会代替角色死亡而破碎。",
                    "當聖壇庇護的角色受到致命傷害時，聖壇會代替角色死亡而破碎。"
                )
            );

            // Index 38. With 026 now placed, the id number minus one gives the index again (039
            // gives 38).
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow039",
                    "Side Quests have a time limit on them so make haste!",
                    "Les quêtes secondaires ont un temps limité, alors faites vite !",
                    "Le missioni secondarie hanno una scadenza, perciò fa in fretta!",
                    "Nebenquests haben eine Zeitbeschränkung, also beeile dich!",
                    "¡Las misiones secundarias tienen un límite de tiempo, así que date prisa!",
                    "As missões secundárias são temporárias, portanto apresse-se!",
                    "Побочные задания ограничены по времени, поэтому старайтесь выполнить их поскорее!",
                    "支线任务是有完成时限的，所以要抓紧时间！",
                    "支線任務是有完成時限的，所以要抓緊時間！"
                )
            );

            // Index 39, reached by the string "STR_DidYouKnow040" or by the numeric string "39" in
            // the string lookups.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow040",
                    "Ending your turn in a cold realm will impart cold damage. Stay in towns or safecamps for warmth.",
                    "Si votre tour prend fin dans un royaume froid, vous subirez des dégâts de froid. Restez en ville ou dans un camp sécurisé pour vous réchauffer.",
                    "Se termini il tuo turno in un regno freddo, subirai danni da freddo. Per tenerti al caldo, resta nelle città o negli accampamenti sicuri.",
                    "Wenn du deinen Zug in einem kalten Reich beendest, erleidest du Kälteschaden. Suche Wärme in Städten oder sicheren Lagern.",
                    "Terminar tu turno en una región fría te provocará daño de frío. Quédate en los pueblos o en campamentos seguros para entrar en calor.",
                    "Terminar seu turno em um reino gelado causará dano de frio. Fique em cidades ou acampamentos seguros para se aquecer.",
                    "Завершив ход в холодной области, вы получите урон холодом. Город или безопасный лагерь спасут вас от этого урона.",
                    "如果你在严寒地带结束回合，会受到冰冻伤害。留在城镇或安全营地中可以保持温暖。",
                    "如果你在嚴寒地帶結束回合，會受到冰凍傷害。留在城鎮或安全營地中可以保持溫暖。"
                )
            );

            // Index 40. The Simplified and Traditional Chinese texts are the last two arguments,
            // in that order.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow041",
                    "Auto-End Turn can be toggled on/off in the Options Menu.",
                    "La fin du tour automatique peut être activée/désactivée dans le menu des options.",
                    "Puoi abilitare la fine turno automatica nel menu Opzioni.",
                    "Das automatische Ende des Zugs kann im Optionen-Menü aktiviert/deaktiviert werden.",
                    "La finalización de turno automática se puede activar o desactivar en el menú de opciones.",
                    "Você pode ativar ou desativar o fim automático do turno no menu de opções.",
                    "В меню настроек можно включить или выключить автозавершение хода.",
                    "自动结束回合功能可以在选项菜单中开启或关闭。",
                    "自動結束回合功能可以在選項菜單中開啟或關閉。"
                )
            );

            // Index 41, one before the end of the list.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow042",
                    "Unlocking Locations and Encounters in the Lore store is extremely advantageous.",
                    "Déverrouiller des lieux et des rencontres dans la Boutique du savoir est très avantageux.",
                    "È estremamente vantaggioso sbloccare Luoghi e Incontri nel Negozio del Folklore.",
                    "Orte und Begegnungen im Wissensladen freizuschalten, schafft enorme Vorteile.",
                    "Desbloquear ubicaciones y encuentros en la Tienda de Saber tiene muchas ventajas.",
                    "Há muitas vantagens em desbloquear Locais e Encontros na Loja de História.",
                    "Разблокируйте места и встречи в Лавке открытий, чтобы получить значительные преимущества.",
                    "在学问商店中解锁地点和遭遇战会带来极大好处。",
                    "在學問商店中解鎖地點和遭遇戰會帶來極大好處。"
                )
            );

            // Index 42, the last row. A new tip is appended after this call so that the existing
            // indexes 0 to 42 and their enum values stay unchanged.
            Rows.Add
            (
                new TextDidYouKnowRow(
                    "STR_DidYouKnow043",
                    "Unlocking special locations from the Lore Store will greatly increase your options during your adventure.",
                    "Déverrouiller des lieux spéciaux dans la Boutique du savoir vous permettra d'utiliser de nombreuses options au cours de votre aventure.",
                    "Sbloccando vari luoghi dal Negozio del Folklore aumenterai enormemente le tue opzioni nel corso dell'avventura.",
                    "Das Freischalten von besonderen Orten im Wissensladen verschafft dir viel mehr Möglichkeiten auf deinem Abenteuer.",
                    "Desbloquear ubicaciones especiales en la Tienda de saber aumentará en gran medida tus posibilidades durante tu aventura.",
                    "Desbloqueie locais especiais na Loja de História para aumentar bastante suas opções durante sua aventura.",
                    "Разблокируйте особые места в Лавке открытий, чтобы получить больше возможностей во время путешествия.",
                    "在学问商店中解锁特殊地点可以增加您在冒险过程中的选择。",
                    "在學問商店中解鎖特殊地點可以增加您在冒險過程中的選擇。"
                )
            );
        }

        /// <summary>
        /// // Static Accessor Implementation of Singleton for the Lazy Loader
        /// </summary>
        public static TextDidYouKnow Instance
        {
            // Reading the nested class's static field makes the runtime run its initializer, and
            // with it the private constructor that fills Rows, before the value is returned. Every
            // later read returns that same object.
            get { return NestedTextDidYouKnow.instance; }
        }

        /// <summary>
        /// // Nested Class for Lazy Loader
        /// </summary>
        private class NestedTextDidYouKnow
        {
            /// <summary>
            /// This field is set by a static initializer, which the runtime runs at most once per
            /// application domain. That holds even when several threads read Instance for the first
            /// time together, so only one table is built.
            /// </summary>
            internal static readonly TextDidYouKnow instance = new TextDidYouKnow();
        }

        //-----------------------------------------------------------------------------
        // Function: GetGenRow
        //
        // Purpose: takes an 'in' string which correlates to the name of a rowId and 
        //          returns the TextDidYouKnowRow classCast to IGoogle2uRow for the 
        //          corresponding index from our textTable list (Rows) that has the in 
        //          string-ified name above (the names of our rowIds names match the 
        //          row names so we don't need to build a separate array of row names to 
        //          do a reverse lookup properly)
        public IGoogle2uRow GetGenRow(string in_RowString)
        {
            // Starts as null, so a name that fails to resolve leads to a null return after the log
            // message.
            IGoogle2uRow row = null;
            // Both the parse and the list index sit inside the try, so an exception from either
            // one is handled by the same catch.
            try
            {
                // Enum.Parse turns the name into its rowIds value, and the cast gives the list
                // index: "STR_DidYouKnow027" gives 25, then Rows[25]. A decimal string such as
                // "39" also parses, to Rows[39]. A number past 42, such as "99", parses, but the
                // List indexer then throws ArgumentOutOfRangeException, which derives from
                // ArgumentException and so lands in the catch below.
                row = this.Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException )
            {
                // Reached for an empty, whitespace-only or unknown name, for null
                // (ArgumentNullException derives from ArgumentException), and for an out-of-range
                // number. Logs at Unity's normal level rather than as an error, and row stays
                // null.
                Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
            }
            // Returns either the found row, seen through IGoogle2uRow, or null; callers need a
            // null check when the name may not match an enum member.
            return row;
        }

        /// <summary>
        /// Enum-keyed form of GetGenRow with no parsing; the value itself is the index, so
        /// rowIds.STR_DidYouKnow001 reads Rows[0].
        /// </summary>
        public IGoogle2uRow GetGenRow(rowIds in_RowID)
        {
            // Null default, returned as is if the catch below runs.
            IGoogle2uRow row = null;
            // Only the list read is guarded; casting an enum to int cannot throw.
            try
            {
                // The cast gives the list position directly. For each of the 43 declared members
                // it falls in 0 to 42, inside the 43 rows the constructor adds.
                row = this.Rows[(int)in_RowID];
            }
            catch (KeyNotFoundException e)
            {
                // Logs an error-level entry with the id and the exception message. Concatenating
                // in_RowID prints the member's name, or its number for a value that has no name.
                Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            // Returns the row as IGoogle2uRow; it is the same list element that GetRow returns for
            // this id.
            return row;
        }

        //-----------------------------------------------------------------------------
        // Function: GetRow
        //
        // Purpose: takes an 'in' rowId and returns the correpsonding index 
        //          from our textTable list (Rows)
        public TextDidYouKnowRow GetRow(rowIds in_RowID)
        {
            // Typed as TextDidYouKnowRow so callers get the concrete row without casting. Starts
            // as null for the catch path.
            TextDidYouKnowRow row = null;
            // As in the other enum overload, only the list read is inside the try.
            try
            {
                // Same index rule as GetGenRow(rowIds): rowIds.STR_DidYouKnow026 casts to 37, the
                // position where the constructor added that row.
                row = this.Rows[(int)in_RowID];
            }
            catch (KeyNotFoundException e)
            {
                // Error-level log naming the id (or its number if the value has no name) and the
                // exception text.
                Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            // Because row can hold null, TextDidYouKnowRow is a reference type, so this returns
            // the shared list element itself. Changes made through it are seen by every other user
            // of Instance.
            return row;
        }

        //-----------------------------------------------------------------------------
        // Function: GetRow
        //
        // Purpose: takes an 'in' string which correlates to the name of a rowId and 
        //          returns the corresponding index from our textTable list (Rows) that 
        //          has the in string-ified name above (the names of our rowIds names 
        //          match the row names so we don't need to build a separate array of row
        //          names to do a reverse lookup properly)
        public TextDidYouKnowRow GetRow(string in_RowString)
        {
            // Starts as null and stays null when the name does not resolve to a row.
            TextDidYouKnowRow row = null;
            // Guards both the parse and the list read, as GetGenRow(string) does.
            try
            {
                // Same name-to-index path as GetGenRow(string): "STR_DidYouKnow043" gives 42, then
                // Rows[42], while an unknown or out-of-range input ends in the catch.
                row = this.Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException )
            {
                // Normal-level log for input that does not resolve to a row, then falls through to
                // return null.
                Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
            }
            // Returns null or the shared row object; callers should check for null when the string
            // is not known to match an enum member name.
            return row;
        }
    }
}
