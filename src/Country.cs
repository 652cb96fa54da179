/*
 * World Cup teams: an id for each, and its name as the bilingual label "English|Portuguese" that
 * Translate splits. NONE is the empty place of a match whose team is not known yet.
 */
public class Country {
	/// <summary>
	/// -1 is outside names, so getCountryName turns it into an empty string rather than a label.
	/// </summary>
	public const int NONE = -1;
	/// <summary>
	/// Each id is the index of its label in names, so the ids must run 0 to 43 in the array's
	/// order; inserting a country shifts every later id.
	/// </summary>
	public const int ALGERIA = 0;
	public const int ARGENTINA = 1;
	public const int AUSTRALIA = 2;
	public const int BELGIUM = 3;
	public const int BOSNIA = 4;
	public const int BRAZIL = 5;
	public const int CAMEROON = 6;
	public const int CHILE = 7;
	public const int COLOMBIA = 8;
	public const int COSTA_RICA = 9;
	public const int CROATIA = 10;
	public const int DENMARK = 11;
	public const int EGYPT = 12;
	public const int ENGLAND = 13;
	public const int EQUADOR = 14;
	public const int FRANCE = 15;
	public const int GERMANY = 16;
	public const int GHANA = 17;
	public const int GREECE = 18;
	public const int HONDURAS = 19;
	public const int ICELAND = 20;
	public const int IRAN = 21;
	public const int ITALY = 22;
	public const int IVORY_COAST = 23;
	public const int JAPAN = 24;
	public const int MEXICO = 25;
	public const int MOROCCO = 26;
	public const int NETHERLANDS = 27;
	public const int NIGERIA = 28;
	public const int PANAMA = 29;
	public const int PERU = 30;
	public const int POLAND = 31;
	public const int PORTUGAL = 32;
	public const int RUSSIA = 33;
	public const int SAUDI_ARABIA = 34;
	public const int SENEGAL = 35;
	public const int SERBIA = 36;
	public const int SOUTH_KOREA = 37;
	public const int SPAIN = 38;
	public const int SWEDEN = 39;
	public const int SWITZERLAND = 40;
	public const int TUNISIA = 41;
	public const int URUGUAY = 42;
	public const int USA = 43;

	/// <summary>
	/// Exactly one entry per id, with the English part first; getCountryName returns the pair
	/// unsplit, so id 5 gives Brazil|Brasil.
	/// </summary>
	static string[] names = {
		"Algeria|Argélia",
		"Argentina|Argentina",
		"Australia|Austrália",
		"Belgium|Bélgica",
		"Bosnia|Bósnia",
		"Brazil|Brasil",
		"Cameroon|Camarões",
		"Chile|Chile",
		"Colombia|Colômbia",
		"Costa Rica|Costa Rica",
		"Croatia|Croácia",
		"Denmark|Dinamarca",
		"Egypt|Egito",
		"England|Inglaterra",
		"Ecuador|Equador",
		"France|França",
		"Germany|Alemanha",
		"Ghana|Gana",
		"Greece|Grécia",
		"Honduras|Honduras",
		"Iceland|Islândia",
		"Iran|Irã",
		"Italy|Itália",
		"Ivory Coast|Costa do Marfim",
		"Japan|Japão",
		"Mexico|México",
		"Morocco|Marrocos",
		"Netherlands|Holanda",
		"Nigeria|Nigéria",
		"Panama|Panamá",
		"Peru|Peru",
		"Poland|Polônia",
		"Portugal|Portugal",
		"Russia|Rússia",
		"Saudi Arabia|Arábia Saudita",
		"Senegal|Senegal",
		"Serbia|Sérvia",
		"South Korea|Coreia do Sul",
		"Spain|Espanha",
		"Sweden|Suécia",
		"Switzerland|Suíça",
		"Tunisia|Tunísia",
		"Uruguay|Uruguai",
		"USA|EUA"
	};

	/// <summary>
	/// The range check makes NONE, any other negative id and any id of 44 or more give empty text
	/// instead of an out-of-range exception.
	/// </summary>
	public static string getCountryName (int id) {
		if (id >= 0 && id < names.Length) {
			return names [id];
		}
		return string.Empty;
	}
}
