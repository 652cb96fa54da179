/*
 * Each test starts the app and takes the 2018 CupData from the private cupData field of
 * Scene.cup2018, writes matchList entries directly, then calls ComputeGroup, ComputeResults or
 * ClearSim and reads the slots they fill. Going by the asserts, ids 0 to 47 are group matches, 48
 * to 55 the round of 16, 56 onward the quarter-finals, 60 and 61 the semi-finals, 62 the final and
 * 63 the third-place match. matchDone 1 means team A won, 2 team B and 0 a draw.
 */
using Xunit;

// The World Cup rules of CupData, on the 2018 cup as FootMundial builds it.
public class CupDataTests {
	static CupData cup () {
		App.start ();
		return App.field<CupData> (Scene.cup2018, "cupData");
	}

	/// <summary>
	/// Derives matchDone from the goals: 3 to 0 gives 1, 0 to 1 gives 2 and 1 to 1 gives 0.
	/// </summary>
	static void result (CupData c, int id, int goalsA, int goalsB) {
		c.matchList [id].goalsA = goalsA;
		c.matchList [id].goalsB = goalsB;
		c.matchList [id].matchDone = goalsA > goalsB ? 1 : goalsA < goalsB ? 2 : 0;
	}

	// Group A: Uruguay wins all; Egypt, Russia and Saudi Arabia have 3 points each, Egypt and
	// Russia a goal difference of 0 against Saudi Arabia's -3, and Egypt scored 5 to Russia's 4.
	static void groupA (CupData c, int matches) {
		// Pairs for matches 0 to 5 in order; with fewer than six, the remaining matches are left
		// untouched.
		int[,] goals = { { 3, 0 }, { 0, 1 }, { 1, 3 }, { 1, 0 }, { 1, 0 }, { 3, 2 } };
		for (int i = 0; i < matches; i++) {
			result (c, i, goals [i, 0], goals [i, 1]);
		}
	}

	[Fact]
	public void groupOrderIsPointsThenGoalDifferenceThenGoalsScored () {
		CupData c = cup ();
		groupA (c, 6);
		CupGroupPoints p = c.ComputeGroup (0, false);
		Assert.Equal (new[] { Country.URUGUAY, Country.EGYPT, Country.RUSSIA, Country.SAUDI_ARABIA },
			new[] { p.team [0].teamId, p.team [1].teamId, p.team [2].teamId, p.team [3].teamId });
		Assert.Equal (9, p.team [0].points);
		Assert.Equal (3, p.team [3].points);
	}

	[Fact]
	public void groupFillsTheRoundOf16OnlyWhenAllSixMatchesAreIn () {
		CupData c = cup ();
		groupA (c, 5);
		c.ComputeResults ();
		// With five of the six group A matches in, the round-of-16 slot stays empty.
		Assert.Equal (Country.NONE, c.matchList [48].teamA);

		groupA (c, 6);
		c.ComputeResults ();
		// Group winner Uruguay goes to match 48 as team A, and runner-up Egypt to match 52 as team
		// B.
		Assert.Equal (Country.URUGUAY, c.matchList [48].teamA);
		Assert.Equal (Country.EGYPT, c.matchList [52].teamB);
	}

	[Fact]
	public void knockoutWinnersMoveOnByResultOrBySimulationWithPenalties () {
		CupData c = cup ();
		int[] teams = { 1, 2, 3, 4, 5, 6 };
		for (int i = 0; i < 3; i++) {
			c.matchList [48 + i].teamA = teams [i * 2];
			c.matchList [48 + i].teamB = teams [i * 2 + 1];
		}
		// Match 48 (1 against 2) is won by B, so 2 goes on; match 49 (3 against 4) is simulated 1
		// to 1, and penalties of 4 to 5 send 4; match 50 (5 against 6) is simulated 2 to 0, so 5
		// goes on.
		c.matchList [48].matchDone = 2;
		c.matchList [49].matchSimulate = true;
		c.matchList [49].goalsA = 1;
		c.matchList [49].goalsB = 1;
		c.matchList [49].penaltiesA = 4;
		c.matchList [49].penaltiesB = 5;
		c.matchList [50].matchSimulate = true;
		c.matchList [50].goalsA = 2;
		c.ComputeResults ();
		// The winners of 48 and 49 meet in 56, and the winner of 50 is team A of 57.
		Assert.Equal (2, c.matchList [56].teamA);
		Assert.Equal (4, c.matchList [56].teamB);
		Assert.Equal (5, c.matchList [57].teamA);
	}

	[Fact]
	public void semiFinalLosersReachTheThirdPlaceMatch () {
		CupData c = cup ();
		c.matchList [60].teamA = 1;
		c.matchList [60].teamB = 2;
		c.matchList [60].matchDone = 1;
		c.matchList [61].teamA = 3;
		c.matchList [61].teamB = 4;
		c.matchList [61].matchDone = 2;
		c.ComputeResults ();
		// Match 60 is won by 1 and 61 by 4, so 1 and 4 reach 62 while the losers 2 and 3 reach 63.
		Assert.Equal (new[] { 1, 4 }, new[] { c.matchList [62].teamA, c.matchList [62].teamB });
		Assert.Equal (new[] { 2, 3 }, new[] { c.matchList [63].teamA, c.matchList [63].teamB });
	}

	[Fact]
	public void clearSimKeepsFinishedMatchesAndEmptiesTheRest () {
		CupData c = cup ();
		result (c, 0, 5, 0);
		c.matchList [1].matchSimulate = true;
		c.matchList [1].goalsA = 2;
		c.matchList [48].teamA = 1;
		c.matchList [48].teamB = 2;
		c.matchList [48].matchSimulate = true;
		c.matchList [48].goalsA = 3;
		c.ClearSim ();
		// Match 0 has a real result, so it is kept; simulated match 1 loses its goals, and
		// knockout match 48 loses its teams and goals.
		Assert.Equal (5, c.matchList [0].goalsA);
		Assert.Equal (1, c.matchList [0].matchDone);
		Assert.False (c.matchList [1].matchSimulate);
		Assert.Equal (0, c.matchList [1].goalsA);
		Assert.Equal (Country.NONE, c.matchList [48].teamA);
		Assert.Equal (0, c.matchList [48].goalsA);
	}
}
