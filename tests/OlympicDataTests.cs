/*
 * Load and save tests work on wsport.dat in a new folder from App.newDataFolder. The medal tests
 * fill results in memory with initializeData, updateOlyResult and mountMedalTable. Sorting goes
 * through SortComparer and EventDateComparer. Name lookups go through OlympicNames. The Translate
 * test sets LC_ALL and checks which half of a "|" text is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// OlympicData's catalogue, save file, orders and medal table, OlympicNames and Translate.
public class OlympicDataTests {
	/// <summary>
	/// A finished result on day 10 for the given event; -1 stands for a missing country.
	/// </summary>
	static OlympicResult realized (int id, int first, int second, int third) {
		OlympicResult r = new OlympicResult ();
		r.eventId = id;
		r.day = 10;
		r.realized = true;
		r.firstWinnerCountry = first;
		r.secondWinnerCountry = second;
		r.thirdWinnerCountry = third;
		return r;
	}

	static CountryMedals medals (OlympicData d, int country) {
		return d.countryMedals.First (m => m.countryId == country);
	}

	[Fact]
	public void firstLoadBuildsTheCatalogueAndSavesItTheNextReadsItBack () {
		string dir = App.newDataFolder ();
		OlympicData d = OlympicData.loadData ();
		Assert.True (File.Exists (Path.Combine (dir, "wsport.dat")));
		// The catalogue must use every SportType and ResultType value, cover days 3 to 21 (19 days
		// from 3) and start with no result realized.
		Assert.Equal (Enum.GetValues<SportType> ().Length, d.olympicEvents.Values.Select (e => e.sportType).Distinct ().Count ());
		Assert.Equal (Enum.GetValues<ResultType> ().Length, d.olympicEvents.Values.Select (e => e.resultType).Distinct ().Count ());
		Assert.Equal (Enumerable.Range (3, 19), d.olympicEvents.Values.Select (e => e.result.day).Distinct ().OrderBy (x => x));
		Assert.All (d.olympicEvents.Values, e => Assert.False (e.result.realized));

		d.dataVersion = 42;
		d.saveData ();
		// dataVersion is unsigned, so the expected value is 42u.
		Assert.Equal (42u, OlympicData.loadData ().dataVersion);
	}

	[Fact]
	public void aSaveFileWithAnotherTypeAtACheckedIdWithoutOneOrUnreadableIsRebuilt () {
		string dir = App.newDataFolder ();
		OlympicData d = OlympicData.loadData ();
		// Changing the type stored at id 1308 makes the next load rebuild the catalogue: the type
		// goes back to GOLD_SILVER and dataVersion to 0.
		d.olympicEvents [1308].resultType = ResultType.BRONZE;
		d.dataVersion = 42;
		d.saveData ();
		OlympicData again = OlympicData.loadData ();
		Assert.Equal (ResultType.GOLD_SILVER, again.olympicEvents [1308].resultType);
		Assert.Equal (0u, again.dataVersion);

		// A file that cannot be read as a save is rebuilt too.
		File.WriteAllText (Path.Combine (dir, "wsport.dat"), "not a save file");
		Assert.Equal (ResultType.GOLD_SILVER, OlympicData.loadData ().olympicEvents [1308].resultType);

		d.olympicEvents [1308].resultType = ResultType.GOLD_SILVER;
		// A save without event 1103 is rebuilt, bringing 1103 back as BRONZE.
		d.olympicEvents.Remove (1103);
		d.saveData ();
		Assert.Equal (ResultType.BRONZE, OlympicData.loadData ().olympicEvents [1103].resultType);
	}

	[Fact]
	public void medalTableCountsEachResultTypeOnceDroppingOnlyAMissingCountry () {
		OlympicData d = new OlympicData ();
		d.initializeData ();
		// Going by the tallies, THREE_MEDALS gives gold and silver and skips the missing third;
		// GOLD_SILVER gives only gold and silver; BRONZE gives bronze to the first country;
		// LOSER_BRONZE gives bronze to the second country; NO_MEDAL gives nothing.
		d.updateOlyResult (realized (585, 145, 50, -1));   // THREE_MEDALS, no third country
		d.updateOlyResult (realized (1307, 71, 26, 10));   // GOLD_SILVER
		d.updateOlyResult (realized (1103, 96, 10, 11));   // BRONZE
		d.updateOlyResult (realized (121, 26, 124, 10));   // LOSER_BRONZE
		d.updateOlyResult (realized (281, 10, 11, 12));    // NO_MEDAL
		OlympicResult pending = realized (1331, 10, 11, 12);
		pending.realized = false;
		d.updateOlyResult (pending);
		// Built twice, yet each medal counts once.
		d.mountMedalTable ();
		d.mountMedalTable ();

		// Country 26 has only the silver from 1307 (nothing from LOSER_BRONZE), and 10 and 11 get
		// nothing, even from the unrealized result.
		Func<int, int[]> tally = c => new[] { medals (d, c).gold, medals (d, c).silver, medals (d, c).bronze };
		Assert.Equal (new[] { 1, 0, 0 }, tally (145));
		Assert.Equal (new[] { 0, 1, 0 }, tally (50));
		Assert.Equal (new[] { 1, 0, 0 }, tally (71));
		Assert.Equal (new[] { 0, 1, 0 }, tally (26));
		Assert.Equal (new[] { 0, 0, 1 }, tally (96));
		Assert.Equal (new[] { 0, 0, 1 }, tally (124));
		Assert.Equal (new[] { 0, 0, 0 }, tally (10));
		Assert.Equal (new[] { 0, 0, 0 }, tally (11));
		// One entry for each country in OlympicNames.country, medals or not.
		Assert.Equal (OlympicNames.country.Length, d.countryMedals.Count);
	}

	[Fact]
	public void medalOrderIsGoldThenSilverThenBronzeThenCountryId () {
		Func<int, int, int, int, CountryMedals> cm = (id, g, s, b) => new CountryMedals { countryId = id, gold = g, silver = s, bronze = b };
		List<CountryMedals> list = new List<CountryMedals> {
			cm (1, 0, 0, 5), cm (2, 1, 0, 0), cm (3, 0, 2, 0), cm (4, 0, 2, 1), cm (5, 1, 0, 0), cm (6, 0, 0, 0)
		};
		list.Sort (new SortComparer ());
		// 2 and 5 have one gold each and tie, so the lower id comes first; 4 has two silvers and
		// one bronze, which puts it ahead of 3 with two silvers; 1 with five bronzes comes next,
		// and 6 with none comes last.
		Assert.Equal (new[] { 2, 5, 4, 3, 1, 6 }, list.Select (m => m.countryId));
	}

	[Fact]
	public void eventOrderIsDayThenHourThenHigherIdWithUnscheduledLast () {
		Func<int, int, int, OlympicEvent> ev = (id, day, hour) => new OlympicEvent {
			eventId = id, result = day < 0 ? null : new OlympicResult { day = day, hour = hour }
		};
		List<OlympicEvent> list = new List<OlympicEvent> {
			ev (1, -1, 0), ev (2, 9, 600), ev (3, 8, 900), ev (4, 8, 600), ev (5, 8, 600), ev (6, -1, 0)
		};
		list.Sort (new EventDateComparer ());
		// On day 8, events 5 and 4 at 600 come before 3 at 900, with the higher id first on a tie;
		// day 9 follows, then the events with no result, 6 before 1.
		Assert.Equal (new[] { 5, 4, 3, 2, 6, 1 }, list.Select (e => e.eventId));
	}

	[Fact]
	public void namesAreCheckedAgainstTheirTables () {
		Assert.Equal ("Brasil", OlympicNames.getCountry (26));
		Assert.Equal ("Zimbábue", OlympicNames.getCountry (206));
		// Ids outside the table (-1 and 207) give SEM NOME; 206 is the last valid country.
		Assert.Equal ("SEM NOME", OlympicNames.getCountry (-1));
		Assert.Equal ("SEM NOME", OlympicNames.getCountry (207));
		Assert.Equal ("Tênis de Mesa", OlympicNames.getSportName (27, true));
		// false gives the form of the sport name with a line break.
		Assert.Equal ("Tênis de\nMesa", OlympicNames.getSportName (27, false));
		Assert.Equal ("SEM NOME", OlympicNames.getSportName (34, true));
		Assert.StartsWith ("Saques", OlympicNames.getSportDescription (33));
		Assert.Equal ("SEM DESCRIÇÃO", OlympicNames.getSportDescription (34));
		Assert.Equal ("Ar. de Vôlei de Praia", OlympicNames.getArenaName (40));
		Assert.Equal ("SEM NOME", OlympicNames.getArenaName (41));
	}

	[Fact]
	public void translateKeepsTheHalfOfTheSystemsLanguage () {
		string before = Environment.GetEnvironmentVariable ("LC_ALL");
		try {
			// Reset leaves the scene unloaded, so no Awake runs and Refresh is called directly.
			PlayerLoop.Reset ();
			GameObject go = new GameObject ("Label");
			Text t = go.AddComponent<Text> ();
			Translate tr = go.AddComponent<Translate> ();
			Environment.SetEnvironmentVariable ("LC_ALL", "pt_BR.UTF-8");
			t.text = "Medals|Medalhas";
			tr.Refresh ();
			Assert.Equal ("Medalhas", t.text);
			Environment.SetEnvironmentVariable ("LC_ALL", "en_US.UTF-8");
			t.text = "Medals|Medalhas";
			tr.Refresh ();
			Assert.Equal ("Medals", t.text);
			// Once the text holds no "|", Refresh leaves it as it is.
			tr.Refresh ();
			Assert.Equal ("Medals", t.text);
		} finally {
			// LC_ALL is process-wide, so it is restored for the other tests.
			Environment.SetEnvironmentVariable ("LC_ALL", before);
		}
	}
}
