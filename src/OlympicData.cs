/*
 * Keeps the event catalogue as two views of the same OlympicEvent objects: a dictionary keyed by
 * event id and a list in display order. It attaches results to those events and tallies a
 * per-country medal table from results that are realized. loadData deserializes the binary save
 * file from persistent storage and discards it when it can't be read or when a few fixed events
 * have an unexpected result type; in that case a new instance runs initializeData and is saved at
 * once. An event must be added with addOlyEvent before addOlyResult or updateOlyResult can attach
 * a result to it, and mountMedalTable must be rerun after results change. OlympicNames turns
 * country, sport and arena ids into text by array position, so those arrays and the SportType and
 * ArenaId enums must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI; 
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// The order matches the sports and sportsDescription tables entry for entry, so (int)sportType
/// indexes both. Adding or moving a value means editing all three together.
/// </summary>
public enum SportType {ATHLETICS,BADMINTON,BASKETBALL,BOXE,CANOE,CYCLING,FENCING,FOOTBALL,GYMNASTICS,GOLF,HANDBALL,EQUESTRIAN,HOCKEY,JUDO,WEIGHTLIFTING,WRESTLING,GRECO_ROMAN,
MARATHON_SWIMMING, SWIMMING,SYNC_SWIN,PENTATHLON,WATER_POLO,ROWING,RUGBY,DIVING,TAEKWONDO,TENNIS,TABLE_TENNIS,ARCHERY,SHOOTING,TRIATHLON,SAILING,BEACH_VOLEY,VOLEYBALL};

/// <summary>
/// mountMedalTable reads these as follows: THREE_MEDALS gives gold, silver and bronze to the first,
/// second and third countries; GOLD_SILVER gives gold to the first and silver to the second; BRONZE
/// gives one bronze to the first; LOSER_BRONZE gives one bronze to the second; NO_MEDAL gives
/// nothing.
/// </summary>
public enum ResultType {NO_MEDAL,THREE_MEDALS,GOLD_SILVER,BRONZE,LOSER_BRONZE}; // Nao faça sentido no Futebol e Rugby. In FUT e RUGBY significa que perdeu no fim da partida.

/// <summary>
/// Each value, cast to int, is the index of its name in OlympicNames.arenas, which holds 41 entries
/// in the same order. addOlyResult stores that int in the result, and getArenaName turns it back
/// into a name.
/// </summary>
public enum ArenaId {MARACANA,MARACANAZINHO,CENTRO_AQUATICO,SAMBODROMO,ESTADIO_OLIMPICO, // FIXO
                     ARENA_CORINTHIANS, MINEIRAO,MANE_GARRINCHA,FONTE_NOVA,ARENA_AMAZONIA, // FOOTBAll
	                 ARENA_JUVENTUDE,
                     ARENA_CARIOCA1,ARENA_CARIOCA2,ARENA_CARIOCA3,RIOCENTRO_PAVILHAO2,RIOCENTRO_PAVILHAO3,RIOCENTRO_PAVILHAO4,RIOCENTRO_PAVILHAO6, // CoMPLEXO Da cidade Gromática
	                 ESTADIO_LAGOA,ESTADIO_DEODORO,ARENA_FUTURO, // Complexo de deodoro ok
                     PONTAL, FORTE_COPACABANA, // Complexo da beira mar - praia de Copacabana
	                 CENTRO_MOUNTAINBIKE,CENTRO_OLIMPICOBMX, // vazio
                     VELODROMO_OLIMPICO, // CICLISMO
                     ESTADIO_CANOAGEMSLALOM, // CANOAGEM
                     ARENA_OLIMPICA, // FIXO
                     CAMPO_OLIMPICOGOLFE,// FIXO
                     CENTRO_OLIMPICOHIPISMO,// FIXO
                     CENTRO_HOQUEIC1,CENTRO_HOQUEIC2, // Centro de Hoquei ok
                     ESTADIO_OLIMPICOAQUATICO, CENTRO_AQUATICODEODORO, // Complexo do Hoquei ok
                     CENTRO_OLIMPICOTENISQC,CENTRO_OLIMPICOTENISQ1, CENTRO_OLIMPICOTENISQ2, CENTRO_OLIMPICOTENISQ3A9, // FIXO
                     CENTRO_OLIMPICOTIRO, // FIXO
                     MARINA_GLORIA, // FIXO
                     ARENA_VOLEIPRAIA}

public partial class OlympicData {

   /// <summary>
   /// Written into the save file with everything else and logged after a successful load; the
   /// staleness checks in loadData don't read it.
   /// </summary>
   public uint dataVersion;
   /// <summary>
   /// Holds one entry per OlympicNames.country index. Between clearMedalTable and the final sort,
   /// position equals countryId, which lets mountMedalTable index the list directly by a result's
   /// country id.
   /// </summary>
   public List<CountryMedals> countryMedals = new List<CountryMedals>();
   /// <summary>
   /// Keyed by eventId. It holds the same event objects as olympicEventOrder, so a result attached
   /// through the dictionary is also visible through the list.
   /// </summary>
   public Dictionary<int,OlympicEvent> olympicEvents = new Dictionary<int, OlympicEvent>();
   /// <summary>
   /// Display order, which sortEvents rearranges with EventDateComparer. addOlyEvent appends here
   /// without checking for duplicates.
   /// </summary>
   public List<OlympicEvent> olympicEventOrder = new List<OlympicEvent>();

    public void sortEvents() {
        olympicEventOrder.Sort(new EventDateComparer());
    }

    /// <summary>
    /// Zeroes the tally. The list is rebuilt only when its length no longer matches the country
    /// table, for example a save file made with a different number of countries; otherwise the
    /// existing entries are reused. Either way, countryId is reset to each entry's list position,
    /// which also undoes the previous sort's mismatch between ids and positions.
    /// </summary>
    private void clearMedalTable()
    {
        if(countryMedals.Count!=OlympicNames.country.Length) {
            countryMedals = new List<CountryMedals>();
            for (int c = 0; c < OlympicNames.country.Length; c++)
            {
                countryMedals.Add(new CountryMedals());
            }
        }

        for (int c = 0; c < countryMedals.Count; c++)
        {
            CountryMedals cm = countryMedals[c];
            cm.countryId = c;
            cm.gold = 0;
            cm.silver = 0;
            cm.bronze = 0;
        }
	}

    /// <summary>
    /// Rebuilds the medal table from scratch on every call, so repeated calls don't double-count.
    /// Each medal is credited inside its own try, so a country index outside the list, such as -1,
    /// drops only that medal. For example, a THREE_MEDALS result with countries 26, 67 and -1 gives
    /// Brasil one gold, França one silver, and no bronze.
    /// </summary>
    public void mountMedalTable()
    {
        int count = 0;
        // Must run first, because the indexing below assumes position equals country id.
        clearMedalTable();

        foreach (KeyValuePair<int, OlympicEvent> entry in olympicEvents)
        {
            OlympicEvent evt = entry.Value;
            // Only realized results count. Events with no result yet, or typed NO_MEDAL, are
            // skipped whatever winners they store.
            if (evt.result != null && evt.resultType!= ResultType.NO_MEDAL && evt.result.realized)
            {
                // Counts the events that reach the switch; it is used only in the log line.
                count++;

                switch (evt.resultType) {
                    case ResultType.THREE_MEDALS:
					        try {
                                CountryMedals cm = countryMedals[evt.result.firstWinnerCountry];
						        if (cm != null) {
							        cm.gold += 1;
						        }
					        } catch (System.Exception) {
                    }
					try {
						CountryMedals cm = countryMedals [evt.result.secondWinnerCountry];
						if (cm != null) {
							cm.silver += 1;
						}
					} catch (System.Exception) {
                    }
					try {
						CountryMedals cm = countryMedals [evt.result.thirdWinnerCountry];
						if (cm != null) {
							cm.bronze += 1;
						}
					} catch (System.Exception) {
                    }

				break;

		case ResultType.GOLD_SILVER:
						try {
							CountryMedals cm = countryMedals [evt.result.firstWinnerCountry];
							if (cm != null) {
								cm.gold += 1;
							}
						} catch (System.Exception) {
                    }
						try {
							CountryMedals cm = countryMedals [evt.result.secondWinnerCountry];
							if (cm != null) {
								cm.silver += 1;
							}
						} catch (System.Exception) {
                    }
				break;
				// A single bronze goes to the first country; the second and third countries are
				// ignored.
				case ResultType.BRONZE:
						try {
							CountryMedals cm = countryMedals [evt.result.firstWinnerCountry];
							if (cm != null) {
								cm.bronze += 1;
							}
						} catch (System.Exception) {
                    }
				break;
				// The losing side of the match, stored as the second country, takes the bronze;
				// the first country gets nothing here.
				case ResultType.LOSER_BRONZE:
						try {
							CountryMedals cm = countryMedals [evt.result.secondWinnerCountry];
							if (cm != null) {
								cm.bronze += 1;
							}
						} catch (System.Exception) {
                    }
				break;
				}
            }
        }


        Debug.Log("Ordering medalTable with "+countryMedals.Count+" elements. Realized with medals " + count);
        // After this sort, positions no longer equal country ids, so readers of the table must go
        // through countryId; the next clearMedalTable realigns them.
        countryMedals.Sort(new SortComparer());
    }

    /// <summary>
    /// Registers an event with no result yet, which addOlyResult can fill later. An id already
    /// present is overwritten in the dictionary but appended a second time to the order list.
    /// Always returns 0.
    /// </summary>
    private int addOlyEvent(int id, SportType type, string eventName, ResultType resultType)
    { // 0 is success
        OlympicEvent newEvt = new OlympicEvent();
        newEvt.eventId = id;
        newEvt.sportType= type;
        newEvt.eventName = eventName;
        newEvt.resultType = resultType;
        newEvt.result = null;
        olympicEvents[id] = newEvt;

        olympicEventOrder.Add(newEvt);

        return 0;
    }

    /// <summary>
    /// Attaches the first result to an event already added with addOlyEvent. A second call for the
    /// same id is refused with -1 and leaves the first result in place. The arena enum is stored as
    /// its int index into OlympicNames.arenas, and the country ints index OlympicNames.country and
    /// the medal table.
    /// </summary>
    private int addOlyResult(int id, int day, int hour, string firstName, string secondName, string thirdName, int firstCountry, int secondCountry, int thirdCountry, ArenaId arena, string transmit, bool realized)
    {
        OlympicEvent oEvt = olympicEvents[id];
        if (oEvt == null)
        {
            Debug.Log("Event " + id + " don't exists.");
            return -1;
        }
        else if (oEvt.result != null)
        {
            Debug.Log("Event " + id + " already has result.");
            return -1;
        }

        OlympicResult result = new OlympicResult();
        result.eventId = id;
        result.day = day;
        result.hour = hour;
        result.firstWinnerName = firstName;
        result.secondWinnerName = secondName;
        result.thirdWinnerName = thirdName;
        result.firstWinnerCountry = firstCountry;
        result.secondWinnerCountry = secondCountry;
        result.thirdWinnerCountry = thirdCountry;
        result.realized = realized;
        result.arena = (int)arena;
        result.transmition = transmit;
        oEvt.result = result;
        return 0;
    }

    /// <summary>
    /// Replaces the event's result outright, unlike addOlyResult, which refuses a second one. An
    /// eventId missing from the dictionary throws inside the try, is logged, and leaves oEvt null,
    /// so the method returns -1. The medal table is not recounted here; mountMedalTable must be
    /// called afterwards.
    /// </summary>
    public int updateOlyResult(OlympicResult result)
    {
        OlympicEvent oEvt = null;
        try
        {
            oEvt = olympicEvents[result.eventId];
        }
        catch (System.Exception)
        {
            Debug.Log("EventId out of range of dictionary " + result.eventId + "");
        }
        if (oEvt == null)
        {
            return -1;
        }
        oEvt.result = result;
        return 0;
    }

    // ---------------------------- LOAD & SAVE GER
    public static OlympicData loadData() {

        // Stays null through every failure below, which sends control to the rebuild branch at the
        // end.
        OlympicData new_data = null;

        // The save file lives under Application.persistentDataPath, which survives app restarts;
        // saveData writes to the same path.
        if (File.Exists (Application.persistentDataPath + "/wsport.dat")) {
		Debug.Log("Achou o dito cujo... Abrindo");
            BinaryFormatter bf = new BinaryFormatter ();
            FileStream file = File.Open (Application.persistentDataPath + "/wsport.dat", FileMode.Open);
            try {
                // Any deserialization failure, including a truncated file or one written with
                // different class shapes, is caught and treated like having no file at all.
                new_data = (OlympicData)bf.Deserialize (file);
            } catch (System.Exception) {
			new_data = null;
                Debug.Log ("Fala ao deserealizar el file");
            }
            file.Close ();
        }

        try {
        if (new_data != null) {
            // Spot checks on a few fixed events: if any of them has a resultType other than the
            // expected one, the whole file is discarded and rebuilt. The checks are chained, each
            // running only while new_data is still non-null, so the first mismatch ends them.
            OlympicEvent test = new_data.olympicEvents [1103];
            if (test != null) {
                if (test.resultType != ResultType.BRONZE) {
                    new_data = null;
                    Debug.Log ("RECRIANDO ARQUIVO");
                }
            }
        }

        if (new_data != null) {
            OlympicEvent test = new_data.olympicEvents [1266];
            if (test != null) {
                if (test.resultType != ResultType.BRONZE) {
                    new_data = null;
                    Debug.Log ("RECRIANDO ARQUIVO");
                }
            }
        }

        if (new_data != null) {
            OlympicEvent test = new_data.olympicEvents [1307];
            if (test != null) {
                if (test.resultType != ResultType.GOLD_SILVER) {
                    new_data = null;
                    Debug.Log ("RECRIANDO ARQUIVO");
                }
            }
        }

		if (new_data != null) {
			OlympicEvent test = new_data.olympicEvents [1308];
			if (test != null) {
				if (test.resultType != ResultType.GOLD_SILVER) {
					new_data = null;
					Debug.Log ("RECRIANDO ARQUIVO");
				}
			}
		}

		if (new_data != null) {
			OlympicEvent test = new_data.olympicEvents [1331];
			if (test != null) {
				if (test.resultType != ResultType.THREE_MEDALS) {
					new_data = null;
					Debug.Log ("RECRIANDO ARQUIVO");
				}
			}
		}

		if (new_data != null) {
			OlympicEvent test = new_data.olympicEvents [585];
			if (test != null) {
				if (test.resultType != ResultType.THREE_MEDALS) {
					new_data = null;
					Debug.Log ("RECRIANDO ARQUIVO");
				}
			}
		}
        } catch (KeyNotFoundException) {
            // A checked event missing from the file discards it too.
            new_data = null;
            Debug.Log ("RECRIANDO ARQUIVO");
        }

		if (new_data != null) {
            Debug.Log("dataVersion " + new_data.dataVersion);
        } else {
            // Create bit file ... POW POW POW
            Debug.Log("Nao encontrou arquivo...Criando");
            // Rebuild path: fresh data comes from initializeData and is saved right away,
            // overwriting any unreadable or rejected file.
            new_data= new OlympicData();
            new_data.initializeData();
            new_data.saveData();
        }

        return new_data;
    }

    /// <summary>
    /// Writes the whole object graph (events, results, the ordering list and the medal table) to
    /// the save file; File.Create truncates any existing file. Always returns 0, and an I/O or
    /// serialization error propagates as an exception.
    /// </summary>
    public int saveData() {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create (Application.persistentDataPath + "/wsport.dat");
        bf.Serialize(file, this);
        file.Close();
        return 0;
    }
}

/// <summary>
/// Static lookup tables for display text, indexed by ids used elsewhere. The getters check the
/// index range and return a Portuguese placeholder instead of throwing.
/// </summary>
public class OlympicNames {

    /// <summary>
    /// For example, 26 gives "Brasil", while -1 or 207 gives the placeholder.
    /// </summary>
    public static string getCountry(int cid) {
        if (cid >= 0 && cid < OlympicNames.country.Length) {
            return  OlympicNames.country[cid];
        }
        return "SEM NOME";
    }

    /// <summary>
    /// Several names embed a line break for two-line tiles, and singleLine replaces it with a
    /// space; for example, "Tênis de\nMesa" becomes "Tênis de Mesa".
    /// </summary>
    public static string getSportName(int sid, bool singleLine) {
        if (sid >= 0 && sid < OlympicNames.sports.Length) {
            string result = OlympicNames.sports[sid];
            if (singleLine) {
                return result.Replace("\n", " ");
            }

            return result;
        }
        return "SEM NOME";
    }

    /// <summary>
    /// Checks bounds against sports but reads sportsDescription, so the two arrays must keep the
    /// same length and order (34 entries each).
    /// </summary>
    public static string getSportDescription(int sid)
    {
        if (sid >= 0 && sid < OlympicNames.sports.Length)
        {
            string result = OlympicNames.sportsDescription[sid];
            return result;
        }
        return "SEM DESCRIÇÃO";
    }


    /// <summary>
    /// The index is (int)ArenaId, as stored in OlympicResult.arena.
    /// </summary>
    public static string getArenaName(int aid) {
        if (aid >= 0 && aid < OlympicNames.arenas.Length) {
            return OlympicNames.arenas[aid];
        }
        return "SEM NOME";
    }

    /// <summary>
    /// Returns false only for the seven team sports tested below, and true for every other sport,
    /// BEACH_VOLEY included.
    /// </summary>
    public static bool isSportNoMedalNoVS(SportType sid) {
        if (sid == SportType.FOOTBALL) {
            return false;
        }
        if (sid == SportType.VOLEYBALL) {
            return false;
        }
        if (sid == SportType.BASKETBALL) {
            return false;
        }
        if (sid == SportType.HANDBALL) {
            return false;
        }
        if (sid == SportType.WATER_POLO) {
            return false;
        }
        if (sid == SportType.RUGBY) {
            return false;
        }
        if (sid == SportType.HOCKEY) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Position is the country id used by results and by the medal table, and the array length
    /// (207) sets how many medal entries clearMedalTable keeps. "Ilhas Virgens" appears at two
    /// positions, so a name alone does not identify a country.
    /// </summary>
    public static string[] country = {"Afeganistão",
        "Albânia",
        "Argélia",
        "Samoa Americana",
        "Andorra",
        "Angola",
        "Antígua e Barbuda",
        "Argentina",
        "Armênia",
        "Aruba",
        "Austrália",
        "Áustria",
        "Azerbaijão",
        "Bahamas",
        "Bahrein",
        "Bangladesh",
        "Barbados",
        "Belarus",
        "Bélgica",
        "Belize",
        "Benim",
        "Bermudas",
        "Butão",
        "Bolívia",
        "Bósnia e Herzegovina",
        "Botsuana",
        "Brasil",
        "Ilhas Virgens",
        "Brunei Darussalam",
        "Bulgária",
        "Burkina Faso",
        "Burundi",
        "Camboja",
        "Camarões",
        "Canadá",
        "Cabo Verde",
        "Ilhas Cayman",
        "República Centro-Africana",
        "Chade",
        "Chile",
        "Taipé Chinês",
        "Colômbia",
        "Comores",
        "Congo",
        "Ilhas Cook",
        "Costa Rica",
        "Croácia",
        "Cuba",
        "Chipre",
        "República Tcheca",
        "Coreia do Norte",
        "Rep Dem Congo",
        "Dinamarca",
        "Djibuti",
        "Dominica",
        "República Dominicana",
        "Equador",
        "Egito",
        "El Salvador",
        "Guiné Equatorial",
        "Eritreia",
        "Estônia",
        "Etiópia",
        "Micronésia",
        "Fiji",
        "Finlândia",
        "Macedônia",
        "França",
        "Gabão",
        "Gâmbia",
        "Geórgia",
        "Alemanha",
        "Gana",
        "Grã-Bretanha",
        "Grécia",
        "Granada",
        "Guam",
        "Guatemala",
        "Guiné",
        "Guiné-Bissau",
        "Guiana",
        "Haiti",
        "Honduras",
        "Hong Kong, China",
        "Hungria",
        "Islândia",
        "Atl. Olímpicos Individuais",
        "Índia",
        "Indonésia",
        "Iraque",
        "Irlanda",
        "Irã",
        "Israel",
        "Itália",
        "Costa do Marfim",
        "Jamaica",
        "Japão",
        "Jordânia",
        "Cazaquistão",
        "Quênia",
        "Kiribati",
        "Kosovo",
        "Kuwait",
        "Quirguistão",
        "Laos",
        "Letônia",
        "Líbano",
        "Lesoto",
        "Libéria",
        "Líbia",
        "Liechtenstein",
        "Lituânia",
        "Luxemburgo",
        "Madagascar",
        "Malauí",
        "Malásia",
        "Maldivas",
        "Mali",
        "Malta",
        "Ilhas Marshall",
        "Mauritânia",
        "Maurício",
        "México",
        "Mônaco",
        "Mongólia",
        "Montenegro",
        "Marrocos",
        "Moçambique",
        "Myanmar",
        "Namíbia",
        "Nauru",
        "Nepal",
        "Países Baixos",
        "Nova Zelândia",
        "Nicarágua",
        "Níger",
        "Nigéria",
        "Noruega",
        "Omã",
        "Paquistão",
        "Palau",
        "Palestina",
        "Panamá",
        "Papua-Nova Guiné",
        "Paraguai",
        "China",
        "Peru",
        "Filipinas",
        "Polônia",
        "Portugal",
        "Porto Rico",
        "Catar",
        "Coreia do Sul",
        "Moldova",
        "Romênia",
        "Russia",
        "Ruanda",
        "São Cristóvão e Névis",
        "Santa Lúcia",
        "São Vicente e Granadinas",
        "Samoa",
        "San Marino",
        "São Tomé e Príncipe",
        "Arábia Saudita",
        "Senegal",
        "Sérvia",
        "Seychelles",
        "Serra Leoa",
        "Cingapura",
        "Eslováquia",
        "Eslovênia",
        "Ilhas Salomão",
        "Somália",
        "África do Sul",
        "Sudão do Sul",
        "Espanha",
        "Sri Lanka",
        "Sudão",
        "Suriname",
        "Suazilândia",
        "Suécia",
        "Suíça",
        "Síria",
        "Tajiquistão",
        "Tanzânia",
        "Tailândia",
        "Timor-Leste",
        "Togo",
        "Tonga",
        "Trinidad e Tobago",
        "Tunísia",
        "Turquia",
        "Turcomenistão",
        "Tuvalu",
        "Uganda",
        "Ucrânia",
        "Emirados Árabes Unidos",
        "Estados Unidos",
        "Uruguai",
        "Uzbequistão",
        "Vanuatu",
        "Venezuela",
        "Vietnã",
        "Ilhas Virgens",
        "Iêmen",
        "Zâmbia",
        "Zimbábue"
    };

    /// <summary>
    /// Indexed by (int)SportType; a \n marks where a two-line label breaks, which getSportName can
    /// flatten.
    /// </summary>
    public static string[] sports = {"Atletismo",
        "Badminton",
        "Basquete",
        "Boxe",
        "Canoagem",
        "Cíclismo",
        "Esgrima",
        "Futebol",
        "Ginástica",
        "Golfe",
        "Handebol",
        "Hipismo",
        "Hóquei",
        "Judô",
        "Levantamento\nde Peso",
        "Luta Livre",
        "Luta Greco\nRomana",
        "Maratonas\nAquáticas",
        "Natação",
        "Nado\nSincronizado",
        "Pentatlo\nModerno",
        "Polo\nAquático",
        "Remo",
        "Rugby",
        "Saltos\nOrnamentais",
        "Taekwondo",
        "Tênis",
        "Tênis de\nMesa",
        "Tiro com\nArco",
        "Tiro\nEsportivo",
        "Triatlo",
        "Vela",
        "Vôlei de\nPraia",
        "Voleibol"
    };

	/// <summary>
	/// Same order as sports, which getSportDescription relies on.
	/// </summary>
	public static string[] sportsDescription = {
		"Composto de corrida, saltos, lançamentos e arremessos, o atletismo é um dos esportes mais tradicionais das Olimpíadas, sendo disputado desde a primeira edição da era moderna, em Atenas 1896.",
		"Disputado com raquetes e petecas, o objetivo do jogo é passar a peteca por cima da rede fazendo-a tocar no chão do campo adversário, semelhante ao tênis. Estreou nas Olimpíadas em Barcelona 1992.",
		"Dribles, arremessos, passes e enterradas compõem o repertório dos jogadores para passar a bola por dentro do cesto adversário. O basquete estreou nos jogos em Berlim 1936.",
		"No boxe os lutadores usam apenas os punhos para o combate, tanto para atacar quanto para defender. A modalidade masculina estreou nos jogos em St Louis 1904 e a modalidade feminina em Londres 2012. No total são 13 categorias valendo medalhas.",
		"Esporte náutico praticado com a utilização de embarcações: canoa ou caiaque. Estreou nos jogos em Berlim 1936. Marca presença nos jogos em duas modalidades: Slalom e Velocidade.",
		"Esporte de corrida de bicicleta cujo objetivo é chegar primeiro ou cumprir determinado percurso no menor tempo possível. Há diversas modalidades: pista, estrada, bmx e mountain bike. Estreou nos jogos em Atenas 1896.",
		"Esporte de combate cujo objetivo é tocar o adversário com sua lâmina e evitar ser tocado por ele. Existem diferentes tipos de lâminas: florete, espada e sabre. Estreou nos jogos em Atenas 1896.",
		"Dribles, passes e gols! O futebol é disputado nos Jogos Olímpicos desde Paris 1900. Na versão olímpica são permitidos apenas três jogadores acima de 23 anos por equipe.",
		"O esporte inclui modalidades que envolvem a prática de uma série de movimentos exigentes de força, flexibilidade e coordenação. As modalidades incluem performances na barra, solo, argolas entre outros aparelhos. Estreou em Atenas 1896.",
		"Esporte no qual os jogadores usam tacos para arremessar a bola para uma série de buracos numa vasta extensão de campo, usando o menor número possível de tacadas. Esteve presente em apenas dois jogos: Paris 1900 e St. Louis 1904.",
		"Esporte com bola, em que duas equipes disputam quem marca mais gols. Só é possível utilizar as mãos. O Handebol estreou em Berlim 1936.",
		"O esporte de montar a cavalo compreende diferentes provas: salto, adestramento e concurso completo de equitação. Homens e mulheres se enfrentam em igualdade de condições. Está nos jogos desde Estocolmo 1912.",
		"Gols, dribles e passes compreende a disputa em busca do gol adversário. O Hóquei sobre a grama integra os jogos desde Londres 1908.",
		"Arte marcial fundada em 1882 e praticada como esporte de combate. Os objetivos são fortalecer o físico, a mente e o espírito. Integra os jogos desde Tóquio 1964.",
		"O esporte consiste em levantar a maior quantidade de peso possível, do chão até sobre a cabeça, em uma barra na qual são fixados pesos. Disputam homens e mulheres em oito categorias. Estreou nos jogos em Atenas 1896.",
		"Estilo de luta que consiste em derrubar e imobilizar o adversário. É permitido utilizar braços, troncos e pernas para deslocar o adversário. Socos e chutes não são permitidos. Estreou nos jogos em St. Louis 1904.",
		"Estilo de luta que consiste em derrubar e imobilizar o adversário utilizando apenas os braços e o tronco. Não são permitidos socos, nem golpes com as pernas. Estreou nos jogos em Atenas 1896.",
		"Uma corrida de 10 quilômetros em águas abertas. O esporte, com torneios masculino e feminino, estreou nos jogos em Pequim 2008.",
		"Um dos esportes mais tradicionais dos Jogos Olímpicos, foi disputado em todas as edições. Há várias modalidades e estreou nos jogos em 1912.",
		"O esporte, disputado apenas por mulheres, consiste em apresentações na água em duetos e por equipes. Considerado por muitos como um balé aquático, está nos jogos desde Los Angeles 1984.",
		"O esporte consiste em cinco provas: atletismo, natação, esgrima, hipismo e tiro esportivo. As provas são disputadas no mesmo dia. Estreou em Estocolmo 1912.",
		"Esporte coletivo semelhante no princípio básico do handebol, porém praticado dentro de uma piscina. As equipes devem tentar jogar a bola dentro da baliza adversária, defendida pelo goleiro. Estreou nos jogos em Paris 1900.",
		"Esporte de velocidade praticado em barcos estreitos, nos quais os atletas remam para mover o barco o mais depressa possível. Estreou nos jogos em Paris 1900.",
		"Concebido como uma variação do futebol, o rugby é um esporte coletivo de intenso contato físico. O objetivo é carregar a bola até o campo adversário. A versão com sete jogadores faz a sua estréia no Rio 2016.",
		"O esporte consiste em realizar acrobacias durante o pulo numa piscina. O salto, o mergulho e as acrobacias durante o salto são julgados nos mínimos detalhes. Estreou nos jogos em St. Louis 1904.",
		"Arte marcial praticada como esporte de combate. Os atletas utilizam braços e pernas para atingir o adversário e marcar pontos. Estreou nos jogos em Sidney 2000.",
        "Praticado individualmente ou por duplas, o objetivo é rebater a bola e fazer com que ela toque o piso, no lado do campo adversário. Estreou nos jogos em Atenas 1896.",
		"Presente nos Jogos desde Seul 1988, o tênis de mesa é considerado o esporte de raquete mais praticado no mundo. Nos jogos há torneios individuais e por equipes, tanto masculinos como femininos.",
		"O esporte consiste na prática de utilizar um arco e flechas para atingir um alvo. Foi disputado nos jogos de 1900 (Paris) a 1920 (Antuérpia), ficando ausente nas edições seguintes até retornar em Munique 1972.",
		"É uma modalidade esportiva que envolve teste de precisão e velocidade no manejo de armas de fogo. Presente nos jogos desde Atenas 1896.",
		"Esporte composto por três modalidades: natação, ciclismo e corrida, nessa ordem e sem interrupção entre as modalidades. Estreou nos jogos em Sidney 2000.",
		"Esporte que envolve barcos movidos exclusivamente por propulsão à vela, onde se emprega somente a força do vento como meio de deslocamento. Estreou nos jogos em Paris 1900.",
		"Praticado numa quadra de areia, o objetivo do jogo é jogar a bola por cima da rede para fazê-la cair na quadra do adversário. Estreou nos jogos em Atlanta 1996.",
		"Saques, passes e cortadas são executados com o objetivo de fazer passar a bola sobre a rede e fazê-la tocar no chão dentro da quadra adversária. Estreou nos jogos em Tóquio 1964."
    };


    /// <summary>
    /// Indexed by (int)ArenaId; entries must stay in the enum's order, 41 in all.
    /// </summary>
    public static string[] arenas = { "Maracanã",
        "Maracanãzinho", "Centro Aquático M.L.", "Sambodromo", "Est. Olímpico",
        "Ar. Corinthians (SP)", "Mineirão (MG)", "Mané Garrincha (DF)", "Fonte Nova (BA)", "Ar. da Amazônia (AM)",
        "Ar. da Juventude",
        "Ar. Carioca 1", "Ar. Carioca 2", "Ar. Carioca 3", "Riocentro - Pav. 2", "Riocentro - Pav. 3", "Riocentro - Pav. 4", "Riocentro - Pav. 6",
        "Est. da Lagoa", "Est. de Deodoro", "Ar. do Futuro",
        "Pontal", "Forte de Copacabana",
        "C. O. de Mountain Bike", "C. O. de BMX",
        "Velódromo Olímpico do Rio",
        "Estádio Canoagem Slalom",
        "Arena Olímpica do Rio",
        "Campo Olímpico de Golfe",
        "C. O. de Hipismo",
        "Centro de Hóquei (Campo 1)","Centro de Hóquei (Campo 2)",
        "Estádio Olímpico Aquático", "Centro Aquático Deodoro",
        "C.O. Tênis (Quadra Central)","C.O. Tênis (Quadra 1)", "C.O. Tênis (Quadra 2)", "C.O. Tênis (Quadra 3 a 9)",
        "Centro Olímpico de Tiro",
        "Marina da Glória",
        "Ar. de Vôlei de Praia"
    };

}
