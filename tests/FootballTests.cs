/*
 * The tests drive the World Cup screens with App.press commands such as cup2014, prev, next,
 * table, playoff and "score n a b", then look for match lines shaped "n. TeamA  [goals]  [goals]
 * TeamB", where an empty [] is a match with no result. App.load reloads the scene over the same
 * data folder to show what was saved. poll serves a result.txt through ResultsServer, waits for
 * wc2018.dat to appear or for "Errou" in the log, and reads the cup back with CupData.Load.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The World Cup screens on the player's scene, and the 2018 cup's results from the server.
public class FootballTests {
	[Fact]
	public void cup2014ShowsGroupsTableAndKnockoutRounds () {
		App.start ();
		string s = App.press ("cup2014");
		Assert.Contains ("GROUP A", s);
		Assert.Contains ("1. Brazil  [3]  [1]  Croatia  12/Jun 17:00  Arena Corinthians  São Paulo", s);
		// prev from group A wraps to group H, and next twice from H wraps round to group B.
		Assert.Contains ("GROUP H", App.press ("prev"));
		Assert.Contains ("2. Chile  [3]  [1]  Australia", App.press ("next", "next"));
		s = App.press ("table");
		// The rows fit the columns played, won, drawn, lost, goal difference and points.
		Assert.Contains ("Netherlands  3  3  0  0  7  9\nChile  3  2  0  1  2  6\nSpain  3  1  0  2  -3  3", s.Replace ("\r", ""));
		Assert.Contains ("1. Brazil  [1]  [1]  Chile", App.press ("playoff"));
		Assert.Contains ("1. Brazil  [2]  [1]  Colombia", App.press ("next"));
		Assert.Contains ("1. Brazil  [1]  [7]  Germany", App.press ("next"));
		s = App.press ("next");
		Assert.Contains ("1. Germany  [1]  [0]  Argentina", s);
		Assert.Contains ("2. Brazil  [0]  [3]  Netherlands", s);
		Assert.Contains ("SEMI-FINAL", App.press ("prev"));
		// A score typed for a match already played is refused, and the 1 to 7 result stays on
		// screen.
		Assert.Contains ("Match 1 is over", App.press ("score 1 0 5"));
		Assert.Contains ("1. Brazil  [1]  [7]  Germany", Player.screen ());
	}

	[Fact]
	public void typedScoresFillTheStandingsAndRoundOf16AndAreSaved () {
		App.start ();
		// A score that is not a number changes nothing in the standings.
		App.press ("cup2018", "score 1 x 1");
		Assert.Contains ("Russia  0  0  0  0  0  0", App.press ("table"));
		// The second table press goes back to the match list, where the six group A scores are
		// typed.
		App.press ("table", "score 1 3 0", "score 2 0 1", "score 3 1 3", "score 4 1 0", "score 5 1 0", "score 6 3 2");
		string s = App.press ("table").Replace ("\r", "");
		Assert.Contains ("Uruguay  3  3  0  0  3  9\nEgypt  3  1  0  2  0  3\nRussia  3  1  0  2  0  3\nSaudi Arabia  3  1  0  2  -3  3", s);
		s = App.press ("playoff");
		// Uruguay and Egypt land in the same round-of-16 slots as in the CupData tests, with no
		// goals yet.
		Assert.Contains ("1. Uruguay  []  []  30/Jun", s);
		Assert.Contains ("5. []  []  Egypt  01/Jul", s);

		// After a reload over the same folder, the typed score is still there.
		App.load ();
		Assert.Contains ("1. Russia  [3]  [0]  Saudi Arabia", App.press ("cup2018"));
	}

	[Fact]
	public void clearEmptiesTheSimulationAndSavesIt () {
		App.start ();
		// Moving to the next group and back redraws the screen with the simulated score.
		Assert.Contains ("1. Russia  [2]  [0]  Saudi Arabia", App.press ("cup2018", "score 1 2 0", "next", "prev"));
		Assert.Contains ("1. Russia  []  []  Saudi Arabia", App.press ("clear"));
		App.load ();
		Assert.Contains ("1. Russia  []  []  Saudi Arabia", App.press ("cup2018"));
	}

	static CupData poll (string resultTxt, bool serverUp) {
		// With serverUp false no server is started, so the request fails.
		ResultsServer server = serverUp ? ResultsServer.start (App.serverFolder ("", resultTxt)) : null;
		try {
			App.start ();
			string file = Path.Combine (Application.persistentDataPath, "wc2018.dat");
			// The result of runUntil is not checked; CupData.Load then gives whatever reached the
			// disk, which is null when nothing was saved.
			App.runUntil (() => File.Exists (file) || App.log.ToString ().Contains ("Errou"));
			return CupData.Load ();
		} finally {
			server?.stop ();
		}
	}

	[Fact]
	public void aPollFillsResultsMovesWinnersOnAndSaves () {
		// Read by the asserts, "0005001" sets match 0 to 5 to 0 with matchDone 1; twelve lines
		// cover matches 0 to 11, and the last one, 4802011, covers match 48.
		CupData c = poll ("0005001\n0100012\n0203011\n0301001\n0403001\n0502011\n"
			+ "0600012\n0703030\n0801001\n0900012\n1002020\n1101010\n4802011\n", true);
		Assert.Equal (new[] { 5, 0, 1 }, new[] { c.matchList [0].goalsA, c.matchList [0].goalsB, c.matchList [0].matchDone });
		Assert.Equal (Country.PORTUGAL, c.matchList [48].teamB);
		Assert.Equal (Country.URUGUAY, c.matchList [56].teamA);
		string s = App.press ("cup2018");
		Assert.Contains ("1. Russia  [5]  [0]  Saudi Arabia", s);
		// Results from the server count as played, so a typed score is refused.
		Assert.Contains ("Match 1 is over", App.press ("score 1 1 1"));
	}

	[Fact]
	public void aPollSkipsCommentsWrongLinesAndIdsOutOfRange () {
		// A line starting with #, a line of the wrong length and id 99 are all skipped; only the
		// last line sets a match.
		CupData c = poll ("#010501\n12345\n9901001\n0005001\n", true);
		Assert.Equal (5, c.matchList [0].goalsA);
		Assert.Equal (1, c.matchList [0].matchDone);
		Assert.All (c.matchList.Skip (1), m => Assert.Equal (-1, m.matchDone));
	}

	[Fact]
	public void aFailedPollLeavesTheCupAsItWas () {
		// With no server and no saved file, Load gives null and the screen still shows match 1
		// without a score.
		Assert.Null (poll ("", false));
		Assert.Contains ("Errou", App.log.ToString ());
		Assert.Contains ("1. Russia  []  []  Saudi Arabia", App.press ("cup2018"));
	}
}
