/*
 * Stand-in for the app's scene file, which the engine would load: the same tree of objects that
 * the scripts look up, built in code, and the prefabs and blank placeholder sprites registered
 * with Resources. Every screen starts active; EventManager.Start hides them.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	public static Text title;
	public static EventManager manager;
	public static OlyMedals olyMedals;
	public static OlySchedule olySchedule;
	public static FootMundial cup2014;
	public static FootMundial cup2018;

	static GameObject node (string name, GameObject parent) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.SetParent (parent.transform, false);
		}
		return go;
	}

	static Text text (string name, GameObject parent, string value, bool translate) {
		GameObject go = node (name, parent);
		Text t = go.AddComponent<Text> ();
		t.text = value;
		if (translate) {
			go.AddComponent<Translate> ();
		}
		return t;
	}

	static void scrollbar (GameObject parent) {
		node ("Scrollbar", parent).AddComponent<Scrollbar> ();
	}

	/// <summary>
	/// Unity names the sprites it slices from one sheet name_0, name_1 and so on; these blank
	/// sprites copy that naming, and a single sprite keeps the bare name.
	/// </summary>
	static void sprites (string name, int count) {
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++) {
			list [i] = new Sprite ();
			list [i].name = count == 1 ? name : name + "_" + i;
		}
		Resources.Register (name, list);
	}

	/// <summary>
	/// It is built like a scene object and then registered, which removes it from PlayerLoop.roots,
	/// so it is reached only through Resources, as a prefab asset would be.
	/// </summary>
	static GameObject prefab (string name, params string[] texts) {
		GameObject go = node (name, null);
		foreach (string t in texts) {
			text (t, go, "", false);
		}
		Resources.Register (name, go);
		return go;
	}

	static void matches (string name, GameObject cup, int count) {
		GameObject scr = node (name, cup);
		for (int i = 1; i <= count; i++) {
			GameObject item = node ("MatchItem" + i, scr);
			text ("Team1", item, "", true);
			node ("Image1", item).AddComponent<InputField> ();
			node ("Image2", item).AddComponent<InputField> ();
			text ("Team2", item, "", true);
			text ("Local3", item, "", false);
			text ("Local1", item, "", false);
			text ("Local2", item, "", false);
		}
	}

	static FootMundial cup (string name, GameObject football, Image background, CourCtrl courCtrl) {
		GameObject go = node (name, football);
		text ("GroupTitle", go, "", true);
		text ("Text", node ("BtTabela", go), "", true);
		matches ("ScrMatchs", go, 6);
		GameObject points = node ("ScrPoints", go);
		text ("Header", points, "J  V  E  D  SG  Pts", false);
		for (int i = 1; i <= 4; i++) {
			GameObject item = node ("PointsItem" + i, points);
			text ("Text", node ("Title", item), "", true);
			for (int d = 1; d <= 6; d++) {
				text ("Text", node ("Data" + d, item), "", false);
			}
		}
		matches ("Scr8th", go, 8);
		matches ("Scr4th", go, 4);
		matches ("ScrSemi", go, 2);
		matches ("ScrFinal", go, 2);
		FootMundial f = go.AddComponent<FootMundial> ();
		f.background = background;
		f.courCtrl = courCtrl;
		return f;
	}

	public static void build () {
		sprites ("back_ol", 1);
		sprites ("SelecoesMenu_Russia_3", 1);
		sprites ("medals", 3);
		sprites ("icons_good", 35);

		GameObject background = node ("Background", null);
		Image backImage = background.AddComponent<Image> ();
		background.AddComponent<ScreenRatio> ();
		title = text ("MainTitle", null, "", false);

		GameObject managerObject = node ("Manager", null);
		manager = managerObject.AddComponent<EventManager> ();
		CourCtrl courCtrl = managerObject.AddComponent<CourCtrl> ();
		manager.background = backImage;
		manager.fearFingerAd = node ("FearFingerAd", managerObject);
		text ("Text", manager.fearFingerAd, "FEAR FINGER: o novo jogo, baixe agora!", false);
		manager.fearFingerAd.SetActive (false);

		node ("MainMenu", background);
		GameObject olympics = node ("Olympics", background);
		GameObject football = node ("Football", background);

		GameObject medals = node ("OlyMedals", olympics);
		olyMedals = medals.AddComponent<OlyMedals> ();
		node ("CountryList", medals);
		scrollbar (medals);
		GameObject shade = node ("MedalShade", medals);
		text ("MedalCountryName", shade, "", false);
		node ("MedalList", shade);
		scrollbar (shade);
		shade.SetActive (false);

		GameObject schedule = node ("OlySchedule", olympics);
		olySchedule = schedule.AddComponent<OlySchedule> ();
		text ("Transmition", schedule, "", false);
		GameObject dateBox = node ("DateBox", schedule);
		text ("Label", dateBox, "Agosto:", false);
		for (int d = 3; d <= 21; d++) {
			text ("Day" + d, dateBox, d.ToString (), false);
		}
		dateBox.SetActive (false);
		node ("ScheduleList", schedule);
		scrollbar (schedule);

		GameObject sports = node ("OlySports", olympics);
		sports.AddComponent<OlySports> ();
		GameObject sportBorder = node ("SportBorder", sports);
		node ("SportList", sportBorder);
		scrollbar (sportBorder);
		GameObject scheduleBorder = node ("ScheduleBorder", sports);
		text ("Transmition", scheduleBorder, "", false);
		node ("ScheduleList", scheduleBorder);
		scrollbar (scheduleBorder);

		GameObject footMain = node ("FootMain", football);
		text ("Olympics", footMain, "Rio 2016 Olympics|Olimpíadas Rio 2016", true);
		text ("Mundial2014", footMain, "World Cup 2014|Copa do Mundo 2014", true);
		text ("Mundial2018", footMain, "World Cup 2018|Copa do Mundo 2018", true);
		cup2014 = cup ("Mundial2014", football, backImage, courCtrl);
		cup2018 = cup ("Mundial2018", football, backImage, courCtrl);

		prefab ("CountryItem", "pos", "name", "gold", "silver", "bronze", "total").AddComponent<MedalItem> ();
		GameObject medalItem = prefab ("MedalItem", "SportTitle", "WinnerName");
		node ("Medal", medalItem).AddComponent<Image> ();
		prefab ("ScheduleItemDate", "Text");
		prefab ("ScheduleItemSimple", "Hour", "Sport", "Details").AddComponent<ScheduleItem> ();
		prefab ("ScheduleItem3Medals", "Hour", "Sport", "Details", "Gold", "Silver", "Bronze").AddComponent<ScheduleItem> ();
		prefab ("ScheduleItemGS", "Hour", "Sport", "Details", "Gold", "Silver").AddComponent<ScheduleItem> ();
		prefab ("ScheduleItemBronze", "Hour", "Sport", "Details", "Bronze").AddComponent<ScheduleItem> ();
		prefab ("ScheduleItemBronzeLoser", "Hour", "Sport", "Details", "Win", "Bronze").AddComponent<ScheduleItem> ();
		prefab ("ScheduleItemNoMedal", "Hour", "Sport", "Details", "NoMedal").AddComponent<ScheduleItem> ();
		GameObject sportItem = prefab ("SportItem", "Name");
		sportItem.AddComponent<SportItem> ();
		node ("Icon", sportItem).AddComponent<Image> ();
		GameObject detail = prefab ("SportDetailItem", "Title", "Text");
		node ("SportIcon", detail).AddComponent<Image> ();
	}
}
