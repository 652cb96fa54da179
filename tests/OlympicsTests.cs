/*
 * Drives the app through App.press commands and checks the screen text of the Olympics medal
 * table, country medal lists, schedule and sport screens, and what a sync with the results server
 * changes. Screen tests start from startWithResults, which saves four results into a fresh data
 * folder and reloads the app, and find click numbers with item. Network tests listen on loopback
 * port 5556 through fakeServer and play the server by hand: each request is read as an 8-byte head
 * plus a body whose size is head byte 6, and each answer is framed as reply builds it. The tests
 * share static state such as App, Scene, ServerConfig.address and Time.deltaTime.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

// The Olympics screens on the player's scene, and their results from the server.
public class OlympicsTests {
	/// <summary>
	/// names holds three names split on '|', with an empty part for a place nobody took, so it
	/// needs at least two '|' or n [2] throws; the seeds pass -1 as the country of each empty
	/// place.
	/// </summary>
	static OlympicResult result (int id, int day, int hour, int first, int second, int third, string names, string tv) {
		string[] n = names.Split ('|');
		return new OlympicResult { eventId = id, day = day, hour = hour, realized = true, firstWinnerCountry = first,
			secondWinnerCountry = second, thirdWinnerCountry = third, firstWinnerName = n [0], secondWinnerName = n [1],
			thirdWinnerName = n [2], arena = -1, transmition = tv };
	}

	// Starts the app over a save file that already holds a few results.
	static void startWithResults () {
		App.newDataFolder ();
		OlympicData d = OlympicData.loadData ();
		d.updateOlyResult (result (585, 7, 900, 145, 50, 185, "Long Qingquan|Om Yun-chol|Sinphet Kruaithong", "SporTV 3"));
		d.updateOlyResult (result (1307, 17, 1439, 71, 26, -1, "Ludwig/Walkenhorst|Ágatha/Bárbara|", "Globo"));
		// Test one expects this result to give Japan a bronze, and event 121 below to give
		// Mongolia, its second place, a bronze and Brazil nothing, so places do not always map to
		// gold, silver and bronze.
		d.updateOlyResult (result (1103, 11, 600, 96, -1, -1, "Jun Mizutani||", "SporTV 3"));
		d.updateOlyResult (result (121, 14, 660, 26, 124, -1, "Robson Conceição|Otgondalai Dorjnyambuu|", "SporTV 3"));
		// Set on the stored result after updateOlyResult, so the schedule shows "[Riocentro - Pav.
		// 2]" for event 585.
		d.olympicEvents [585].result.arena = (int)ArenaId.RIOCENTRO_PAVILHAO2;
		// The table is built before saveData so the saved file holds it; App.load then reads
		// everything back from that file.
		d.mountMedalTable ();
		d.saveData ();
		App.load ();
	}

	// The number of the clickable item whose line holds text.
	static string item (string screen, string text) {
		// Group 1 is the number in "(N)" on the first line that also holds text; with no such line
		// the match fails and this returns "".
		return Regex.Match (screen, @"\((\d+)\)[^\n]*" + Regex.Escape (text)).Groups [1].Value;
	}

	[Fact]
	public void medalTableSharesRanksBetweenEqualTallies () {
		startWithResults ();
		// Carriage returns are stripped so multi-line expectations match whatever line endings the
		// screen uses.
		string s = App.press ("olympics").Replace ("\r", "");
		// Equal tallies share a rank and the next rank skips the tied count: two at 1, two at 3,
		// then three at 5; within a tie the order is alphabetical.
		Assert.Contains ("== QUADRO DE MEDALHAS ==\n(1) 1  Alemanha  1  0  0  1\n(2) 1  China  1  0  0  1\n"
			+ "(3) 3  Brasil  0  1  0  1\n(4) 3  Coreia do Norte  0  1  0  1\n(5) 5  Japão  0  0  1  1\n"
			+ "(6) 5  Mongólia  0  0  1  1\n(7) 5  Tailândia  0  0  1  1\n", s);
	}

	[Fact]
	public void aCountrysMedalListHoldsItsMedalsWithALoserBronze () {
		startWithResults ();
		// Item 6 in the table above is Mongólia.
		string s = App.press ("olympics", "click 6");
		Assert.Contains ("Mongólia\nBoxe: Leve Masculino - Semifinal 1  Otgondalai Dorjnyambuu\n", s.Replace ("\r", ""));
		// Item 3 is Brasil, whose list holds only its final silver, since the semifinal its boxer
		// won brings no medal.
		s = App.press ("click 3");
		Assert.Contains ("Vôlei de Praia: Feminino - Final  Ágatha/Bárbara", s);
		Assert.DoesNotContain ("Semifinal", s);
		Assert.DoesNotContain ("Ágatha", App.press ("close"));
	}

	[Fact]
	public void theScheduleShowsTheChosenDayAndAnEventsTransmission () {
		startWithResults ();
		string s = App.press ("olympics", "schedule", "dates");
		Assert.Contains ("Agosto:  3  4  5", s);
		s = App.press ("day 7");
		Assert.Contains ("7 de Ago: Domingo", s);
		// Hour 900 is in minutes: 900 / 60 = 15, so 15:00.
		Assert.Contains ("15:00  Levantamento de Peso [Riocentro - Pav. 2]  Até 56kg Masculino  Long Qingquan  Om Yun-chol  Sinphet Kruaithong", s);
		Assert.DoesNotContain ("Artística Equipes Masculino", s);
		Assert.DoesNotContain ("Agosto:", s);
		// The relay has no seeded result, so "Globo, SporTV" comes from the event data itself.
		s = App.press ("click " + item (s, "Revezamento 4x100m Livre Masculino"));
		Assert.Contains ("Globo, SporTV\n7 de Ago", s.Replace ("\r", ""));
	}

	[Fact]
	public void aSportShowsItsDetailAndEvents () {
		startWithResults ();
		string s = App.press ("olympics", "sports");
		s = App.press ("click " + item (s, "Levantamento de Peso"));
		Assert.Contains ("Levantamento de Peso  O esporte consiste em levantar", s);
		Assert.Matches ("7 de Ago: Domingo\n.*Até 56kg Masculino  Long Qingquan.*\n16 de Ago: Terça-feira\n.*Acima de 105kg Masculino", s.Replace ("\r", ""));
		Assert.Contains ("SporTV 3", App.press ("click " + item (s, "Acima de 105kg")));
	}

	[Fact]
	public void aSyncWithTheServerUpdatesResultsTableOrderAndSaveMarksTheScreensAndEndsWithTheScene () {
		App.start ();
		string s = App.press ("olympics", "schedule", "sports");
		App.press ("click " + item (s, "Levantamento de Peso"));
		// Opening these screens leaves both flags set; the sync must clear them.
		Assert.True (Scene.olyMedals.updated && Scene.olySchedule.updated);
		ResultsServer server = ResultsServer.start (App.serverFolder (
			"585;3;00:30;1;145;50;185;14;Long Qingquan;Om Yun-chol;Sinphet Kruaithong;SporTV 3\n", ""));
		try {
			// A 61-second frame lets the client's timer run a check, as Time.deltaTime = 61 does
			// in the last test.
			PlayerLoop.Frame (61f);
			Assert.True (App.runUntil (() => Player.screen ().Contains ("Long Qingquan")));
		} finally {
			server.stop ();
		}
		Assert.False (Scene.olyMedals.updated);
		Assert.False (Scene.olySchedule.updated);
		OlympicData saved = OlympicData.loadData ();
		Assert.NotEqual (0u, saved.dataVersion);
		Assert.Equal ("Om Yun-chol", saved.olympicEvents [585].result.secondWinnerName);
		Assert.Equal (585, saved.olympicEventOrder [0].eventId);
		// The three medal countries of event 585 fill the top three rows, in any order.
		Assert.Equal (new[] { 50, 145, 185 }, saved.countryMedals.Take (3).Select (m => m.countryId).OrderBy (c => c));

		// The client's background thread, read by reflection, must end within 3 seconds once
		// PlayerLoop.Reset ends the scene.
		Thread updates = App.field<Thread> (App.field<Network> (Scene.manager, "netClient"), "thread");
		PlayerLoop.Reset ();
		Assert.True (updates.Join (3000));
	}

	// A fresh data folder, and a server of the test's own on the results port.
	static TcpListener fakeServer () {
		App.newDataFolder ();
		ServerConfig.address = "127.0.0.1";
		// The port is fixed, so only one fake server can run at a time; callers stop it in finally
		// to free the port.
		TcpListener fake = new TcpListener (IPAddress.Loopback, 5556);
		fake.Start ();
		return fake;
	}

	[Fact]
	public void aReplyWithAWrongSignIsRefused () {
		TcpListener fake = fakeServer ();
		OlympicData d = OlympicData.loadData ();
		Network net = new Network ();
		int requests = 0;
		try {
			net.initialize (d, null);
			using (TcpClient c = fake.AcceptTcpClient ()) {
				NetworkStream stream = c.GetStream ();
				stream.ReadTimeout = 1500;
				byte[] head = new byte[10];
				// A check answer with version 7, its sign one bit off.
				byte[] reply = { 0xcc, 0xff, 0xaa, 0xfe, 2, 0, 4, 0, 7, 0, 0, 0 };
				try {
					// The read timeout ends the loop with an IOException; one counted request
					// shows the client asked nothing after the bad sign.
					while (requests < 3) {
						stream.ReadExactly (head, 0, 8);
						// head has room for only 2 body bytes, so a longer request body throws
						// here.
						stream.ReadExactly (head, 8, head [6]);
						requests++;
						stream.Write (reply, 0, reply.Length);
					}
				} catch (System.IO.IOException) {
				}
			}
		} finally {
			fake.Stop ();
		}
		Thread.Sleep (200);
		net.updateTimer ();
		Assert.Equal (1, requests);
		Assert.Equal (0u, d.dataVersion);
	}

	// A reply of the given type: the sign, the type, the body's size, then the body.
	static byte[] reply (byte type, params byte[] body) {
		// The size takes one byte, so a body must stay under 256 bytes.
		return new byte[] { 0xcc, 0xff, 0xaa, 0xff, type, 0, (byte)body.Length, 0 }.Concat (body).ToArray ();
	}

	// Reads the client's next request and writes the answer.
	static void answer (TcpClient c, byte[] message) {
		byte[] head = new byte[10];
		NetworkStream stream = c.GetStream ();
		stream.ReadExactly (head, 0, 8);
		stream.ReadExactly (head, 8, head [6]);
		stream.Write (message, 0, message.Length);
	}

	[Fact]
	public void aFetchCutShortSavesNothingAndTheNextCheckFetchesAgain () {
		TcpListener fake = fakeServer ();
		OlympicData d = OlympicData.loadData ();
		Network net = new Network ();
		byte[] check = reply (2, 7, 0, 0, 0);
		// Event 585 at 15:00 of day 7, won by Long; 0x80 in the count's high byte when nothing follows.
		byte[] record = { 0x84, 3, 7, 1, 145, 50, 185, 14, 4, (byte)'L', (byte)'o', (byte)'n', (byte)'g', 0, 0, 0 };
		byte[] more = reply (3, new byte[] { 0x49, 2, 1, 0 }.Concat (record).ToArray ());
		// more and last differ only in that high byte, so after more the client sends a third
		// request.
		byte[] last = reply (3, new byte[] { 0x49, 2, 1, 0x80 }.Concat (record).ToArray ());
		try {
			net.initialize (d, null);
			using (TcpClient c = fake.AcceptTcpClient ()) {
				answer (c, check);
				answer (c, more);
				// The next reply breaks off after its first bytes, and the connection is reset.
				answer (c, last.Take (12).ToArray ());
				Thread.Sleep (300);
				// Linger on with a zero timeout makes Close reset the connection; the sleep before
				// lets the client read the 12 bytes first.
				c.Client.LingerState = new LingerOption (true, 0);
				c.Client.Close ();
			}
			Thread.Sleep (300);
			net.updateTimer ();
			// The fetch broke off before its last reply, so nothing is saved and the version stays
			// 0.
			Assert.Equal (0u, d.dataVersion);

			// One 61-second tick starts the next check; deltaTime goes back to 0 so later
			// updateTimer calls add no time.
			Time.deltaTime = 61;
			net.updateTimer ();
			Time.deltaTime = 0;
			Assert.True (SpinWait.SpinUntil (fake.Pending, 5000));
			using (TcpClient c = fake.AcceptTcpClient ()) {
				answer (c, check);
				answer (c, last);
				Thread.Sleep (300);
			}
		} finally {
			fake.Stop ();
		}
		net.updateTimer ();
		// 7 is the version the check reply announced, saved only after the full fetch.
		Assert.Equal (7u, d.dataVersion);
	}
}
