/*
 * Models a 64-match cup in which the first 48 matches form eight groups of six and the rest are
 * knockout matches that name where their winner and loser go. Matches are appended in order
 * through addMatch. ComputeResults rebuilds each group table, fills knockout slots from finished
 * groups, then walks the knockout matches forwarding winners. Simulated scores share the same
 * records, ClearSim wipes them for unplayed games, and the whole object round-trips through
 * JsonUtility.
 */
using UnityEngine;
using System;
using System.IO;


[System.Serializable]
public class CupMatch {
	public int teamA;
	public int teamB;
	public int goalsA;
	public int goalsB;
	public int penaltiesA;
	public int penaltiesB;

	public int matchDone;
	public bool matchSimulate;

	public bool goToSide;

	public int goToMatchId;

	public int goToMatchIdLoser;
	public bool goToSideLoser;

	public CupMatch() {
		teamA = -1;
		teamB = -1;
	}
}

[System.Serializable]
public class CupGroup {
	/// <summary>
	/// Match indices that receive the group winner as teamA and the runner-up as teamB.
	/// </summary>
	public int goToFirst;
	public int goToSecond;

	public int[] matchList = new int[6];

	public CupGroup() {
	}
}

public class PointEntry {
	public int teamId;
	public int points;
	public int goalsUp;
	public int goalsDown;
	public int wins;
	public int losses;
	public int draws;

	public PointEntry() {

	}
}

public class CupGroupPoints {
	/// <summary>
	/// Built fresh by ComputeGroup; a teamId of -1 marks an unused row.
	/// </summary>
	public PointEntry[] team = new PointEntry[4];

	public CupGroupPoints() {
		for (int i = 0; i < 4; i++) {
			team [i] = new PointEntry ();

			team [i].teamId = -1;
			team [i].points = 0;
			team [i].goalsUp = 0;
			team [i].goalsDown = 0;
			team [i].wins = 0;
			team [i].draws = 0;
			team [i].losses = 0;
		}
	}

	/// <summary>
	/// Uses the team's row, or else the first empty one, so up to four teams can arrive in any
	/// order; a fifth is logged and dropped. Example: a 2-1 win calls addResult(id, 1, 2, 1),
	/// giving 3 points, one win, 2 for and 1 against.
	/// </summary>
	public void addResult (int teamId, int winLose, int goalsUp, int goalsDown) {
		int idx;
		for (idx = 0; idx < 4; idx++) {
			if (team [idx].teamId == teamId) {
				break;
			}
		}
		if (idx >= 4) {
			for (idx = 0; idx < 4; idx++) {
				if (team [idx].teamId == -1) {
					break;
				}
			}
		}
		if (idx >= 4) {
			Debug.Log ("Não devia estar cheio aqui. Devia achar lugar para time " + teamId);
			return;
		}

		team [idx].teamId = teamId;
		if (winLose > 0) {
			team [idx].points += 3;
			team [idx].wins++;
		} else if (winLose == 0) {
			team [idx].points++;
			team [idx].draws++;
		} else {
			team [idx].losses++;
		}
		team [idx].goalsUp += goalsUp;
		team [idx].goalsDown += goalsDown;
	}

	/// <summary>
	/// Reserves a row without a result, so teams in unplayed matches still show with zero points.
	/// </summary>
	public void addTeam (int teamId) {
		int idx;
		for (idx = 0; idx < 4; idx++) {
			if (team [idx].teamId == teamId) {
				break;
			}
		}
		if (idx >= 4) {
			for (idx = 0; idx < 4; idx++) {
				if (team [idx].teamId == -1) {
					break;
				}
			}
		}
		if (idx >= 4) {
			Debug.Log ("Não devia estar cheio aqui. Devia achar lugar para time " + teamId);
			return;
		}

		team [idx].teamId = teamId;
	}

	/// <summary>
	/// Positive means a ranks above b. Empty rows rank last; then points, goal difference and goals
	/// scored decide in turn. Example: 4 points at 5-2 beats 4 points at 3-1, since +3 beats +2.
	/// </summary>
	private int CompareTeam (PointEntry a, PointEntry b) {
		int aDif;
		int bDif;

		if (b.teamId < 0) {
			return 1;
		} else if (a.teamId < 0) {
			return -1;
		}

		if (a.points > b.points) {
			return 1;
		} else if (a.points < b.points) {
			return -1;
		}

		aDif = a.goalsUp - a.goalsDown;
		bDif = b.goalsUp - b.goalsDown;

		if (aDif > bDif) {
			return 1;
		} else if (aDif < bDif) {
			return -1;
		} else {
			if (a.goalsUp > b.goalsUp) {
				return 1;
			} else if (b.goalsUp > a.goalsUp) {
				return -1;
			} else {
				return 0;
			}
		}
	}

	/// <summary>
	/// Swapping whenever the earlier row ranks lower leaves the top team at index 0 and empty rows
	/// at the end.
	/// </summary>
	public void sort () {
		PointEntry tmp;
		for (int i = 0; i < team.Length; i++) {
			for (int j = i+1; j < team.Length; j++) {
				if (CompareTeam(team[i], team[j]) < 0) {
					tmp = team [i];
					team [i] = team [j];
					team [j] = tmp;
				}
			}
		}
	}
}

[System.Serializable]
public class CupData {
	[SerializeField]
	private int matchCount;
	public CupGroup[] groupList = new CupGroup[8];
	public CupMatch[] matchList = new CupMatch[64];

	public CupData() {
	}

	public int getMatchCount () {
		return matchCount;
	}

	/// <summary>
	/// Returns the new index, or -1 once 64 exist. Indices below 48 are filed in group index/6,
	/// slot index%6; match 13 lands in group 2, slot 1.
	/// </summary>
	public int addMatch (int teamA, int teamB, int goalsA, int goalsB, int penalA, int penalB, int matchDone,
		int goToMatchId, bool goToSideA) {

		if (matchCount >= matchList.Length) {
			Debug.Log ("Too many match");
			return -1;	
		}

		matchList [matchCount] = new CupMatch ();

		matchList [matchCount].teamA = teamA;
		matchList [matchCount].teamB = teamB;
		matchList [matchCount].goalsA = goalsA;
		matchList [matchCount].goalsB = goalsB;
		matchList [matchCount].penaltiesA = penalA;
		matchList [matchCount].penaltiesB = penalB;
		matchList [matchCount].matchDone = matchDone;

		matchList [matchCount].goToMatchId = goToMatchId;
		matchList [matchCount].goToSide = goToSideA;

		matchList [matchCount].matchSimulate = false;

		if (matchCount < 48) {
			int groupId = matchCount / 6;
			if (groupList [groupId] == null) {
				groupList [groupId] = new CupGroup ();
			}

			groupList [groupId].matchList [matchCount % 6] = matchCount;
		}

		matchCount++;

		return matchCount - 1;
	}

	/// <summary>
	/// Applies to the most recently added match, so it belongs right after its addMatch call.
	/// </summary>
	public void updAddedMatch (int goToMatchIdLoser, bool goToSideALoser) {
		matchList [matchCount - 1].goToMatchIdLoser = goToMatchIdLoser;
		matchList [matchCount - 1].goToSideLoser = goToSideALoser;
	}

	/// <summary>
	/// Reads matches gid*6 to gid*6+5. groupIsDone is set when any of them is missing or neither
	/// played nor simulated; only if it stays false and makeChanges is true are the top two written
	/// into the knockout slots.
	/// </summary>
	public CupGroupPoints ComputeGroup (int gid, bool makeChanges) {
		bool groupIsDone = false;
		int matchId;
		CupGroupPoints c = new CupGroupPoints ();

		if (groupList [gid] == null) {
			return c;
		}

		for (int i = 0; i < 6; i++) {
			matchId = (gid * 6) + i;

			if (matchList [matchId] == null) {
				groupIsDone = true;
			} else if (matchList [matchId].matchDone >= 0 || matchList[matchId].matchSimulate) {
				if (matchList [matchId].goalsA > matchList [matchId].goalsB) {
					c.addResult (matchList [matchId].teamA, 1, matchList [matchId].goalsA, matchList [matchId].goalsB);
					c.addResult (matchList [matchId].teamB, -1, matchList [matchId].goalsB, matchList [matchId].goalsA);
				} else if (matchList [matchId].goalsA < matchList [matchId].goalsB) {
					c.addResult (matchList [matchId].teamA, -1, matchList [matchId].goalsA, matchList [matchId].goalsB);
					c.addResult (matchList [matchId].teamB, 1, matchList [matchId].goalsB, matchList [matchId].goalsA);
				} else {
					c.addResult (matchList [matchId].teamA, 0, matchList [matchId].goalsA, matchList [matchId].goalsB);
					c.addResult (matchList [matchId].teamB, 0, matchList [matchId].goalsB, matchList [matchId].goalsA);
				}
			} else {
				c.addTeam (matchList [matchId].teamA);
				c.addTeam (matchList [matchId].teamB);
				groupIsDone = true;
			}
		}

		c.sort ();

		if (!groupIsDone && makeChanges) {
			matchList [groupList [gid].goToFirst].teamA = c.team [0].teamId;
			matchList [groupList [gid].goToSecond].teamB = c.team [1].teamId;
		}
		
		return c;
	}

	/// <summary>
	/// A goToMatchId of 0, or 0xFFFE and above, forwards nobody; the loser is forwarded only inside
	/// that branch and only when goToMatchIdLoser is nonzero.
	/// </summary>
	private void setWinner (int mid, int teamId, int loserId) {

		if (matchList [mid].goToMatchId != 0 && matchList [mid].goToMatchId < 0xFFFE) {
			if (matchList [mid].goToSide) {
				matchList [matchList [mid].goToMatchId].teamA = teamId;	
			} else {
				matchList [matchList [mid].goToMatchId].teamB = teamId;
			}

			if (matchList [mid].goToMatchIdLoser != 0) {
				if (matchList [mid].goToSideLoser) {
					matchList [matchList [mid].goToMatchIdLoser].teamA = loserId;
				} else {
					matchList [matchList [mid].goToMatchIdLoser].teamB = loserId;
				}
			}
		}

	}

	/// <summary>
	/// Returns true when a winner was forwarded. A simulated match is decided by goals, then
	/// penalties, with B taking an all-level result. An unplayed, unsimulated match with both teams
	/// known has its scores reset to zero.
	/// </summary>
	private bool ComputeMatch (int mid) {
	
		if (matchList [mid] == null) {
			return false;
		}

		if (matchList [mid].teamA < 0 || matchList [mid].teamB < 0) {
			return false;
		} else if (matchList [mid].matchDone == 1) {
			setWinner (mid, matchList [mid].teamA, matchList [mid].teamB);
		} else if (matchList [mid].matchDone == 2) {
			setWinner (mid, matchList [mid].teamB, matchList [mid].teamA);
		} else if (matchList [mid].matchSimulate) {
			if (matchList [mid].goalsA > matchList [mid].goalsB) {
				setWinner (mid, matchList [mid].teamA, matchList [mid].teamB);
			} else if (matchList [mid].goalsA < matchList [mid].goalsB) {
				setWinner (mid, matchList [mid].teamB, matchList [mid].teamA);
			} else if (matchList [mid].penaltiesA > matchList [mid].penaltiesB) {
				setWinner (mid, matchList [mid].teamA, matchList [mid].teamB);
			} else {
				setWinner (mid, matchList [mid].teamB, matchList [mid].teamA);
			}
		} else {
			matchList [mid].goalsA = 0;
			matchList [mid].goalsB = 0;
			matchList [mid].penaltiesA = 0;
			matchList [mid].penaltiesB = 0;

			return false;
		}

		return true;
	}

	/// <summary>
	/// Groups go first so the slots they feed are set before matches 48 onward run; ascending order
	/// means a winner written into a higher-numbered match is seen later in the same pass. Always
	/// returns 0.
	/// </summary>
	public int ComputeResults () {

		for (int i = 0; i < groupList.Length; i++) {
			ComputeGroup (i, true);
		}

		for (int i = 48; i < matchList.Length; i++) {
			ComputeMatch (i);
		}

		return 0;
	}

	/// <summary>
	/// Played matches keep their data; unplayed knockout matches also lose their teams, which
	/// ComputeResults then refills from groups and earlier rounds.
	/// </summary>
	public void ClearSim () {
		for (int i = 0; i < matchList.Length; i++) {
			if (matchList[i].matchDone >= 0) {
				continue;
			}
			if (i >= 48) {
				matchList [i].teamA = -1;
				matchList [i].teamB = -1;
			}
			matchList [i].matchSimulate = false;
			matchList [i].goalsA = 0;
			matchList [i].goalsB = 0;
			matchList [i].penaltiesA = 0;
			matchList [i].penaltiesB = 0;
		}
		ComputeResults ();
	}
	
	public void Save () {
		// The private matchCount is kept in the JSON through its SerializeField attribute.
		File.WriteAllText (Application.persistentDataPath + "/wc2018.dat", JsonUtility.ToJson (this));
	}

	/// <summary>
	/// Returns null when the file is absent or fails to parse.
	/// </summary>
	public static CupData Load () {
		CupData cupd = null;
		if (File.Exists (Application.persistentDataPath + "/wc2018.dat")) {
			try {
				cupd = JsonUtility.FromJson<CupData> (File.ReadAllText (Application.persistentDataPath + "/wc2018.dat"));
			} catch (System.Exception) {
				cupd = null;
				Debug.Log("Fala ao deserealizar el file");
			}
		}

		return cupd;
	}
}
