/*
 * Drives a tournament results screen for two cup editions: it builds the full match schedule into
 * a CupData, shows it as group fixtures, group tables and knockout rounds, and lets the user type
 * predicted scores that are fed back into the data. Awake picks the edition from the GameObject
 * name, caches the child screens, builds or loads the schedule, and then binds the on-screen rows.
 * Every view reads cupData.matchList by fixed match positions, and matchInfo holds date and venue
 * text at the same positions. After edits, bulk imports or a clear, CupData.ComputeResults runs,
 * Save is called where that path saves, and the visible screen is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

/// <summary>
/// The public button handlers switch which child screen is active, and most other methods decide
/// what to do by checking which screen is active, so at most one screen should be visible at a
/// time.
/// </summary>
public class FootMundial : MonoBehaviour {

	public Image background;
	/// <summary>
	/// Start writes this component back into courCtrl, so the reference must be assigned in the
	/// scene or Start throws.
	/// </summary>
	public CourCtrl		courCtrl; 

	/// <summary>
	/// Child screens found by name under this GameObject in GetAllComponents; any of them stays
	/// null if the child is absent.
	/// </summary>
	GameObject	scrMatchs;
	GameObject	scrPoints;
	GameObject	scr8th;
	GameObject	scr4th;
	GameObject	scrSemi;
	GameObject	scrFinal;
	GameObject	btClear;

	GameObject	groupTitle;
	Text		titleText;
	Text		btText;
	/// <summary>
	/// Holds every match and group; in the 2018 edition it may be replaced by the saved copy in
	/// Awake.
	/// </summary>
	CupData		cupData;
	/// <summary>
	/// Index of the group currently shown, kept in 0..7 by the prev/next handlers; 0 prints as
	/// group A through the 65 + groupId character code.
	/// </summary>
	int			groupId;

	/// <summary>
	/// Overwritten in Awake from the GameObject name, so this initial value only matters before
	/// Awake runs.
	/// </summary>
	int			cupYear = 2014;

	/// <summary>
	/// Row bindings, one per visible row: four team rows in the table, six group fixtures, then 8,
	/// 4, 2 and 2 knockout rows, the last pair being the final and the third-place match.
	/// </summary>
	ScreenPointItem[] pointItem = new ScreenPointItem[4];
	ScreenMatchItem[] matchItem = new ScreenMatchItem[6];
	ScreenMatchItem[] match8thItem = new ScreenMatchItem[8];
	ScreenMatchItem[] match4thItem = new ScreenMatchItem[4];
	ScreenMatchItem[] matchSemiItem = new ScreenMatchItem[2];
	ScreenMatchItem[] matchFinalItem = new ScreenMatchItem[2];

	/// <summary>
	/// Date, arena and city text per match id, filled only by addMatch; 64 slots cover 48 group
	/// matches plus 16 knockout matches.
	/// </summary>
	MatchInfo[]		matchInfo = new MatchInfo[64];

	void Start () {
		// Start runs after every Awake, so by now the schedule and row bindings already exist when
		// courCtrl receives this reference.
		courCtrl.footMundial = this;
	}

	// Use this for initialization
	void Awake () {
		Debug.Log("GameObject Name:" + gameObject.name);

		// Only the exact name "Mundial2014" selects 2014; any other name selects 2018.
		if ( gameObject.name == "Mundial2014") {
			cupYear = 2014;
		}
		else {
			cupYear = 2018;
		}
		Debug.Log ("YEAR: " + cupYear);
		// Must run before getScreenTexts, which searches for rows inside these screen objects.
		GetAllComponents ();

		if (cupYear == 2018) {
			cupData = new CupData ();
			// The default schedule is built even if a save will replace cupData, because addMatch
			// is the only place matchInfo gets its date and venue text.
			createPointList2018 ();

			// A null result keeps the freshly built schedule as the default; a loaded copy
			// replaces cupData but not matchInfo.
			CupData c = CupData.Load ();
			if (c != null) {
				Debug.Log ("Loaded com OK");
				cupData = c;
			} else {
				Debug.Log ("Fail Load. Set default");
			}
		} else {
			// The 2014 edition is always rebuilt from the hard-coded results and never loaded or
			// saved here.
			cupData = new CupData ();
			createPointList ();
		}
		getScreenTexts ();
	}

	/// <summary>
	/// Each lookup runs only while its field is still null, so calling this again only fills what
	/// is missing.
	/// </summary>
	void GetAllComponents() {
		if ( scrMatchs == null ) {
			scrMatchs = EventManager.findByTransform (gameObject, "ScrMatchs");
		}
		if ( scrPoints == null ) {
			scrPoints = EventManager.findByTransform (gameObject, "ScrPoints");
		}
		if ( scr8th == null ) {
			scr8th = EventManager.findByTransform (gameObject, "Scr8th");
		}
		if ( scr4th == null ) {
			scr4th = EventManager.findByTransform (gameObject, "Scr4th");
		}
		if ( scrSemi == null ) {
			scrSemi = EventManager.findByTransform (gameObject, "ScrSemi");
		}
		if ( scrFinal == null ) {
			scrFinal = EventManager.findByTransform (gameObject, "ScrFinal");
		}
		if ( groupTitle == null ) {
			groupTitle = EventManager.findByTransform(gameObject, "GroupTitle");
		}
		if ( groupTitle != null && titleText == null ) {
			titleText = groupTitle.GetComponent<Text>();
		}

		// Caches the label inside the BtTabela button, which later toggles between the table and
		// matches captions.
		if ( btText == null ) {
			GameObject go;

			go = EventManager.findByTransform (gameObject, "BtTabela");
			if ( go != null ) {
				go = EventManager.findByTransform (go, "Text");
				if ( go != null ) {
					btText = go.GetComponent<Text>();
				}
			}
		}

	}


	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Deactivates all six screens; callers then activate the one they want.
	/// </summary>
	void hideAll() {
		if ( scrMatchs != null ) {
			scrMatchs.SetActive(false);
		}
		if ( scrPoints != null ) {
			scrPoints.SetActive(false);
		}
		if ( scr8th != null ) {
			scr8th.SetActive(false);
		}
		if ( scr4th != null ) {
			scr4th.SetActive(false);
		}
		if ( scrSemi != null ) {
			scrSemi.SetActive(false);
		}
		if ( scrFinal != null ) {
			scrFinal.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the group fixtures view for the current groupId, with a background picked by edition
	/// from the Resources folder.
	/// </summary>
	public void showMundial() {
		hideAll();

		Debug.Log("Cup Year: " + cupYear);

		if ( cupYear == 2018 ) {
			background.sprite = Resources.Load<Sprite>("SelecoesMenu_Russia_3");
		}
		else {
			background.sprite = Resources.Load<Sprite>("back_ol");
		}


		if ( scrMatchs ) {
			scrMatchs.SetActive(true);
		}
		// Redraws rows for the current groupId, so reopening shows the group last viewed.
		updateMatchData ();
		if ( btText != null ) {
			// Texts in this class carry an English and a Portuguese variant split by '|'; Refresh
			// is called on the Translate component, when present, after each text change.
			btText.text = "Table|Tabela";
			Translate t = btText.gameObject.GetComponent<Translate> ();

			if (t != null) {
				t.Refresh ();
			}
		}
	}

	/// <summary>
	/// Adds a match to cupData and stores its display text under the id CupData returns; a negative
	/// id stores no text, leaving that matchInfo slot null.
	/// </summary>
	void addMatch( int teamA, int teamB, int goalsA, int goalsB, int penalA, int penalB, int matchDone, int nextMatch, bool sideA, string date, string arena, string city ) {
		int nId = cupData.addMatch(teamA, teamB, goalsA, goalsB, penalA, penalB, matchDone, nextMatch, sideA );

		if (nId >= 0) {
			matchInfo [nId] = new MatchInfo ();
			matchInfo [nId].date = date;
			matchInfo [nId].arena = arena;
			matchInfo [nId].city = city;
		}
	}

	/// <summary>
	/// Builds the bindings for one table row: the team name from Title and six figures from Data1
	/// to Data6; returns null when the row object is not found.
	/// </summary>
	ScreenPointItem getPointItem( string name ) {
		ScreenPointItem x = new ScreenPointItem();

		GameObject go = EventManager.findByTransform(scrPoints, name);

		if ( go == null ) {
			return null;
		}

		GameObject text = EventManager.findByTransform (go, "Title");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			// The nested Text lookup is not null-checked, so a Title child without its own Text
			// child would throw here.
			x.name = text.GetComponent<Text>();
		}

		text = EventManager.findByTransform (go, "Data1");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			x.matchs = text.GetComponent<Text>();
		}

		text = EventManager.findByTransform (go, "Data2");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			x.win = text.GetComponent<Text>();
		}

		text = EventManager.findByTransform (go, "Data3");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			x.draw = text.GetComponent<Text>();
		}

		text = EventManager.findByTransform (go, "Data4");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			x.lose = text.GetComponent<Text>();
		}

		text = EventManager.findByTransform (go, "Data5");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			x.goalDif = text.GetComponent<Text>();
		}

		text = EventManager.findByTransform (go, "Data6");

		if ( text != null ) {
			text = EventManager.findByTransform (text, "Text");
			x.points = text.GetComponent<Text>();
		}

		return x;
	}

	/// <summary>
	/// Binds one fixture row: team names from Team1/Team2, score input fields from Image1/Image2,
	/// and date, arena and city from Local3, Local1 and Local2 in that order.
	/// </summary>
	ScreenMatchItem getMatchItem( GameObject father, string name ) {
		ScreenMatchItem x = new ScreenMatchItem();

		GameObject go = EventManager.findByTransform(father, name);

		if ( go == null ) {
			// A missing row returns null, and every later use of that row would throw.
			Debug.Log("NAO ENCOUNTRO: " + name + " no " + father.name);
			return null;
		}

	
		GameObject text = EventManager.findByTransform (go, "Team1");

		// Team1, Team2 and the Local children are used without a null check, so each must exist
		// under the row.
		x.country1 = text.GetComponent<Text>();

		text = EventManager.findByTransform (go, "Team2");
		x.country2 = text.GetComponent<Text>();

		text = EventManager.findByTransform (go, "Image1");
		if ( text != null ) {
			x.goal1 = text.GetComponent<InputField>();
		}

		text = EventManager.findByTransform (go, "Image2");
		if ( text != null ) {
			x.goal2 = text.GetComponent<InputField>();
		}

		text = EventManager.findByTransform (go, "Local3");
		x.date = text.GetComponent<Text>();
		text = EventManager.findByTransform (go, "Local1");
		x.arena = text.GetComponent<Text>();
		text = EventManager.findByTransform (go, "Local2");
		x.city = text.GetComponent<Text>();


		return x;
	}


	/// <summary>
	/// Row names restart at MatchItem1 on each screen, so the parent screen decides which rows are
	/// bound.
	/// </summary>
	void getScreenTexts() {
		pointItem [0] = getPointItem ("PointsItem1");
		pointItem [1] = getPointItem ("PointsItem2");
		pointItem [2] = getPointItem ("PointsItem3");
		pointItem [3] = getPointItem ("PointsItem4");

		matchItem [0] = getMatchItem ( scrMatchs, "MatchItem1");
		matchItem [1] = getMatchItem ( scrMatchs, "MatchItem2");
		matchItem [2] = getMatchItem ( scrMatchs, "MatchItem3");
		matchItem [3] = getMatchItem ( scrMatchs, "MatchItem4");
		matchItem [4] = getMatchItem ( scrMatchs, "MatchItem5");
		matchItem [5] = getMatchItem ( scrMatchs, "MatchItem6");

		match8thItem [0] = getMatchItem ( scr8th, "MatchItem1");
		match8thItem [1] = getMatchItem ( scr8th, "MatchItem2");
		match8thItem [2] = getMatchItem ( scr8th, "MatchItem3");
		match8thItem [3] = getMatchItem ( scr8th, "MatchItem4");
		match8thItem [4] = getMatchItem ( scr8th, "MatchItem5");
		match8thItem [5] = getMatchItem ( scr8th, "MatchItem6");
		match8thItem [6] = getMatchItem ( scr8th, "MatchItem7");
		match8thItem [7] = getMatchItem ( scr8th, "MatchItem8");

		match4thItem [0] = getMatchItem ( scr4th, "MatchItem1");
		match4thItem [1] = getMatchItem ( scr4th, "MatchItem2");
		match4thItem [2] = getMatchItem ( scr4th, "MatchItem3");
		match4thItem [3] = getMatchItem ( scr4th, "MatchItem4");

		matchSemiItem [0] = getMatchItem ( scrSemi, "MatchItem1");
		matchSemiItem [1] = getMatchItem ( scrSemi, "MatchItem2");

		matchFinalItem [0] = getMatchItem ( scrFinal, "MatchItem1");
		matchFinalItem [1] = getMatchItem ( scrFinal, "MatchItem2");
	}

	/// <summary>
	/// Builds the 2014 edition with real results: 48 group matches, six per group in group order so
	/// group g owns ids g*6 to g*6+5, then the knockout tree.
	/// </summary>
	void createPointList() {

		// The seventh argument is matchDone; in the group data it is 0 where the score is level, 1
		// where team A scored more and 2 where team B did, and any value of 0 or more locks the
		// score fields.
		addMatch (Country.BRAZIL, Country.CROATIA,
			3, 1, 0, 0, 1, 
			0, true,
			"12/Jun 17:00", "Arena Corinthians", "São Paulo"
		);

		addMatch (Country.MEXICO, Country.CAMEROON,
			1, 0, 0, 0, 1,
			0, true, 
			"13/Jun 13:00", "Arena das Dunas", "Natal"
		);

		addMatch (Country.BRAZIL, Country.MEXICO,
			0, 0, 0, 0, 0,
			0, true,
			"17/Jun 16:00", "Castelão", "Fortaleza"
		);

		addMatch (Country.CAMEROON, Country.CROATIA,
			0, 4, 0, 0, 2,
			0, true,
			"18/Jun 19:00", "Arena Amazônia", "Manaus"
		);

		addMatch (Country.CROATIA, Country.MEXICO,
			1, 3, 0, 0, 2,
			0, true,
			"23/Jun 17:00", "Arena Pernambuco", "Recife"
		);

		addMatch (Country.CAMEROON, Country.BRAZIL,
			1, 4, 0, 0, 2,
			0, true,
			"23/Jun 17:00", "Mané Garrincha", "Brasilia"
		);			


		addMatch (Country.SPAIN, Country.NETHERLANDS,
			1, 5, 0, 0, 2,
			0, true,
			"13/Jun 16:00", "Fonte Nova", "Salvador"
		);

		addMatch (Country.CHILE, Country.AUSTRALIA,
			3, 1, 0, 0, 1,
			0, true,
			"13/Jun 19:00", "Arena Pantanal", "Cuiabá"
		);
		addMatch (Country.AUSTRALIA, Country.NETHERLANDS,
			2, 3, 0, 0, 2,
			0, true,
			"18/Jun 13:00", "Beira-Rio", "Porto Alegre"
		);
		addMatch (Country.SPAIN, Country.CHILE,
			0, 2, 0, 0, 2,
			0, true,
			"18/Jun 16:00", "Maracanã", "Rio de Janeiro"
		);
		addMatch (Country.AUSTRALIA, Country.SPAIN,
			0, 3, 0, 0, 2,
			0, true,
			"23/Jun 13:00", "Arena da Baixada", "Curitiba"
		);
		addMatch (Country.NETHERLANDS, Country.CHILE,
			2, 0, 0, 0, 1,
			0, true,
			"23/Jun 13:00", "Arena Corinthians", "São Paulo"
		);

		addMatch (Country.COLOMBIA, Country.GREECE,
			3, 0, 0, 0, 1,
			0, true,
			"14/Jun 13:00", "Mineirão", "Belo Horizonte"
		);
		addMatch (Country.IVORY_COAST, Country.JAPAN,
			2, 1, 0, 0, 1,
			0, true,
			"14/Jun 22:00", "Arena Pernambuco", "Recife"
		);
		addMatch (Country.COLOMBIA, Country.IVORY_COAST,
			2, 1, 0, 0, 1,
			0, true,
			"19/Jun 13:00", "Mané Garrincha", "Brasilia"
		);
		addMatch (Country.JAPAN, Country.GREECE,
			0, 0, 0, 0, 0,
			0, true,
			"19/Jun 19:00", "Arena das Dunas", "Natal"
		);
		addMatch (Country.GREECE, Country.IVORY_COAST,
			2, 1, 0, 0, 1,
			0, true,
			"24/Jun 17:00", "Castelão", "Fortaleza"
		);
		addMatch (Country.JAPAN, Country.COLOMBIA,
			1, 4, 0, 0, 2,
			0, true,
			"24/Jun 17:00", "Arena Pantanal", "Cuiabá"
		);


		addMatch (Country.URUGUAY, Country.COSTA_RICA,
			1, 3, 0, 0, 2,
			0, true,
			"14/Jun 16:00", "Castelão", "Fortaleza"
		);
		addMatch (Country.ENGLAND, Country.ITALY,
			1, 2, 0, 0, 2,
			0, true,
			"14/Jun 19:00", "Arena Amazônia", "Manaus"
		);
		addMatch (Country.URUGUAY, Country.ENGLAND,
			2, 1, 0, 0, 1,
			0, true,
			"19/Jun 16:00", "Arena Corinthians", "São Paulo"
		);
		addMatch (Country.ITALY, Country.COSTA_RICA,
			0, 1, 0, 0, 2,
			0, true,
			"20/Jun 13:00", "Arena Pernambuco", "Recife"
		);
		addMatch (Country.COSTA_RICA, Country.ENGLAND,
			0, 0, 0, 0, 0,
			0, true,
			"24/Jun 13:00", "Mineirão", "Belo Horizonte"
		);
		addMatch (Country.ITALY, Country.URUGUAY,
			0, 1, 0, 0, 2,
			0, true,
			"24/Jun 13:00", "Arena das Dunas", "Natal"
		);

		addMatch (Country.SWITZERLAND, Country.EQUADOR,
			2, 1, 0, 0, 1,
			0, true,
			"15/Jun 13:00", "Mané Garrincha", "Brasilia"
		);
		addMatch (Country.FRANCE, Country.HONDURAS,
			3, 0, 0, 0, 1,
			0, true,
			"15/Jun 16:00", "Beira-Rio", "Porto Alegre"
		);
		addMatch (Country.SWITZERLAND, Country.FRANCE,
			2, 5, 0, 0, 2,
			0, true,
			"20/Jun 16:00", "Fonte Nova", "Salvador"
		);
		addMatch (Country.HONDURAS, Country.EQUADOR,
			1, 2, 0, 0, 2,
			0, true,
			"20/Jun 19:00", "Arena da Baixada", "Curitiba"
		);
		addMatch (Country.HONDURAS, Country.SWITZERLAND,
			0, 3, 0, 0, 2,
			0, true,
			"25/Jun 17:00", "Arena Amazônia", "Manaus"
		);
		addMatch (Country.EQUADOR, Country.FRANCE,
			0, 0, 0, 0, 0,
			0, true,
			"25/Jun 17:00", "Maracanã", "Rio de Janeiro"
		);

		addMatch (Country.ARGENTINA, Country.BOSNIA,
			2, 1, 0, 0, 1,
			0, true,
			"15/Jun 19:00", "Maracanã", "Rio de Janeiro"
		);
		addMatch (Country.IRAN, Country.NIGERIA,
			0, 0, 0, 0, 0,
			0, true,
			"16/Jun 16:00", "Arena da Baixada", "Curitiba"
		);
		addMatch (Country.ARGENTINA, Country.IRAN,
			1, 0, 0, 0, 1,
			0, true,
			"21/Jun 13:00", "Mineirão", "Belo Horizonte"
		);
		addMatch (Country.NIGERIA, Country.BOSNIA,
			1, 0, 0, 0, 1,
			0, true,
			"21/Jun 19:00", "Arena Pantanal", "Cuiabá"
		);
		addMatch (Country.BOSNIA, Country.IRAN,
			3, 1, 0, 0, 1,
			0, true,
			"25/Jun 13:00", "Fonte Nova", "Salvador"
		);
		addMatch (Country.NIGERIA, Country.ARGENTINA,
			2, 3, 0, 0, 2,
			0, true,
			"25/Jun 13:00", "Beira-Rio", "Porto Alegre"
		);

		addMatch (Country.GERMANY, Country.PORTUGAL,
			4, 0, 0, 0, 1,
			0, true,
			"16/Jun 13:00", "Fonte Nova", "Salvador"
		);
		addMatch (Country.GHANA, Country.USA,
			1, 2, 0, 0, 2,
			0, true,
			"16/Jun 19:00", "Arena das Dunas", "Natal"
		);
		addMatch (Country.GERMANY, Country.GHANA,
			2, 2, 0, 0, 0,
			0, true,
			"21/Jun 16:00", "Castelão", "Fortaleza"
		);
		addMatch (Country.USA, Country.PORTUGAL,
			2, 2, 0, 0, 0,
			0, true,
			"22/Jun 19:00", "Arena Amazônia", "Manaus"
		);
		addMatch (Country.PORTUGAL, Country.GHANA,
			2, 1, 0, 0, 1,
			0, true,
			"26/Jun 13:00", "Mané Garrincha", "Brasilia"
		);
		addMatch (Country.USA, Country.GERMANY,
			0, 1, 0, 0, 2,
			0, true,
			"26/Jun 13:00", "Arena Pernambuco", "Recife"
		);

		addMatch (Country.BELGIUM, Country.ALGERIA,
			2, 1, 0, 0, 1,
			0, true,
			"17/Jun 13:00", "Mineirão", "Belo Horizonte"
		);
		addMatch (Country.RUSSIA, Country.SOUTH_KOREA,
			1, 1, 0, 0, 0,
			0, true,
			"17/Jun 19:00", "Arena Pantanal", "Cuiabá"
		);
		addMatch (Country.BELGIUM, Country.RUSSIA,
			1, 0, 0, 0, 1,
			0, true,
			"22/Jun 13:00", "Maracanã", "Rio de Janeiro"
		);
		addMatch (Country.SOUTH_KOREA, Country.ALGERIA,
			2, 4, 0, 0, 2,
			0, true,
			"22/Jun 16:00", "Beira-Rio", "Porto Alegre"
		);
		addMatch (Country.ALGERIA, Country.RUSSIA,
			1, 1, 0, 0, 0,
			0, true,
			"26/Jun 17:00", "Arena da Baixada", "Curitiba"
		);
		addMatch (Country.SOUTH_KOREA, Country.BELGIUM,
			0, 1, 0, 0, 2,
			0, true,
			"26/Jun 17:00", "Arena Corinthians", "São Paulo"
		);
			
		// The group matches have all been added, so the count is the first knockout id; the
		// screens use fixed ids 48, 56, 60 and 62, which line up with this tree only if this count
		// is 48.
		int nextIndex = cupData.getMatchCount ();

		// 16 caras

		addMatch (
			Country.BRAZIL, Country.CHILE, 
			1, 1, 0, 0, 1,
			nextIndex + 8, true,
			"28/Jun, 13:00", "Mineirão", "Belo Horizonte");
		// Each pair passes the same nextMatch, the first with sideA true and the second false,
		// which places the two feeders on the two sides of the next match.
		addMatch (
			Country.COLOMBIA, Country.URUGUAY,
			2, 0, 0, 0, 1,
			nextIndex + 8, false,
			"28/Jun, 17:00", "Maracanã", "Rio de Janeiro");
		
		addMatch (
			Country.FRANCE, Country.NIGERIA,
			2, 0, 0, 0, 1,
			nextIndex + 9, true,
			"30/Jun, 13:00", "Mané Garrincha", "Brasília");
		addMatch (
			Country.GERMANY, Country.ALGERIA,
			2, 1, 0, 0, 1,
			nextIndex + 9, false,
			"30/Jun, 17:00", "Beira Rio", "Porto Alegre");

		addMatch (
			Country.NETHERLANDS, Country.MEXICO,
			2, 1, 0, 0, 1,
			nextIndex + 10, true,
			"29/Jun, 13:00", "Castlelão", "Fortaleza");
		addMatch (
			Country.COSTA_RICA, Country.GREECE,
			1, 1, 0, 0, 1,
			nextIndex + 10, false,
			"29/Jun, 17:00", "Arena Pernambuco", "Recife");

		addMatch (
			Country.ARGENTINA, Country.SWITZERLAND,
			1, 0, 0, 0, 1,
			nextIndex + 11, true,
			"01/Jul, 13:00", "Arena Corinthians", "São Paulo");
		addMatch (
			Country.BELGIUM, Country.USA,
			2, 1, 0, 0, 1,
			nextIndex + 11, false,
			"01/Jul, 17:00", "Fonte Nova", "Salvador");

		// Quartas 

		addMatch (
			Country.BRAZIL, Country.COLOMBIA,
			2, 1, 0, 0, 1,
			nextIndex + 12, true,
			"04/Jul, 17:00", "Castlelão", "Fortaleza");
		addMatch (
			Country.FRANCE, Country.GERMANY,
			0, 1, 0, 0, 2,
			nextIndex + 12, false,
			"04/Jul, 13:00", "Maracanã", "Rio de Janeiro");

		addMatch (
			Country.NETHERLANDS, Country.COSTA_RICA,
			0, 0, 0, 0, 1,
			nextIndex + 13, true,
			"05/Jul, 17:00", "Fonte Nova", "Salvador");
		addMatch (
			Country.ARGENTINA, Country.BELGIUM,
			1, 0, 0, 0, 1,
			nextIndex + 13, false,
			"05/Jul, 13:00", "Mané Garrincha", "Brasília");

		// SemiFInais

		addMatch (
			Country.BRAZIL, Country.GERMANY,
			1, 7, 0, 0, 2,
			nextIndex + 14, true,
			"08/Jul, 17:00", "Mineirão", "Belo Horizonte");

		// Sits between the two semifinal additions and is repeated after the second one, pairing
		// nextIndex + 15, the position of the third-place match, with true and then false, in the
		// same way the semifinals pass nextIndex + 14 with true then false.
		cupData.updAddedMatch (nextIndex + 15, true);
		addMatch (
			Country.NETHERLANDS, Country.ARGENTINA,
			0, 0, 0, 0, 2,
			nextIndex + 14, false,
			"09/Jul, 17:00", "Arena Corinthians", "São Paulo");
		cupData.updAddedMatch (nextIndex + 15, false);

		// FInal

		addMatch (
			Country.GERMANY, Country.ARGENTINA,
			1, 0, 0, 0, 1,
			UInt16.MaxValue, true,
			"13/Jul, 16:00", "Maracanã", "Rio de Janeiro");
		// Terceiro Lugar
		addMatch (
			Country.BRAZIL, Country.NETHERLANDS,
			0, 3, 0, 0, 2,
			UInt16.MaxValue - 1, true,
			"12/Jul, 17:00", "Mané Garrincha", "Brasília");

		// Group winners and runners-up are crossed between neighbouring groups: group 0 sends its
		// winner to nextIndex and its runner-up to nextIndex + 4, while group 1 does the reverse.
		cupData.groupList [0].goToFirst = nextIndex;
		cupData.groupList [0].goToSecond = nextIndex + 4;

		cupData.groupList [1].goToFirst = nextIndex + 4;
		cupData.groupList [1].goToSecond = nextIndex + 0;

		cupData.groupList [2].goToFirst = nextIndex + 1;
		cupData.groupList [2].goToSecond = nextIndex + 5;

		cupData.groupList [3].goToFirst = nextIndex + 5;
		cupData.groupList [3].goToSecond = nextIndex + 1;

		cupData.groupList [4].goToFirst = nextIndex + 2;
		cupData.groupList [4].goToSecond = nextIndex + 6;

		cupData.groupList [5].goToFirst = nextIndex + 6;
		cupData.groupList [5].goToSecond = nextIndex + 2;

		cupData.groupList [6].goToFirst = nextIndex + 3;
		cupData.groupList [6].goToSecond = nextIndex + 7;

		cupData.groupList [7].goToFirst = nextIndex + 7;
		cupData.groupList [7].goToSecond = nextIndex + 3;

		// Runs once the tree and group links are complete, so results can be worked out from every
		// match in place.
		cupData.ComputeResults ();

		Debug.Log ("CREATED 2014");
	}

	/// <summary>
	/// Same structure as the 2014 builder, with the same per-group ordering and knockout offsets,
	/// but every match starts unplayed: matchDone -1, no score and Country.NONE in each knockout
	/// slot.
	/// </summary>
	void createPointList2018() {

		// matchDone -1 leaves the score fields blank and editable until the user enters a score or
		// saved data says otherwise.
		addMatch(Country.RUSSIA, Country.SAUDI_ARABIA, 0, 0, 0, 0, -1, 0, false , "14/Jun 12:00",  "Luzhniki Stadium", "Moscow"         );
		addMatch(Country.EGYPT, Country.URUGUAY, 0, 0, 0, 0, -1, 0, false , "15/Jun 9:00",  "Ekaterinburg Arena", "Ekaterinburg"  );
		addMatch(Country.RUSSIA, Country.EGYPT, 0, 0, 0, 0, -1, 0, false , "19/Jun 15:00",  "Saint Petersburg Stadium", "Saint Petersburg"  );
		addMatch(Country.URUGUAY, Country.SAUDI_ARABIA, 0, 0, 0, 0, -1, 0, false , "20/Jun 12:00",  "Rostov Arena", "Rostov-on-Don"   );
		addMatch(Country.URUGUAY, Country.RUSSIA, 0, 0, 0, 0, -1, 0, false , "25/Jun 11:00",  "Samara Arena", "Samara"   );
		addMatch(Country.SAUDI_ARABIA, Country.EGYPT, 0, 0, 0, 0, -1, 0, false , "25/Jun 11:00",  "Volgograd Arena", "Volgograd"    );
		addMatch(Country.MOROCCO, Country.IRAN, 0, 0, 0, 0, -1, 0, false , "15/Jun 12:00",  "Saint Petersburg Stadium", "Saint Petersburg"    );
		addMatch(Country.PORTUGAL, Country.SPAIN, 0, 0, 0, 0, -1, 0, false , "15/Jun 15:00",  "Fisht Olympic Stadium", "Sochi"   );
		addMatch(Country.PORTUGAL, Country.MOROCCO, 0, 0, 0, 0, -1, 0, false , "20/Jun 9:00",  "Luzhniki Stadium", "Moscow"  );
		addMatch(Country.IRAN, Country.SPAIN, 0, 0, 0, 0, -1, 0, false , "20/Jun 15:00",  "Kazan Arena", "Kazan" );
		addMatch(Country.SPAIN, Country.MOROCCO, 0, 0, 0, 0, -1, 0, false , "25/Jun 15:00",  "Kaliningrad Stadium", "Kaliningrad" );
		addMatch(Country.IRAN, Country.PORTUGAL, 0, 0, 0, 0, -1, 0, false , "25/Jun 15:00",  "Mordovia Arena", "Saransk" );
		addMatch(Country.FRANCE, Country.AUSTRALIA, 0, 0, 0, 0, -1, 0, false , "16/Jun 7:00",  "Kazan Arena", "Kazan"  );
		addMatch(Country.PERU, Country.DENMARK, 0, 0, 0, 0, -1, 0, false , "16/Jun 13:00",  "Mordovia Arena", "Saransk"  );
		addMatch(Country.FRANCE, Country.PERU, 0, 0, 0, 0, -1, 0, false , "21/Jun 9:00",  "Ekaterinburg Arena", "Ekaterinburg"  );
		addMatch(Country.DENMARK, Country.AUSTRALIA, 0, 0, 0, 0, -1, 0, false , "21/Jun 12:00",  "Samara Arena", "Samara"   );
		addMatch(Country.DENMARK, Country.FRANCE, 0, 0, 0, 0, -1, 0, false , "26/Jun 11:00",  "Luzhniki Stadium", "Moscow"   );
		addMatch(Country.AUSTRALIA, Country.PERU, 0, 0, 0, 0, -1, 0, false , "26/Jun 11:00",  "Fisht Olympic Stadium", "Sochi"   );
		addMatch(Country.ARGENTINA, Country.ICELAND, 0, 0, 0, 0, -1, 0, false , "16/Jun 10:00",  "Spartak Stadium", "Moscow" );
		addMatch(Country.CROATIA, Country.NIGERIA, 0, 0, 0, 0, -1, 0, false , "16/Jun 16:00",  "Kaliningrad Stadium", "Kaliningrad" );
		addMatch(Country.ARGENTINA, Country.CROATIA, 0, 0, 0, 0, -1, 0, false , "21/Jun 15:00",  "Nizhny Novgorod Stadium", "Nizhny Novgorod" );
		addMatch(Country.NIGERIA, Country.ICELAND, 0, 0, 0, 0, -1, 0, false , "22/Jun 12:00",  "Volgograd Arena", "Volgograd"  );
		addMatch(Country.ICELAND, Country.CROATIA, 0, 0, 0, 0, -1, 0, false , "26/Jun 15:00",  "Rostov Arena", "Rostov-on-Don" );
		addMatch(Country.NIGERIA, Country.ARGENTINA, 0, 0, 0, 0, -1, 0, false , "26/Jun 15:00",  "Saint Petersburg Stadium", "Saint Petersburg" );
		addMatch(Country.COSTA_RICA, Country.SERBIA, 0, 0, 0, 0, -1, 0, false , "17/Jun 9:00",  "Samara Arena", "Samara"   );
		addMatch(Country.BRAZIL, Country.SWITZERLAND, 0, 0, 0, 0, -1, 0, false , "17/Jun 15:00",  "Rostov Arena", "Rostov-on-Don"   );
		addMatch(Country.BRAZIL, Country.COSTA_RICA, 0, 0, 0, 0, -1, 0, false , "22/Jun 9:00",  "Saint Petersburg Stadium", "Saint Petersburg"   );
		addMatch(Country.SERBIA, Country.SWITZERLAND, 0, 0, 0, 0, -1, 0, false , "22/Jun 15:00",  "Kaliningrad Stadium", "Kaliningrad"   );
		addMatch(Country.SERBIA, Country.BRAZIL, 0, 0, 0, 0, -1, 0, false , "27/Jun 15:00",  "Spartak Stadium", "Moscow"   );
		addMatch(Country.SWITZERLAND, Country.COSTA_RICA, 0, 0, 0, 0, -1, 0, false , "27/Jun 15:00",  "Nizhny Novgorod Stadium", "Nizhny Novgorod"   );
		addMatch(Country.GERMANY, Country.MEXICO, 0, 0, 0, 0, -1, 0, false , "17/Jun 12:00",  "Luzhniki Stadium", "Moscow"   );
		addMatch(Country.SWEDEN, Country.SOUTH_KOREA, 0, 0, 0, 0, -1, 0, false , "18/Jun 9:00",  "Nizhny Novgorod Stadium", "Nizhny Novgorod"   );
		addMatch(Country.GERMANY, Country.SWEDEN, 0, 0, 0, 0, -1, 0, false , "23/Jun 12:00",  "Fisht Olympic Stadium", "Sochi"  );
		addMatch(Country.SOUTH_KOREA, Country.MEXICO, 0, 0, 0, 0, -1, 0, false , "23/Jun 15:00",  "Rostov Arena", "Rostov-on-Don"  );
		addMatch(Country.MEXICO, Country.SWEDEN, 0, 0, 0, 0, -1, 0, false , "27/Jun 11:00",  "Ekaterinburg Arena", "Ekaterinburg"  );
		addMatch(Country.SOUTH_KOREA, Country.GERMANY, 0, 0, 0, 0, -1, 0, false , "27/Jun 11:00",  "Kazan Arena", "Kazan"   );
		addMatch(Country.BELGIUM, Country.PANAMA, 0, 0, 0, 0, -1, 0, false , "18/Jun 12:00",  "Fisht Olympic Stadium", "Sochi"   );
		addMatch(Country.TUNISIA, Country.ENGLAND, 0, 0, 0, 0, -1, 0, false , "18/Jun 15:00",  "Volgograd Arena", "Volgograd"   );
		addMatch(Country.BELGIUM, Country.TUNISIA, 0, 0, 0, 0, -1, 0, false , "23/Jun 9:00",  "Spartak Stadium", "Moscow"  );
		addMatch(Country.ENGLAND, Country.PANAMA, 0, 0, 0, 0, -1, 0, false , "24/Jun 9:00",  "Nizhny Novgorod Stadium", "Nizhny Novgorod"  );
		addMatch(Country.ENGLAND, Country.BELGIUM, 0, 0, 0, 0, -1, 0, false , "28/Jun 15:00",  "Kaliningrad Stadium", "Kaliningrad"  );
		addMatch(Country.PANAMA, Country.TUNISIA, 0, 0, 0, 0, -1, 0, false , "28/Jun 15:00",  "Mordovia Arena", "Saransk"  );
		addMatch(Country.POLAND, Country.SENEGAL, 0, 0, 0, 0, -1, 0, false , "19/Jun 9:00",  "Spartak Stadium", "Moscow"   );
		addMatch(Country.COLOMBIA, Country.JAPAN, 0, 0, 0, 0, -1, 0, false , "19/Jun 12:00",  "Mordovia Arena", "Saransk"  );
		addMatch(Country.JAPAN, Country.SENEGAL, 0, 0, 0, 0, -1, 0, false , "24/Jun 12:00",  "Ekaterinburg Arena", "Ekaterinburg"  );
		addMatch(Country.POLAND, Country.COLOMBIA, 0, 0, 0, 0, -1, 0, false , "24/Jun 15:00",  "Kazan Arena", "Kazan"  );
		addMatch(Country.SENEGAL, Country.COLOMBIA, 0, 0, 0, 0, -1, 0, false , "28/Jun 11:00",  "Samara Arena", "Samara"  );
		addMatch(Country.JAPAN, Country.POLAND, 0, 0, 0, 0, -1, 0, false , "28/Jun 11:00",  "Volgograd Arena", "Volgograd"  );

		// Knockout ids start here, expected to be 48 like the 2014 layout, because the screen
		// handlers use fixed ids.
		int nextIndex = cupData.getMatchCount ();

		// 16 caras

		addMatch (
			Country.NONE, Country.NONE, 
			0, 0, 0, 0, -1,
			nextIndex + 8, true,
			"30/Jun, 15:00", "Fisht Olympic Stadium", "Sochi");
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 8, false, 
			"30/Jun, 11:00", "Kazan Arena", "Kazan");

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 9, true,
			"02/Jul, 11:00", "Samara Arena", "Samara");
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 9, false,
			"02/Jul, 15:00", "Rostov Arena", "Rostov-on-Don");

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 10, true,
			"01/Jul, 11:00", "Luzhniki Stadium", "Moscow");
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 10, false,
			"01/Jul, 15:00", "Nizhny Novgorod Stadium", "Nizhny Novgorod");

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 11, true,
			"03/Jul, 11:00", "Saint Petersburg Stadium", "Saint Petersburg");
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 11, false,
			"03/Jul, 15:00", "Spartak Stadium", "Moscow");

		// Quartas 

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 12, true,
			"06/Jul, 11:00", "Nizhny Novgorod Stadium", "Nizhny Novgorod");
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 12, false,
			"06/Jul, 15:00", "Kazan Arena", "Kazan");

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 13, true,
			"07/Jul, 11:00", "Samara Arena", "Samara");
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 13, false,
			"07/Jul, 15:00", "Fisht Olympic Stadium", "Sochi");

		// SemiFInais

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 14, true,
			"10/Jul, 15:00", "Saint Petersburg Stadium", "Saint Petersburg");

		cupData.updAddedMatch (nextIndex + 15, true);
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			nextIndex + 14, false,
			"11/Jul, 15:00", "Luzhniki Stadium", "Moscow");
		cupData.updAddedMatch (nextIndex + 15, false);

		// FInal

		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			UInt16.MaxValue, true,
			"15/Jul, 12:00", "Luzhniki Stadium", "Moscow");
		// Terceiro Lugar
		addMatch (
			Country.NONE, Country.NONE,
			0, 0, 0, 0, -1,
			UInt16.MaxValue - 1, true,
			"14/Jul, 11:00", "Saint Petersburg Stadium", "Saint Petersburg");

		// The same crossed group-to-round-of-16 links as 2014; these assignments go into the
		// default cupData, and any loaded copy replaces that object in Awake.
		cupData.groupList [0].goToFirst = nextIndex;
		cupData.groupList [0].goToSecond = nextIndex + 4;

		cupData.groupList [1].goToFirst = nextIndex + 4;
		cupData.groupList [1].goToSecond = nextIndex + 0;

		cupData.groupList [2].goToFirst = nextIndex + 1;
		cupData.groupList [2].goToSecond = nextIndex + 5;

		cupData.groupList [3].goToFirst = nextIndex + 5;
		cupData.groupList [3].goToSecond = nextIndex + 1;

		cupData.groupList [4].goToFirst = nextIndex + 2;
		cupData.groupList [4].goToSecond = nextIndex + 6;

		cupData.groupList [5].goToFirst = nextIndex + 6;
		cupData.groupList [5].goToSecond = nextIndex + 2;

		cupData.groupList [6].goToFirst = nextIndex + 3;
		cupData.groupList [6].goToSecond = nextIndex + 7;

		cupData.groupList [7].goToFirst = nextIndex + 7;
		cupData.groupList [7].goToSecond = nextIndex + 3;

		cupData.ComputeResults ();

		Debug.Log ("CREATED 2018");
	}

	/// <summary>
	/// Fills the six fixture rows for groupId, reading match ids from the group's own matchList, so
	/// the row count must not exceed six.
	/// </summary>
	public void updateMatchData () {
		int i;

		// With groupId 2 this produces "GROUP C|GRUPO C".
		setTitle ("GROUP " + (char)(65 + groupId) + "|GRUPO " + (char)(65 + groupId));

		Debug.Log ("Grouo ID: " + groupId);

		CupGroup g = cupData.groupList[ groupId ];

		for ( i = 0; i < g.matchList.Length; i++ ) {
			CupMatch cm = cupData.matchList[ g.matchList[i] ];

			matchItem [i].country1.text = Country.getCountryName (cm.teamA);
			Translate t = matchItem [i].country1.gameObject.GetComponent<Translate> ();

			if (t != null) {
				t.Refresh ();
			}

			matchItem [i].country2.text = Country.getCountryName (cm.teamB);
			t = matchItem [i].country2.gameObject.GetComponent<Translate> ();

			if (t != null) {
				t.Refresh ();
			}

			// A score is shown only if the match is played or has a user-entered simulation;
			// otherwise both fields are emptied.
			if (cm.matchDone < 0 && cm.matchSimulate == false) {
				matchItem [i].goal1.text = string.Empty;
				matchItem [i].goal2.text = string.Empty;
			} else {
				matchItem [i].goal1.text = cm.goalsA.ToString ();
				matchItem [i].goal2.text = cm.goalsB.ToString ();
			}

			matchItem [i].date.text = matchInfo[ g.matchList[i] ].date;
			matchItem [i].arena.text = matchInfo[ g.matchList[i] ].arena;
			matchItem [i].city.text = matchInfo[ g.matchList[i] ].city;

			// Played matches get read-only, non-interactable fields; the disabled color set below
			// is what those locked scores are drawn in.
			matchItem [i].goal1.readOnly = (cm.matchDone >= 0);
			matchItem [i].goal2.readOnly = (cm.matchDone >= 0);

			matchItem [i].goal1.interactable = ! (cm.matchDone >= 0);
			matchItem [i].goal2.interactable = ! (cm.matchDone >= 0);

			ColorBlock b;
	
			b = matchItem[i].goal1.colors;
			b.disabledColor =  new Color32 (110, 180, 255, 255);
			matchItem [i].goal1.colors = b;
			matchItem [i].goal2.colors = b;
		}
	}

	/// <summary>
	/// Fills the four table rows from the group standings CupData computes, in the order it returns
	/// them.
	/// </summary>
	public void updatePointsData () {
		setTitle ("GROUP " + (char)(65 + groupId) + "|GRUPO " + (char)(65 + groupId));

		int i;

		CupGroupPoints p;

		p = cupData.ComputeGroup(groupId, false);

		for ( i = 0; i < 4; i++ ) {
			pointItem[i].name.text = Country.getCountryName (p.team[i].teamId);
			Translate t = pointItem [i].name.gameObject.GetComponent<Translate> ();

			if (t != null) {
				t.Refresh ();
			}

			// Games played are derived rather than stored, e.g. 2 wins, 0 losses and 1 draw show
			// 3.
			int matchs = p.team[i].wins + p.team[i].losses + p.team[i].draws;

			pointItem[i].matchs.text = matchs.ToString();
			pointItem[i].win.text = p.team[i].wins.ToString();
			pointItem[i].lose.text = p.team[i].losses.ToString();
			pointItem[i].draw.text = p.team[i].draws.ToString();
			// Goal difference is goals scored minus goals conceded, e.g. 5 scored and 2 conceded
			// show 3.
			pointItem[i].goalDif.text = (p.team[i].goalsUp - p.team[i].goalsDown).ToString();
			pointItem[i].points.text = p.team[i].points.ToString();
		}
	}

	/// <summary>
	/// Knockout counterpart of updateMatchData: row i shows match midFirst + i, so (match8thItem,
	/// 48, 8) covers ids 48 to 55; scr must have at least count rows.
	/// </summary>
	public void updateScreenData( ScreenMatchItem[] scr, int midFirst, int count ) {
		for (int i = 0; i < count; i++) {
			int Idx = (midFirst + i);

			Translate t;
			CupMatch cm = cupData.matchList [Idx];

			scr[i].country1.text = Country.getCountryName (cm.teamA);
			t = scr[i].country1.gameObject.GetComponent<Translate> ();

			if (t != null) {
				t.Refresh ();
			}

			scr[i].country2.text = Country.getCountryName (cm.teamB);
			t = scr[i].country2.gameObject.GetComponent<Translate> ();

			if (t != null) {
				t.Refresh ();
			}

			if (cm.matchDone < 0 && cm.matchSimulate == false) {
				scr[i].goal1.text = string.Empty;
				scr[i].goal2.text = string.Empty;
			} else {
				scr[i].goal1.text = cm.goalsA.ToString ();
				scr[i].goal2.text = cm.goalsB.ToString ();
			}

			// matchInfo is indexed by the same id, so it shows the date and venue stored when the
			// schedule was built, even after cupData was replaced by a loaded copy.
			scr[i].date.text = matchInfo[ Idx ].date;
			scr[i].arena.text = matchInfo[ Idx ].arena;
			scr[i].city.text = matchInfo[ Idx ].city;

			scr[i].goal1.readOnly = (cm.matchDone >= 0);
			scr[i].goal2.readOnly = (cm.matchDone >= 0);

			scr[i].goal1.interactable = ! (cm.matchDone >= 0);
			scr[i].goal2.interactable = ! (cm.matchDone >= 0);

			ColorBlock b;

			b = scr[i].goal1.colors;
			b.disabledColor =  new Color32 (110, 180, 255, 255);

			scr[i].goal1.colors = b;
			scr[i].goal2.colors = b; 
		}
	}

	/// <summary>
	/// In group views it steps groupId back, wrapping from 0 to 7; in knockout views it moves one
	/// round back, and on the round-of-16 screen no branch matches, so nothing happens.
	/// </summary>
	public void onClickPrev() {
		if (scrMatchs.activeSelf || scrPoints.activeSelf) {
			groupId--;
			if (groupId < 0) {
				groupId = 7;
			}

			if (scrMatchs.activeSelf) {
				updateMatchData ();
			} else {
				updatePointsData ();
			}
		} else if (scr4th.activeSelf) {
			// Rows are redrawn before the screen is activated so it never shows stale scores.
			updateScreenData (match8thItem, 48, 8);
			setTitle ("ROUND OF 16|OITAVAS DE FINAL");
			scr4th.SetActive (false);
			scr8th.SetActive (true);
		} else if (scrSemi.activeSelf) {
			setTitle ("QUARTER FINALS|QUARTAS DE FINAL");
			scrSemi.SetActive (false);
			updateScreenData (match4thItem, 56, 4);
			scr4th.SetActive (true);
		} else if (scrFinal.activeSelf) {
			setTitle ("SEMI-FINAL");
			scrFinal.SetActive (false);
			updateScreenData (matchSemiItem, 60, 2);
			scrSemi.SetActive (true);
		}
	}

	/// <summary>
	/// The truthiness test uses Unity's object check, so a missing title label just skips the
	/// update.
	/// </summary>
	public void setTitle( string title ) {
		if ( titleText ) {
			titleText.text = title;

			Translate t = titleText.gameObject.GetComponent<Translate>();

			if ( t != null ) {
				t.Refresh();
			}
		}
	}

	/// <summary>
	/// Mirror of onClickPrev: groups wrap from 7 to 0, knockout views move forward, and the final
	/// screen has no branch, so nothing happens there.
	/// </summary>
	public void onClickNext() {
		if (scrMatchs.activeSelf || scrPoints.activeSelf) {
			groupId++;
			if (groupId > 7) {
				groupId = 0;
			}

			if (scrMatchs.activeSelf) {
				updateMatchData ();
			} else {
				updatePointsData ();
			}
		} else if (scr8th.activeSelf) {
			setTitle ("QUARTER FINALS|QUARTAS DE FINAL");
			scr8th.SetActive (false);
			updateScreenData (match4thItem, 56, 4);
			scr4th.SetActive (true);
		} else if (scr4th.activeSelf) {
			setTitle ("SEMI-FINAL");
			scr4th.SetActive (false);
			updateScreenData (matchSemiItem, 60, 2);
			scrSemi.SetActive (true);
		} else if (scrSemi.activeSelf) {
			setTitle ("FINAL");
			scrSemi.SetActive (false);
			updateScreenData (matchFinalItem, 62, 2);
			scrFinal.SetActive (true);
		}
	}

	/// <summary>
	/// Toggles between the fixtures and the table for the current group; from any other screen it
	/// opens the fixtures, since only an active fixtures screen leads to the table.
	/// </summary>
	public void onClickMatchPoint() {
		GameObject go = null;

		if (scrMatchs.activeSelf) {
			go = scrPoints;
		} else {
			go = scrMatchs;
		}
		hideAll ();

		// The button label names the view the next click opens, so the table view shows the
		// matches caption and the other way round.
		if ( btText != null && go != null ) {
			if (go == scrPoints) {
				btText.text = "Matches|Jogos";
				RefreshTranslate(btText.gameObject);
				updatePointsData ();
			} else {
				btText.text = "Table|Tabela";
				RefreshTranslate(btText.gameObject);
				updateMatchData ();
			}
		}

		// The screen is activated even without a button label; only the row refresh depends on
		// btText being found.
		if (go != null) {
			go.SetActive (true);
		}
	}

	/// <summary>
	/// Always opens at the round of 16 and resets the button label to the table caption.
	/// </summary>
	public void onClickPlayoff() {

		hideAll ();
		if ( btText != null ) {
			btText.text = "Table|Tabela";
			RefreshTranslate(btText.gameObject);
		}

		updateScreenData (match8thItem, 48, 8);
		scr8th.SetActive (true);
		setTitle ("ROUND OF 16|OITAVAS DE FINAL");
	}

	/// <summary>
	/// Hides every screen and sets only the title, so no screen is left active after this handler.
	/// </summary>
	public void onClickNextEvent() {
		hideAll ();
		if ( btText != null ) {
			btText.text = "Table|Tabela";
			RefreshTranslate(btText.gameObject);
		}

		setTitle ("NEXT|PRÓXIMAS");
	}

	void RefreshTranslate( GameObject go ) {
		Translate t = go.GetComponent<Translate> ();

		if (t != null) {
			t.Refresh ();
		}
	}

	/// <summary>
	/// Copies typed scores from the rows into matches midFirst to midFirst + count - 1, skipping
	/// any match already played; returns true when any goal value or simulation flag changed.
	/// </summary>
	bool takeSimData( ScreenMatchItem[] scrItem, int midFirst, int count ) {
		bool crtChange = false;

		for ( int i = 0; i < count; i++ ) {
			int Idx = (midFirst + i);
			CupMatch cm = cupData.matchList [Idx];
			bool crtSimulate;
			int g1;
			int g2;

			if (cm.matchDone >= 0) {
				continue;
			}

			crtSimulate = cm.matchSimulate;
			g1 = cm.goalsA;
			g2 = cm.goalsB;

			// Both fields must be non-empty and only their first characters count, so each
			// accepted score is a single digit 0 to 9.
			if (scrItem [i].goal1.text.Length > 0 && scrItem [i].goal2.text.Length > 0) {
				char a = scrItem [i].goal1.text.ToCharArray () [0];
				char b = scrItem [i].goal2.text.ToCharArray () [0];

				if (a >= '0' && a <= '9' && b >= '0' && b <= '9') {
					cm.goalsA = a - '0';
					cm.goalsB = b - '0';
					cm.matchSimulate = true;

					// From id 48 on, the knockout ids, a level score such as 2-2 is not kept as a
					// simulation, since a knockout match needs a winner; the goals are still
					// written.
					if (Idx >= 48 && a == b) {
						cm.matchSimulate = false;
					}
				} else {
					// An invalid entry clears the flag but leaves the previous goal values in the
					// match.
					cm.matchSimulate = false;
				}
			} else {
				cm.matchSimulate = false;
			}

			if (cm.matchSimulate != crtSimulate) {
				crtChange = true;
			}
			if (g1 != cm.goalsA) {
				crtChange = true;
			}
			if (g2 != cm.goalsB) {
				crtChange = true;
			}

		}

		return crtChange;
	}

	/// <summary>
	/// Called after the user edits a score; it reads only the screen that is active and recomputes
	/// results when something changed.
	/// </summary>
	public void OnSimEdit ()
	{
		bool needCompute = false;

		if (scrMatchs.activeSelf) {
			// Group matches are contiguous, six per group, so group 3 maps to ids 18 to 23.
			needCompute = takeSimData (matchItem, groupId * 6, 6);
		} else {
			if (scr8th.activeSelf) {
				needCompute = takeSimData (match8thItem, 48, 8);
			}
			if (scr4th.activeSelf) {
				needCompute = takeSimData (match4thItem, 56, 4);
			}
			if (scrSemi.activeSelf) {
				needCompute = takeSimData (matchSemiItem, 60, 2);
			}
			if (scrFinal.activeSelf) {
				needCompute = takeSimData (matchFinalItem, 62, 2);
			}
		}
		Debug.Log ("Has Change " + needCompute);

		if (needCompute == true) {
			cupData.ComputeResults ();

			if (cupYear == 2018) {
				// Only the 2018 edition is saved; 2014 edits last just until its data is rebuilt.
				cupData.Save ();
			}
		}
	}

	/// <summary>
	/// Redraws whichever screen is active, used after the data changes outside the normal
	/// navigation.
	/// </summary>
	void updateScreenDataFields() {
		if (scrMatchs.activeSelf || scrPoints.activeSelf) {
			if (scrMatchs.activeSelf) {
				updateMatchData ();
			} else {
				updatePointsData ();
			}
		} else if (scr8th.activeSelf) {
			updateScreenData (match8thItem, 48, 8);
		} else if (scr4th.activeSelf) {
			updateScreenData (match4thItem, 56, 4);
		} else if (scrSemi.activeSelf) {
			updateScreenData (matchSemiItem, 60, 2);
		} else if (scrFinal.activeSelf) {
			updateScreenData (matchFinalItem, 62, 2);
		}
	}

	/// <summary>
	/// Does nothing for 2014; for 2018 it clears the simulations, saves, and redraws the visible
	/// screen.
	/// </summary>
	public void OnSimClear() {
		if ( cupYear == 2018 ) {
			cupData.ClearSim ();
			cupData.Save ();

			updateScreenDataFields ();
		}
	}

	/// <summary>
	/// Imports results as one line per match: exactly seven characters after trimming, made of a
	/// two-digit id, two-digit goals for each team and a one-digit matchDone, e.g. "4802011" sets
	/// match 48 to 2-1 with matchDone 1.
	/// </summary>
	public void parseText( string txt ) {
		string[] lines = txt.Split('\n');
		if (lines == null) {
			Debug.Log ("Errou");
			return;
		}

		int lineCount = lines.Length;


		Debug.Log ("Linhas " + lineCount);

		for (int i = 0; i < lineCount; i++) {
			string crtLn = lines [i].Trim ();

			if (crtLn.Length == 0) {
				continue;
			}

			// Lines starting with '#' are skipped, as are blank lines and lines of any length
			// other than seven.
			if (crtLn.Substring(0, 1) == "#") {
				Debug.Log("Ignore comment: " + crtLn);
			}
			else if (crtLn.Length != 7) {
				Debug.Log ("Linha com erro aqui na forma: " + crtLn);
			} else {
				int mtId;
				int gA;
				int gB;
				int tpDone;

				Debug.Log ("Linha boa pra cachorro: " + crtLn);
				// Int32.Parse throws on a non-numeric field, which ends the import before results
				// are recomputed or saved.
				mtId = Int32.Parse (crtLn.Substring (0, 2));
				gA = Int32.Parse (crtLn.Substring (2, 2));
				gB = Int32.Parse (crtLn.Substring (4, 2));
				tpDone = Int32.Parse (crtLn.Substring (6, 1));

				Debug.Log (mtId + " " + gA + " " + gB + " " + tpDone);

				// Ids outside the match list are only logged, and the remaining lines are still
				// processed.
				if (mtId < 0 || mtId >= cupData.matchList.Length) {
					Debug.Log ("Errou: id out of range: " + mtId);
				} else {
					cupData.matchList [mtId].goalsA = gA;
					cupData.matchList [mtId].goalsB = gB;
					cupData.matchList [mtId].matchDone = tpDone;
				}
			}

		}

		// Recompute and save run once after all lines and regardless of edition, then the visible
		// screen is redrawn.
		cupData.ComputeResults ();
		cupData.Save ();

		updateScreenDataFields ();
	}
}
