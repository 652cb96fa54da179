/*
 * Stand-in for the engine's player on the phone: loads the scene, runs frames at a steady rate and
 * reads typed commands that press the scene's buttons, printing the screen after each one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	/// <summary>
	/// Each frame is handed this fixed step of 1/30 s rather than measured time; with no input, a
	/// frame still runs every (int)(FRAME * 1000) = 33 ms.
	/// </summary>
	const float FRAME = 1f / 30;

	const string HELP = @"back            back button
olympics        Olympics: medal table
medals          medal table
schedule        schedule of the day
sports          sports
football        football menu
cup2014         World Cup 2014
cup2018         World Cup 2018
promo-close     close the promo
promo-open      open the promo's store page
prev, next      previous / next group or round
table           points table / matches
playoff         knockout rounds
events          next events
clear           clear the simulated scores
score N A B     type the scores A and B into match N on screen
close           close a country's medals
dates           open / close the date box
day N           schedule of August N (3 to 21)
now             schedule of today
click N         press item (N) of the list on screen
quit            leave the app";

	public static void Main (string[] args) {
		Scene.build ();
		PlayerLoop.Load ();
		PlayerLoop.Frame (FRAME);
		Console.WriteLine (screen ());
		Console.WriteLine ("Type help for the commands.");

		BlockingCollection<string> input = new BlockingCollection<string> ();
		// Reading the console on a background thread keeps frames running while nothing is typed.
		new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null) {
				input.Add (line);
			}
			input.Add ("quit");
		}) { IsBackground = true }.Start ();

		while (!PlayerLoop.quit) {
			string line;
			if (input.TryTake (out line, (int)(FRAME * 1000))) {
				string answer = run (line);
				// One frame runs after each command and before the screen is printed, so the
				// printout shows the state after that frame.
				PlayerLoop.Frame (FRAME);
				if (answer != null) {
					Console.WriteLine (answer);
				}
				if (!PlayerLoop.quit) {
					Console.WriteLine (screen ());
				}
			} else {
				PlayerLoop.Frame (FRAME);
			}
		}
		Environment.Exit (0);
	}

	static FootMundial cupOnScreen () {
		if (Scene.cup2014.gameObject.activeInHierarchy) {
			return Scene.cup2014;
		}
		return Scene.cup2018.gameObject.activeInHierarchy ? Scene.cup2018 : null;
	}

	// Presses the button that the command names; returns what to say, or null.
	public static string run (string line) {
		string[] w = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return null;
		}
		int n = 0;
		if (w.Length > 1 && !int.TryParse (w [1], out n)) {
			return "A number goes after " + w [0] + ".";
		}
		EventManager em = Scene.manager;
		FootMundial cup = cupOnScreen ();
		switch (w [0]) {
		case "help": return HELP;
		case "back": em.onBackClick (); return null;
		case "olympics": em.onOlympicClick (); return null;
		case "medals": em.onOlympicMedalsClick (); return null;
		case "schedule": em.onOlympicScheduleClick (); return null;
		case "sports": em.onOlympicSportsClick (); return null;
		case "football": em.onFootballClick (); return null;
		case "cup2014": em.onFootMainMundial (); return null;
		case "cup2018": em.onFootMainMundial2018 (); return null;
		case "promo-close": em.closeFearFingerInterstitial (); return null;
		case "promo-open": em.openFearFingerURL (); return null;
		case "close": Scene.olyMedals.onMedalCloseClick (); return null;
		case "dates": Scene.olySchedule.onDateClick (); return null;
		case "now": Scene.olySchedule.onNowClick (); return null;
		case "quit": Application.Quit (); return null;
		case "day":
			if (n < 3 || n > 21) {
				return "Days go from 3 to 21.";
			}
			Scene.olySchedule.onDateSelectClick (n - 3);
			return null;
		case "click":
			return click (n);
		}
		if (cup == null) {
			return "Unknown command here; help lists them.";
		}
		switch (w [0]) {
		case "prev": cup.onClickPrev (); return null;
		case "next": cup.onClickNext (); return null;
		case "table": cup.onClickMatchPoint (); return null;
		case "playoff": cup.onClickPlayoff (); return null;
		case "events": cup.onClickNextEvent (); return null;
		case "clear": cup.OnSimClear (); return null;
		case "score":
			if (w.Length != 4) {
				return "score N A B";
			}
			return score (cup, n, w [2], w [3]);
		}
		return "Unknown command; help lists them.";
	}

	// Types into both fields of the match and ends the edit, unless a field takes no typing.
	static string score (FootMundial cup, int n, string a, string b) {
		Transform item = null;
		foreach (Transform scr in children (cup.gameObject)) {
			if (scr.gameObject.activeSelf && scr.name != "ScrPoints") {
				item = scr.Find ("MatchItem" + n) ?? item;
			}
		}
		if (item == null) {
			return "No match " + n + " on screen.";
		}
		InputField f1 = item.Find ("Image1").gameObject.GetComponent<InputField> ();
		InputField f2 = item.Find ("Image2").gameObject.GetComponent<InputField> ();
		if (f1.readOnly || f2.readOnly || !f1.interactable || !f2.interactable) {
			return "Match " + n + " is over: its score can't be typed.";
		}
		f1.text = a;
		f2.text = b;
		cup.OnSimEdit ();
		return null;
	}

	static string click (int n) {
		List<GameObject> items = new List<GameObject> ();
		foreach (GameObject root in PlayerLoop.scene) {
			clickable (root, items);
		}
		if (n < 1 || n > items.Count) {
			return "No item (" + n + ") on screen.";
		}
		GameObject go = items [n - 1];
		if (go.GetComponent<MedalItem> () != null) {
			go.GetComponent<MedalItem> ().onMedalClick ();
		} else if (go.GetComponent<ScheduleItem> () != null) {
			go.GetComponent<ScheduleItem> ().onClick ();
		} else {
			go.GetComponent<SportItem> ().onClick ();
		}
		return null;
	}

	static bool isClickable (GameObject go) {
		return go.GetComponent<MedalItem> () != null || go.GetComponent<ScheduleItem> () != null || go.GetComponent<SportItem> () != null;
	}

	static void clickable (GameObject go, List<GameObject> items) {
		if (!go.activeSelf) {
			return;
		}
		if (isClickable (go)) {
			items.Add (go);
		}
		foreach (Transform c in children (go)) {
			clickable (c.gameObject, items);
		}
	}

	static IEnumerable<Transform> children (GameObject go) {
		for (int i = 0; i < go.transform.childCount; i++) {
			yield return go.transform.GetChild (i);
		}
	}

	// The title, then every active Text and InputField in scene order; a list item or a match is one line.
	public static string screen () {
		StringBuilder sb = new StringBuilder ();
		sb.AppendLine ("== " + Scene.title.text + " ==");
		int count = 0;
		foreach (GameObject root in PlayerLoop.scene) {
			print (root, sb, ref count);
		}
		return sb.ToString ();
	}

	static bool isRow (GameObject go) {
		string parent = go.transform.parent != null ? go.transform.parent.name : "";
		return go.name.StartsWith ("MatchItem") || go.name.StartsWith ("PointsItem") || go.name == "DateBox"
			|| parent == "CountryList" || parent == "MedalList" || parent == "ScheduleList" || parent == "SportList";
	}

	static void print (GameObject go, StringBuilder sb, ref int count) {
		if (!go.activeSelf || go == Scene.title.gameObject) {
			return;
		}
		if (isRow (go)) {
			List<string> cells = new List<string> ();
			widgets (go, cells);
			string mark = isClickable (go) ? "(" + (++count) + ") " : go.name.StartsWith ("MatchItem") ? go.name.Substring (9) + ". " : "";
			sb.AppendLine (mark + string.Join ("  ", cells));
			return;
		}
		Text t = go.GetComponent<Text> ();
		if (t != null && t.text.Length > 0) {
			sb.AppendLine (t.text.Replace ("\n", " "));
		}
		foreach (Transform c in children (go)) {
			print (c.gameObject, sb, ref count);
		}
	}

	static void widgets (GameObject go, List<string> cells) {
		if (!go.activeSelf) {
			return;
		}
		Text t = go.GetComponent<Text> ();
		InputField f = go.GetComponent<InputField> ();
		if (t != null && t.text.Length > 0) {
			cells.Add (t.text.Replace ("\n", " "));
		} else if (f != null) {
			cells.Add ("[" + f.text + "]");
		}
		foreach (Transform c in children (go)) {
			widgets (c.gameObject, cells);
		}
	}
}
