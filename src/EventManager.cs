/*
 * Drives screen navigation and ad display. Start loads Olympic data, starts the network client,
 * resolves every screen object by name, then opens the football main screen and loads a banner;
 * Update ticks the client and OnDestroy stops it. Click handlers activate one screen group, hide
 * others and set the shared title, and onBackClick chooses its action by which screen is active.
 * Navigations call interstitialRoutine, whose counter decides when an interstitial loads and
 * shows, and Olympic visits count toward the fearFingerAd overlay through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MatchInfo {
	public string date;
	public string arena;
	public string city;

	public MatchInfo () {
	}
}

public class ScreenPointItem {
	public Text name;
	public Text matchs;
	public Text win;
	public Text lose;
	public Text draw;
	public Text goalDif;
	public Text points;

	public ScreenPointItem () {
	}
}

public class ScreenMatchItem {
	public Text country1;
	public Text country2;
	public InputField goal1;
	public InputField goal2;
	public Text date;
	public Text arena;
	public Text city;

	public ScreenMatchItem () {
	}
}


public class EventManager : MonoBehaviour {

	public Image background;
	public GameObject fearFingerAd;

	private GameObject screenMainMenu;

	private GameObject screenOlympics;
	private GameObject screenOlyMedal;
	private GameObject screenOlySchedule;
	private GameObject screenOlySports;

	private GameObject screenFootball;
	private GameObject screenFootMain;
	private GameObject screenFootMundial2014;
	private GameObject screenFootMundial2018;

	private OlyMedals olyMedals;
	private OlySchedule olySchedule;
	private OlySports olySports;

	private FootMundial footMundial2014;
	private FootMundial footMundial2018;

	private Network netClient;

	private Text screenTitle;
	private OlympicData olympicData = new OlympicData();

	/// <summary>
	/// Navigation counter for interstitialRoutine: 1 triggers a load, 5 or more a show.
	/// </summary>
	private int adCount;
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		olympicData = OlympicData.loadData ();
		netClient = new Network ();
		netClient.initialize (olympicData, this);

		// With any object missing, Start stops here without showing a screen or a banner, while
		// Update keeps ticking the network client.
		if (findScreenObjects () != 0) {
			return;
		}
		showMainMenu ();

		requestBanner ();
	}

	// Update is called once per frame
	void Update () {
		netClient.updateTimer ();
	}

	void OnDestroy () {
		netClient.stop ();
	}

	/// <summary>
	/// Transform.Find searches only under obj by path and also finds inactive children, which
	/// GameObject.Find does not.
	/// </summary>
	public static GameObject findByTransform(GameObject obj, string name) {
		Transform trans = obj.transform.Find (name);
		if (trans != null) {
			return trans.gameObject;
		} else {
			Debug.Log ("Fail to find by transform: " + name);
			return null;
		}
	}

	/// <summary>
	/// Returns 0 when everything resolves, or -1 at the first missing object, leaving later fields
	/// null. The Olympic components use UnityEngine.Object's bool conversion, which is false for
	/// missing or destroyed components.
	/// </summary>
	private int findScreenObjects () {

		GameObject background = GameObject.Find ("Background");
		if (background == null) {
			Debug.Log ("Background not found");
			return -1;
		}

		GameObject objectTitle = GameObject.Find ("MainTitle");
		if (objectTitle == null) {
			return -1;
		}

		screenTitle = objectTitle.GetComponent<Text> ();
		if (screenTitle == null) {
			return -1;
		}

		screenMainMenu = findByTransform (background, "MainMenu");
		if (screenMainMenu == null) {
			return -1;
		}

		screenOlympics = findByTransform (background, "Olympics");
		if (screenOlympics == null) {
			return -1;
		}

		screenOlyMedal = findByTransform (screenOlympics, "OlyMedals");
		if (screenOlyMedal == null) {
			return -1;
		}

		screenOlySports = findByTransform (screenOlympics, "OlySports");
		if (screenOlySports == null) {
			return -1;
		}

		screenOlySchedule = findByTransform (screenOlympics, "OlySchedule");
		if (screenOlySchedule == null) {
			return -1;
		}

		olyMedals = screenOlyMedal.GetComponent<OlyMedals> ();
		if (!olyMedals) {
			return -1;
		}

		olySchedule = screenOlySchedule.GetComponent<OlySchedule> ();
		if (!olySchedule) {
			return -1;
		}

		olySports = screenOlySports.GetComponent<OlySports> ();
		if (!olySports) {
			return -1;
		}

		screenFootball = findByTransform (background, "Football");
		if (screenFootball == null) {
			return -1;
		}

		screenFootMain = findByTransform (screenFootball, "FootMain");
		if (screenFootMain == null) {
			return -1;
		}
		screenFootMundial2014 = findByTransform (screenFootball, "Mundial2014");
		if (screenFootMundial2014 == null) {
			return -1;
		}
		screenFootMundial2018 = findByTransform (screenFootball, "Mundial2018");
		if (screenFootMundial2018 == null) {
			return -1;
		}
		footMundial2014 = screenFootMundial2014.GetComponent<FootMundial> ();
		if (footMundial2014 == null) {
			return -1;
		}
		footMundial2018 = screenFootMundial2018.GetComponent<FootMundial> ();
		if (footMundial2018 == null) {
			return -1;
		}

		return 0;
	}

	/// <summary>
	/// The null checks let this run even before findScreenObjects has filled these fields.
	/// </summary>
	public void setToUpdate () {
		if (olyMedals != null) {
			olyMedals.updated = false;
		}
		if (olySchedule != null) {
			olySchedule.updated = false;
		}
		if (olySports != null) {
			olySports.updated = false;
		}
	}

	/// <summary>
	/// Shows the football main screen and hides screenMainMenu, so back from here reaches the final
	/// quitting branch of onBackClick.
	/// </summary>
	public void showMainMenu () {
		screenOlympics.SetActive (false);

		screenFootMain.SetActive (true);
		screenFootball.SetActive (true);
		screenMainMenu.SetActive (false);
		screenFootMundial2014.SetActive (false);
		screenFootMundial2018.SetActive (false);

		background.sprite = UnityEngine.Resources.Load<Sprite>("back_ol");
		screenTitle.text = "TABELAS ESPORTIVAS";
	}

	/// <summary>
	/// Branches are checked in this order; leaving a Mundial or Olympic screen counts as a
	/// navigation for interstitials and returns to the football main screen.
	/// </summary>
	public void onBackClick () {
		if (screenMainMenu.activeSelf) {
			Application.Quit ();
		} else if (screenFootMundial2014.activeSelf) {
			background.sprite = UnityEngine.Resources.Load<Sprite>("back_ol");
			screenFootMundial2014.SetActive (false);

			interstitialRoutine ();
			showMainMenu ();
		} else if (screenOlympics.activeSelf) {
			interstitialRoutine ();
			showMainMenu ();
		} else if (screenFootMundial2018.activeSelf) {
			screenFootMundial2018.SetActive (false);
			interstitialRoutine ();
			showMainMenu ();
		} else if (screenFootMain.activeSelf) {
			Application.Quit ();
		}
	}

	public void onOlympicClick () {
		screenFootball.SetActive (false);
		screenMainMenu.SetActive (false);
		screenOlympics.SetActive (true);

		onOlympicMedalsClick ();

		// Counts 1 to 3 are stored; the fourth visit reaches 4, shows the overlay and stores 0.
		// After openFearFingerURL stores -100000, the count needs 100004 visits to pass 3.
		int fearCount = PlayerPrefs.GetInt ("fearCount", 0);
		fearCount++;
		if (fearCount > 3 ) {
			showFearFingerInterstitial ();
			PlayerPrefs.SetInt ("fearCount", 0);
		} else {
			PlayerPrefs.SetInt ("fearCount", fearCount);
		}
	}

	/// <summary>
	/// Local clock time in milliseconds, from DateTime ticks at 10,000 per millisecond; Elapsed
	/// subtracts a value taken from it.
	/// </summary>
	public static long MilliSeconds ()
	{
		return System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
	}

	public static long Elapsed (long t)
	{
		long milis = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond;
		return milis - t;
	}

	public void onOlympicMedalsClick () {
		screenOlySports.SetActive (false);
		screenOlySchedule.SetActive (false);
		screenOlyMedal.SetActive (true);
		screenTitle.text = "QUADRO DE MEDALHAS";

		olyMedals.createCountryItems (olympicData);

		interstitialRoutine ();
	}
		
	public void onOlympicScheduleClick () {
		screenOlySports.SetActive (false);
		screenOlyMedal.SetActive (false);
		screenOlySchedule.SetActive (true);
		screenTitle.text = "PROGRAMAÇÃO";

		// Reopens the schedule on the day the component last held.
		olySchedule.createItemsDay (olympicData, olySchedule.currentDay);	
		interstitialRoutine ();
	}

	public void onOlympicSportsClick () {
		screenOlyMedal.SetActive (false);
		screenOlySchedule.SetActive (false);
		screenOlySports.SetActive (true);

		// Borders are looked up on each visit, with the sport border shown and the schedule border
		// hidden.
		olySports.sportBorder = findByTransform (screenOlySports, "SportBorder");
		olySports.scheduleBorder = findByTransform (screenOlySports, "ScheduleBorder");
		if (olySports.sportBorder != null) {
			olySports.sportBorder.SetActive (true);
		}
		if (olySports.scheduleBorder != null) {
			olySports.scheduleBorder.SetActive (false);
		}

		screenTitle.text = "MODALIDADES";

		olySports.createSportItems (olympicData);
		interstitialRoutine ();
	}

	public void onFootballClick () {
		screenMainMenu.SetActive (false);
		screenOlympics.SetActive (false);
		screenFootMundial2014.SetActive (false);

		screenFootMain.SetActive (true);
		screenFootball.SetActive (true);

		screenTitle.text = "FUTEBOL";
	}

	public void onFootMainMundial () {
		footMundial2014.showMundial ();
		screenFootMain.SetActive (false);
		screenFootMundial2018.SetActive (false);
		screenFootMundial2014.SetActive (true);
	}

	public void onFootMainMundial2018 () {
		footMundial2018.showMundial ();
		screenFootMain.SetActive (false);
		screenFootMundial2014.SetActive (false);
		screenFootMundial2018.SetActive (true);
	}

	public void onFootMainLibertadores () {
	}

	public void onFootMainLeague () {
	}

	public void onFootMainCup () {
	}


	private void requestBanner()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);

	}

	private void requestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/1111111111";

		// A previous interstitial is destroyed before a new one is created and loaded.
		if (interstitial != null) {
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// interstitial is created when adCount first reaches 1, before any call can reach 5. If not
	/// yet loaded, adCount becomes 4 so the next navigation retries.
	/// </summary>
	private void showInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			adCount = 0;
		} else {
			adCount = 4; // Try to show in next time
		}
	}


	/// <summary>
	/// Example: calls one to five take adCount from 1, which loads, through 4 with no action, to 5,
	/// which shows; a shown ad resets it to 0, so the sixth call loads again.
	/// </summary>
	private void interstitialRoutine () {
		adCount++;
		if (adCount == 1) {
			requestInterstitial ();
		} else if (adCount >= 5) {
			showInterstitial ();
		}
	}

	public void showFearFingerInterstitial () {
		fearFingerAd.SetActive (true);
	}

	public void closeFearFingerInterstitial () {
		fearFingerAd.SetActive (false);
	}

	public void openFearFingerURL () {
		PlayerPrefs.SetInt ("fearCount", -100000);

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		closeFearFingerInterstitial ();
	}

}
