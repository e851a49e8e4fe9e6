using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{

#region ROWS

	// This is all the data from one row:
	// "BoatDockNames", 

	[System.Serializable]
	public class BoatDockNamesRow : IGoogle2uRow
	{	
		// column "en"
		public string _en;
		// column "fr"
		public string _fr;
		// column "it"
		public string _it;
		// column "de"
		public string _de;
		// column "es"
		public string _es;
		// column "pt-br"
		public string _pt_br;
		// column "ru"
		public string _ru;
		// column "zh-cn"
		public string _zh_cn;
		// column "zh-tw"
		public string _zh_tw;
		
		/// <summary>
		/// The identifier argument is not stored; a row's identity comes only from its position in
		/// the owning list. Every text argument must be non-null, since Trim is called on each one
		/// and would throw on null.
		/// </summary>
		public BoatDockNamesRow(string      __googlefu_id,         
			 string __en  ,         
			 string __fr  ,         
			 string __it  ,         
			 string __de  ,         
			 string __es  ,         
			 string __pt_br  ,         
			 string __ru  ,         
			 string __zh_cn  ,         
			 string __zh_tw  )
		{
			// Leading and trailing whitespace is stripped from every column, so callers never see
			// padding, and a cell that holds only spaces becomes an empty string.
			_en = __en.Trim();
			_fr = __fr.Trim();
			_it = __it.Trim();
			_de = __de.Trim();
			_es = __es.Trim();
			_pt_br = __pt_br.Trim();
			_ru = __ru.Trim();
			_zh_cn = __zh_cn.Trim();
			_zh_tw = __zh_tw.Trim();
		}

		/// <summary>
		/// This must equal the number of cases in GetStringDataByIndex. Callers can loop from 0 to
		/// Length - 1 and reach every language column.
		/// </summary>
		public int Length { get { return 9; } }
    	
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Index order is en, fr, it, de, es, pt-br, ru, zh-cn, zh-tw, matching the field order.
		/// For example, index 5 gives the pt-br text. An index outside 0 to 8 returns an empty
		/// string instead of throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;
			switch (index)
			{
			case 0:
				ret = _en.ToString();
				break;
			case 1:
				ret = _fr.ToString();
				break;
			case 2:
				ret = _it.ToString();
				break;
			case 3:
				ret = _de.ToString();
				break;
			case 4:
				ret = _es.ToString();
				break;
			case 5:
				ret = _pt_br.ToString();
				break;
			case 6:
				ret = _ru.ToString();
				break;
			case 7:
				ret = _zh_cn.ToString();
				break;
			case 8:
				ret = _zh_tw.ToString();
				break;
			}
			return ret;
		}
		
		/// <summary>
		/// The language code is lowercased before matching, so "PT-BR" and "pt-br" both select the
		/// pt-br column. An unknown code returns an empty string, and a null code throws on the
		/// ToLower call.
		/// </summary>
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			switch (colID.ToLower()) {
			case "en":
				ret = _en.ToString();
				break;
			case "fr":
				ret = _fr.ToString();
				break;
			case "it":
				ret = _it.ToString();
				break;
			case "de":
				ret = _de.ToString();
				break;
			case "es":
				ret = _es.ToString();
				break;
			case "pt-br":
				ret = _pt_br.ToString();
				break;
			case "ru":
				ret = _ru.ToString();
				break;
			case "zh-cn":
				ret = _zh_cn.ToString();
				break;
			case "zh-tw":
				ret = _zh_tw.ToString();
				break;
			}
			return ret;
		}

		/// <summary>
		/// The result has the form "{en : text} {fr : text} ..." in column order, with a trailing
		/// space after the last pair.
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
			
			ret += "{en : " + _en.ToString() + "} ";
			ret += "{fr : " + _fr.ToString() + "} ";
			ret += "{it : " + _it.ToString() + "} ";
			ret += "{de : " + _de.ToString() + "} ";
			ret += "{es : " + _es.ToString() + "} ";
			ret += "{pt-br : " + _pt_br.ToString() + "} ";
			ret += "{ru : " + _ru.ToString() + "} ";
			ret += "{zh-cn : " + _zh_cn.ToString() + "} ";
			ret += "{zh-tw : " + _zh_tw.ToString() + "} ";
			return ret;
		}
	}
#endregion //ROWS
		
#region LIST
	/// <summary>
	/// This holds the fixed table of thirty dock names. It is sealed and its constructor is
	/// private, so Instance is the only way to reach the rows.
	/// </summary>
	public sealed class BoatDockNames : IGoogle2uDB
	{
		private BoatDockNames()
		{
			// Rows are added in the same order as the rowIds members, because every lookup casts a
			// rowIds value to its int and uses it as the list index. Inserting, removing or
			// reordering a row here without the same change to rowIds and rowNames makes lookups
			// return a different dock's names. For example, rowIds.dock14 is 14 and must land on
			// the fifteenth Add call.
			this.Rows.Add(new BoatDockNamesRow("dock00",
				//en 
				"Creaking Pier",
				//fr 
				"Jetée grinçante",
				//it 
				"Molo scricchiolante",
				//de 
				"Knarzende Pier",
				//es 
				"Muelle quebradizo",
				//pt-br 
				"Píer Rangente",
				//ru 
				"Скрипучий причал",
				//zh-cn 
				"嘎吱码头",
				//zh-tw 
				"嘎吱碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock01",
				//en 
				"Salty Marina",
				//fr 
				"Marina salée",
				//it 
				"Marina salata",
				//de 
				"Salzige Marina",
				//es 
				"Puerto salino",
				//pt-br 
				"Marina Salgada",
				//ru 
				"Соленая гавань",
				//zh-cn 
				"咸风港湾",
				//zh-tw 
				"咸風港灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock02",
				//en 
				"Rickety Docks",
				//fr 
				"Quais branlants",
				//it 
				"Darsena traballante",
				//de 
				"Klapprige Bootanleger",
				//es 
				"Dársenas destartaladas",
				//pt-br 
				"Doca Bamba",
				//ru 
				"Расшатанный пирс",
				//zh-cn 
				"摇曳码头",
				//zh-tw 
				"搖曳碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock03",
				//en 
				"Bustling Shipyard",
				//fr 
				"Chantier naval animé",
				//it 
				"Cantiere navale brulicante",
				//de 
				"Geschäftige Werft",
				//es 
				"Astillero ajetreado",
				//pt-br 
				"Estaleiro Fervilhante",
				//ru 
				"Оживленная верфь",
				//zh-cn 
				"喧嚣船厂",
				//zh-tw 
				"喧囂船廠"
			));
			this.Rows.Add(new BoatDockNamesRow("dock04",
				//en 
				"Quiet Jetty",
				//fr 
				"Embarcadère silencieux",
				//it 
				"Molo tranquillo",
				//de 
				"Ruhige Mole",
				//es 
				"Embarcadero tranquilo",
				//pt-br 
				"Cais Tranquilo",
				//ru 
				"Тихая пристань",
				//zh-cn 
				"僻静峡湾",
				//zh-tw 
				"僻靜峽灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock05",
				//en 
				"Misty Bight",
				//fr 
				"Baie brumeuse",
				//it 
				"Baia fosca",
				//de 
				"Nebelbucht",
				//es 
				"Cala brumosa",
				//pt-br 
				"Baía Enevoada",
				//ru 
				"Туманная бухта",
				//zh-cn 
				"迷雾海湾",
				//zh-tw 
				"迷霧海灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock06",
				//en 
				"Soggy Berth",
				//fr 
				"Poste d'amarrage détrempé",
				//it 
				"Ormeggio zuppo",
				//de 
				"Feuchter Anker",
				//es 
				"Amarradero empapado",
				//pt-br 
				"Ancoradouro Encharcado",
				//ru 
				"Промозглая стоянка",
				//zh-cn 
				"渍水码头",
				//zh-tw 
				"漬水碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock07",
				//en 
				"Rustic Landing",
				//fr 
				"Débarcadère rustique",
				//it 
				"Approdo rustico",
				//de 
				"Dorflandung",
				//es 
				"Desembarco rústico",
				//pt-br 
				"Desembarque Rústico",
				//ru 
				"Простой причал",
				//zh-cn 
				"乡村码头",
				//zh-tw 
				"鄉村碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock08",
				//en 
				"Lonely Inlet",
				//fr 
				"Anse isolée",
				//it 
				"Insenatura solinga",
				//de 
				"Einsames Seegatt",
				//es 
				"Brazo de mar solitario",
				//pt-br 
				"Angra Solitária",
				//ru 
				"Уединенная бухта",
				//zh-cn 
				"孤独码头",
				//zh-tw 
				"孤獨碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock09",
				//en 
				"Stagnant Cove",
				//fr 
				"Crique d’eau stagnante",
				//it 
				"Cala stagnante",
				//de 
				"Flaue Bucht",
				//es 
				"Caleta estancada",
				//pt-br 
				"Enseada Estagnada",
				//ru 
				"Спокойная бухта",
				//zh-cn 
				"污浊小湾",
				//zh-tw 
				"污濁小灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock10",
				//en 
				"Frayed Mooring",
				//fr 
				"Mouillage abimé",
				//it 
				"Attracco consunto",
				//de 
				"Zerfaserte Vertäuung",
				//es 
				"Anclaje desgastado",
				//pt-br 
				"Amarração Agitada",
				//ru 
				"Старый причал",
				//zh-cn 
				"旧日小港",
				//zh-tw 
				"舊日小港"
			));
			this.Rows.Add(new BoatDockNamesRow("dock11",
				//en 
				"Shady Port",
				//fr 
				"Port louche",
				//it 
				"Porto equivoco",
				//de 
				"Schattiger Hafen",
				//es 
				"Puerto sombrío",
				//pt-br 
				"Porto Obscuro",
				//ru 
				"Тенистый порт",
				//zh-cn 
				"阴暗港口",
				//zh-tw 
				"陰暗港口"
			));
			this.Rows.Add(new BoatDockNamesRow("dock12",
				//en 
				"Remote Quay",
				//fr 
				"Quai distant",
				//it 
				"Banchina remota",
				//de 
				"Abgelegener Kai",
				//es 
				"Muelle remoto",
				//pt-br 
				"Cais Remoto",
				//ru 
				"Отдаленная набережная",
				//zh-cn 
				"偏僻码头",
				//zh-tw 
				"偏僻碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock13",
				//en 
				"Baron's Berth",
				//fr 
				"Poste d'amarrage du baron",
				//it 
				"Attracco del Barone",
				//de 
				"Anker des Barons",
				//es 
				"Amarradero del barón",
				//pt-br 
				"Ancoradouro do Barão",
				//ru 
				"Пристань барона",
				//zh-cn 
				"男爵港湾",
				//zh-tw 
				"男爵港灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock14",
				//en 
				"Seaside Wharf",
				//fr 
				"Quai du bord de mer",
				//it 
				"Pontile del litorale",
				//de 
				"Küstenwerft",
				//es 
				"Muelle costero",
				//pt-br 
				"Embarcadouro Litorâneo",
				//ru 
				"Морская верфь",
				//zh-cn 
				"海滨码头",
				//zh-tw 
				"冒險家港口"
			));
			this.Rows.Add(new BoatDockNamesRow("dock15",
				//en 
				"Warrior's Pier",
				//fr 
				"Jetée du guerrier",
				//it 
				"Molo del guerriero",
				//de 
				"Pier des Kriegers",
				//es 
				"Muelle del guerrero",
				//pt-br 
				"Píer do Guerreiro",
				//ru 
				"Причал воина",
				//zh-cn 
				"勇者之港",
				//zh-tw 
				"勇者之港"
			));
			this.Rows.Add(new BoatDockNamesRow("dock16",
				//en 
				"Adventurer's Cove",
				//fr 
				"Crique de l'aventurier",
				//it 
				"Cala dell'avventuriero",
				//de 
				"Abenteurerbucht",
				//es 
				"Caleta del aventurero",
				//pt-br 
				"Enseada do Aventureiro",
				//ru 
				"Бухта искателя приключений",
				//zh-cn 
				"佣兵港口",
				//zh-tw 
				"傭兵港口"
			));
			this.Rows.Add(new BoatDockNamesRow("dock17",
				//en 
				"Moldy Marina",
				//fr 
				"Marine moisie",
				//it 
				"Marina ammuffita",
				//de 
				"Modrige Marina",
				//es 
				"Puerto enmohecido",
				//pt-br 
				"Marina Musgosa",
				//ru 
				"Заплесневелая пристань",
				//zh-cn 
				"霉旧港湾",
				//zh-tw 
				"黴舊港灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock18",
				//en 
				"Pleasant Port",
				//fr 
				"Port plaisant",
				//it 
				"Porto cordiale",
				//de 
				"Pläsierlicher Hafen",
				//es 
				"Puerto agradable",
				//pt-br 
				"Porto Prazeroso",
				//ru 
				"Отрадный порт",
				//zh-cn 
				"舒适港口",
				//zh-tw 
				"舒適港口"
			));
			this.Rows.Add(new BoatDockNamesRow("dock19",
				//en 
				"Queen's Landing",
				//fr 
				"Embarcadère de la Reine",
				//it 
				"Sbarco della Regina",
				//de 
				"Landung der Königin",
				//es 
				"Desembarco de la reina",
				//pt-br 
				"Cais da Rainha",
				//ru 
				"Королевская гавань",
				//zh-cn 
				"女王码头",
				//zh-tw 
				"女王碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock20",
				//en 
				"Forgotten Dock",
				//fr 
				"Quai oublié",
				//it 
				"Banchina dimenticata",
				//de 
				"Vergessener Bootanleger",
				//es 
				"Dársena olvidada",
				//pt-br 
				"Docas Esquecidas",
				//ru 
				"Забытый док",
				//zh-cn 
				"遗忘码头",
				//zh-tw 
				"遺忘碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock21",
				//en 
				"Hidden Launch",
				//fr 
				"Chaloupe cachée",
				//it 
				"Scialuppa nascosta",
				//de 
				"Versteckter Steg",
				//es 
				"Botadura escondida",
				//pt-br 
				"Atracadouro Oculto",
				//ru 
				"Тайный причал",
				//zh-cn 
				"隐秘小港",
				//zh-tw 
				"隱秘小港"
			));
			this.Rows.Add(new BoatDockNamesRow("dock22",
				//en 
				"Sodden Pier",
				//fr 
				"Jetée détrempée",
				//it 
				"Pontile fradicio",
				//de 
				"Durchnässte Pier",
				//es 
				"Muelle mojado",
				//pt-br 
				"Píer Encharcado",
				//ru 
				"Сырой причал",
				//zh-cn 
				"浸濡码头",
				//zh-tw 
				"浸濡碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock23",
				//en 
				"Fleet’s Port",
				//fr 
				"Port de la flotte",
				//it 
				"Porto del naviglio",
				//de 
				"Flottenhafen",
				//es 
				"Puerto de la flota",
				//pt-br 
				"Porto da frota",
				//ru 
				"Флотский порт",
				//zh-cn 
				"舰队港口",
				//zh-tw 
				"艦隊港口"
			));
			this.Rows.Add(new BoatDockNamesRow("dock24",
				//en 
				"Gull’s Pier",
				//fr 
				"Jetée de la mouette",
				//it 
				"Molo del gabbiano",
				//de 
				"Möwenpier",
				//es 
				"Muelle de la gaviota",
				//pt-br 
				"Píer da Gaivota",
				//ru 
				"Пирс чайки",
				//zh-cn 
				"海鸥码头",
				//zh-tw 
				"海鷗碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock25",
				//en 
				"Sunken Wharf",
				//fr 
				"Quai coulé",
				//it 
				"Pontile inabissato",
				//de 
				"Versunkene Werft",
				//es 
				"Muelle hundido",
				//pt-br 
				"Molhe Afundado",
				//ru 
				"Затонувшая верфь",
				//zh-cn 
				"沉默码头",
				//zh-tw 
				"沉沒碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock26",
				//en 
				"Secret Cove",
				//fr 
				"Crique secrète",
				//it 
				"Cala segreta",
				//de 
				"Geheime Bucht",
				//es 
				"Caleta secreta",
				//pt-br 
				"Enseada Secreta",
				//ru 
				"Секретная бухта",
				//zh-cn 
				"秘密港口",
				//zh-tw 
				"秘密港口"
			));
			this.Rows.Add(new BoatDockNamesRow("dock27",
				//en 
				"Sunny Berth",
				//fr 
				"Poste d'amarrage ensoleillé",
				//it 
				"Abbordo assolato",
				//de 
				"Sonniger Anker",
				//es 
				"Amarradero soleado",
				//pt-br 
				"Cais Ensolarado",
				//ru 
				"Солнечная пристань",
				//zh-cn 
				"阳光小湾",
				//zh-tw 
				"陽光小灣"
			));
			this.Rows.Add(new BoatDockNamesRow("dock28",
				//en 
				"Private Marina",
				//fr 
				"Marina privée",
				//it 
				"Marina privata",
				//de 
				"Privatmarina",
				//es 
				"Puerto privado",
				//pt-br 
				"Marina Privada",
				//ru 
				"Частная гавань",
				//zh-cn 
				"私人码头",
				//zh-tw 
				"私人碼頭"
			));
			this.Rows.Add(new BoatDockNamesRow("dock29",
				//en 
				"Port of Last Resort",
				//fr 
				"Port du dernier repaire",
				//it 
				"Porto dell'ultima spiaggia",
				//de 
				"Hafen der letzten Zuflucht",
				//es 
				"Puerto de último recurso",
				//pt-br 
				"Porto do Último Recurso",
				//ru 
				"Порт «Последняя надежда»",
				//zh-cn 
				"终末港口",
				//zh-tw 
				"終末港口"
			));
		}
		
		/// <summary>
		/// Each member's numeric value is its row index in Rows, from dock00 = 0 to dock29 = 29.
		/// Member names must match the identifiers passed to the row constructors, because the
		/// string lookups parse names against this enum.
		/// </summary>
		public enum rowIds
		{
			dock00,
			dock01,
			dock02,
			dock03,
			dock04,
			dock05,
			dock06,
			dock07,
			dock08,
			dock09,
			dock10,
			dock11,
			dock12,
			dock13,
			dock14,
			dock15,
			dock16,
			dock17,
			dock18,
			dock19,
			dock20,
			dock21,
			dock22,
			dock23,
			dock24,
			dock25,
			dock26,
			dock27,
			dock28,
			dock29
		}
		
		/// <summary>
		/// This runs parallel to rowIds and to the order of Rows. Entry i is the name of the row at
		/// index i.
		/// </summary>
		public string[] rowNames = {
		"dock00", "dock01", "dock02", "dock03", "dock04", "dock05", "dock06", "dock07", "dock08", "dock09", "dock10", "dock11", "dock12", "dock13", "dock14", "dock15", "dock16", "dock17", "dock18", "dock19", "dock20", "dock21", "dock22", "dock23", "dock24", "dock25", "dock26", "dock27", "dock28", "dock29", 		};
		
		/// <summary>
		/// The list is public and can be changed, and any added, removed or reordered entry breaks
		/// the link between rowIds values and indices.
		/// </summary>
		public List<BoatDockNamesRow> Rows = new List<BoatDockNamesRow>();

		#region Singleton
		/// <summary>
		/// The table is built on the first read of this property, not when the outer type loads.
		/// The runtime's type initialisation runs the constructor once even under concurrent first
		/// access.
		/// </summary>
		public static BoatDockNames Instance
		{
			get
			{
				return NestedBoatDockNames.instance;
			}
		}
		
		/// <summary>
		/// The empty static constructor keeps the type from being marked beforefieldinit. That ties
		/// creation of the instance to its first use, so the full table is built only when Instance
		/// is first read.
		/// </summary>
		private class NestedBoatDockNames
		{
			//Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedBoatDockNames()
			{
			}
			
			internal static readonly BoatDockNames instance = new BoatDockNames();
		}
		#endregion //SINGLETON

		/// <summary>
		/// Parsing is case-sensitive, so "dock07" resolves but "Dock07" does not. An unknown name
		/// raises ArgumentException, which is logged and turns into a null return. A null name
		/// raises ArgumentNullException, which derives from ArgumentException, so it also returns
		/// null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow result = null;

			try
			{
				// The parsed enum value is cast to an int and used directly as the list index. For
				// example, "dock03" becomes 3, which is the fourth row.
				result = this.Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException e)
			{
				// A failed parse is logged at normal level rather than as an error, and the caller
				// receives null.
				Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}

			return result;
		}

		/// <summary>
		/// This skips string parsing and converts the enum value straight into a list position.
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow result = null;

			try
			{
				result = this.Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}

			return result;
		}

		/// <summary>
		/// This works like GetGenRow(rowIds) but returns the concrete row type, so callers can read
		/// the language fields without a cast.
		/// </summary>
		public BoatDockNamesRow GetRow(rowIds in_RowID)
		{
			BoatDockNamesRow result = null;

			try
			{
				result = this.Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}

			return result;
		}

		/// <summary>
		/// This works like GetGenRow(string) but returns the concrete row type. An unknown or null
		/// name is logged and gives null.
		/// </summary>
		public BoatDockNamesRow GetRow(string in_RowString)
		{
			BoatDockNamesRow result = null;

			try
			{
				result = this.Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException e)
			{
				Debug.Log(in_RowString + " is not a member of the rowIds enumeration.");
			}

			return result;
		}
	}

#endregion //LIST
}
