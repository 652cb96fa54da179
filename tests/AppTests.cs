/*
 * Each test builds the scene again in a new data folder with App.start, drives it with App.press
 * and checks the screen text that comes back, the captured error log or PlayerLoop.quit. Screen
 * size and PlayerLoop are static and shared by every test, which the assembly's disabled
 * parallelization relies on.
 */
using System;
using UnityEngine;
using Xunit;

// The app's start, its back button, its ads and its layout, on the player's scene.
public class AppTests {
	/// <summary>
	/// Lines are joined with \n, so the screen text has \r removed before it is compared.
	/// </summary>
	const string MAIN = "== TABELAS ESPORTIVAS ==\nRio 2016 Olympics\nWorld Cup 2014\nWorld Cup 2018\n";

	[Fact]
	public void startsOnTheMainMenuWithItsTitle () {
		App.start ();
		Assert.Equal (MAIN, Player.screen ().Replace ("\r", ""));
	}

	[Fact]
	public void backReturnsFromEachScreenAndQuitsFromTheMenu () {
		App.start ();
		foreach (string screen in new[] { "olympics", "cup2014", "cup2018" }) {
			// Every screen must differ from the menu, and one back press must bring the menu back.
			Assert.NotEqual (MAIN, App.press (screen));
			Assert.Equal (MAIN, App.press ("back"));
		}
		Assert.False (PlayerLoop.quit);
		App.press ("back");
		Assert.True (PlayerLoop.quit);
	}

	[Fact]
	public void anInterstitialIsShownAfterFiveScreenChanges () {
		App.start ();
		// Four screen changes (menu to olympics, then schedule, sports and medals) only load the
		// ad; the fifth change shows it.
		App.press ("olympics", "schedule", "sports", "medals");
		Assert.Contains ("interstitial ca-app-pub-0000000000000000/1111111111 loaded", App.log.ToString ());
		Assert.DoesNotContain ("shown", App.log.ToString ());
		App.press ("schedule");
		Assert.Contains ("interstitial ca-app-pub-0000000000000000/1111111111 shown", App.log.ToString ());
	}

	/// <summary>
	/// The asserts inside make a promo on any of the first three visits fail the test; the return
	/// value tells whether the fourth visit shows it.
	/// </summary>
	static bool promoOnFourthVisit () {
		for (int i = 0; i < 3; i++) {
			Assert.DoesNotContain ("FEAR FINGER", App.press ("olympics"));
			App.press ("back");
		}
		return App.press ("olympics").Contains ("FEAR FINGER");
	}

	[Fact]
	public void thePromoComesOnTheFourthOlympicsVisitUntilItIsOpened () {
		App.start ();
		Assert.True (promoOnFourthVisit ());
		// Closing the promo starts the count again, so it comes back on the next fourth visit;
		// opening it ends it for good.
		Assert.DoesNotContain ("FEAR FINGER", App.press ("promo-close", "back"));
		Assert.True (promoOnFourthVisit ());
		Assert.DoesNotContain ("FEAR FINGER", App.press ("promo-open", "back"));
		Assert.False (promoOnFourthVisit ());
	}

	[Fact]
	public void screenRatioStretchesTheLayoutWithinItsLimits () {
		try {
			// A 1536 by 2048 screen (ratio 0.75) must give a background scale of 1.15, and 500 by
			// 1600 (ratio 0.3125) one of 0.64.
			Screen.width = 1536;
			Screen.height = 2048;
			App.start ();
			Assert.Equal (1.15f, GameObject.Find ("Background").transform.localScale.x);
			Screen.width = 500;
			Screen.height = 1600;
			App.start ();
			Assert.Equal (0.64f, GameObject.Find ("Background").transform.localScale.x);
		} finally {
			// Restored because Screen is static, so later tests start from 720 by 1280.
			Screen.width = 720;
			Screen.height = 1280;
		}
	}
}
