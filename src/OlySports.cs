/*
 * Shows a grid of sport tiles. After a tile is picked, it lists that sport's events under day
 * headers in the shared ScheduleList, reusing OlySchedule's static row builders and prefabs.
 * createSportItems must run first, because it stores the data and loads the icon sprites that the
 * detail header reads. onSportClick swaps sportBorder for scheduleBorder and rebuilds. Update
 * rebuilds currentSport whenever updated is cleared while the schedule panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class OlySports : MonoBehaviour {
	private GameObject sportList = null;
	private GameObject scheduleList = null;
	private GameObject sportItemPrefab = null;
	private OlympicData olympicData;
	/// <summary>
	/// Frame countdown: the frame that reaches 1 sets the first two scrollbars found to 0, and the
	/// next frame sets them to 1. Starting from 3 adds one idle frame first.
	/// </summary>
	private int resetScroll = 0;
	public int currentSport = -1;
	private Sprite[] sportIcons = null;
	/// <summary>
	/// Maps a sport position to a sprite position among the 35 loaded icons. It needs at least as
	/// many entries as OlympicNames.sports, and every value must stay below 35.
	/// </summary>
	private int[] iconIndex = {
		6, 10, 8, 0, 13, 12, 20, 22, 17, 27, 3, 7, 19, 30, 
		21, 25, 25, 34, 5, 15, 26, 2, 29, 32, 1, 11, 4, 18, 
		33, 16, 31, 24, 28, 14, 0, 0, 0
	};
	private int listHeight = 0;
	private GameObject sportDetailItemPrefab = null;
	private Text transmition = null;
	public GameObject sportBorder = null;
	public GameObject scheduleBorder = null;
	public bool updated = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (resetScroll != 0) {
			resetScroll --;
			if(resetScroll == 1 || resetScroll == 0) {
				Scrollbar[] sb = gameObject.GetComponentsInChildren<Scrollbar>();
				if(sb.Length > 0) {
					if(resetScroll == 1) {
						sb[0].value = 0;
					}
					else {
						sb[0].value = 1;
					}
				}
				if(sb.Length > 1) {
					if(resetScroll == 1) {
						sb[1].value = 0;
					}
					else {
						sb[1].value = 1;
					}
				}
			}
		}
		if (!updated && olympicData != null && scheduleBorder != null) {
			if (scheduleBorder.activeSelf && currentSport >= 0) {
				Debug.Log ("Reconstruindo Sport Schedule " + currentSport);
				createScheduleItems (currentSport);
			} 
		}
	}

	void clearSportList() {
		if (sportList == null) {
			return;
		}
		for (int i = 0; i < sportList.transform.childCount; i++) {
			Transform t = sportList.transform.GetChild(i);
			Destroy(t.gameObject);
		}
		sportList.transform.DetachChildren();
	}

	public int createSportItems(OlympicData oData) {
		int sportCount = 0;
		
		olympicData = oData;
		if (sportItemPrefab == null) {
			sportItemPrefab = (GameObject)Resources.Load("SportItem");
		}
		if (sportItemPrefab == null) {
			return -1;
		}

		if (sportIcons == null) {
			sportIcons = Resources.LoadAll<Sprite>("icons_good");
		}
		if (sportIcons == null) {
			return -1;
		}
		if (sportIcons.Length != 35) {
			return -1;
		}		
		// Once the grid exists, later calls return at once, so the tiles are built only once per
		// component.
		if (sportList != null) {
			return 0;
		}

		sportList = GameObject.Find("SportList");
		if (sportList == null) {
			return -1;
		}
		clearSportList ();
		//Destroi os dentro do container



		for (sportCount = 0; sportCount < OlympicNames.sports.Length; sportCount ++) {
			GameObject newListItem;
			Text theText;
			Image theImage;
			SportItem sportItem;
			
			newListItem = GameObject.Instantiate (sportItemPrefab);
			theText = newListItem.GetComponentInChildren<Text> ();
			theImage = newListItem.GetComponentInChildren<Image> ();
			sportItem = newListItem.GetComponent<SportItem> ();
			if (theText != null) {
				theText.text = OlympicNames.getSportName(sportCount, false);
				theText.fontSize = 22;
			}
			if (theImage != null) {
				theImage.sprite = sportIcons[iconIndex[sportCount]];
			}
			if(sportItem != null) {
				sportItem.sportId = sportCount;
				sportItem.olySports = this;
			}

			newListItem.transform.SetParent (sportList.transform, false);
		}
		RectTransform rt = sportList.GetComponent<RectTransform>();
		if (rt != null) {
			// Four tiles per row at 212 each, plus 11. For 34 sports: 8 full rows (1696), plus 212
			// for the partial row, plus 11, gives 1919. The height never goes below 720.
			int sh = sportCount / 4 * 212 + (sportCount % 4 != 0 ? 212 : 0) + 11;
			if (sh < 720) {
				sh = 720;
			}
			rt.sizeDelta = new Vector2(640, sh);
		}
		resetScroll = 2;
		return 0;
	}

	/// <summary>
	/// Adds a header with the sport's icon, title and description and counts 250 toward listHeight.
	/// Without the prefab, nothing is added. It relies on sportIcons already being loaded by
	/// createSportItems.
	/// </summary>
	void createSportDetail(int sportId) {
		GameObject newScheduleItem;
		Text[] theText;
		Image image =  null;
		if (sportDetailItemPrefab == null) {
			return;
		}

		newScheduleItem = GameObject.Instantiate (sportDetailItemPrefab);
		theText = newScheduleItem.GetComponentsInChildren<Text> ();
		Transform icon = newScheduleItem.transform.Find("SportIcon");
		if (icon != null) {
			image = icon.gameObject.GetComponent<Image> ();
		}
		if (image != null) {
			image.sprite = sportIcons [iconIndex [sportId]];	
		}
		foreach (Text t in theText) {
			switch(t.name) {
			case "Title":
				t.text = OlympicNames.getSportName (sportId, true);
				break;
			case "Text":
				t.text = OlympicNames.getSportDescription(sportId);
				break;
			}
		}
		if (newScheduleItem != null) {
			newScheduleItem.transform.SetParent (scheduleList.transform, false);
		}
		listHeight += 250;		
	}

	void setTransmition(string txt) {
		if (transmition == null) {
			GameObject t = GameObject.Find("Transmition");
			if(t != null) {
				transmition = t.GetComponent<Text> ();
			}
		}
		if (transmition == null) {
			return;
		}
		if (txt.Length == 0) {
			transmition.text = "Nenhuma transmissao encontrada";
		} else {
			transmition.text = txt;
		}
	}

	public int createScheduleItems(int sportId) {
		int evkey;
		int day, oldDay = -1;

		setTransmition ("Clique no evento para ver onde será transmitido.");
		listHeight = 0;
		if (scheduleList == null) {
			scheduleList = GameObject.Find("ScheduleList");
		}
		if (scheduleList == null) {
			return -1;
		}
		if (sportDetailItemPrefab == null) {
			sportDetailItemPrefab = (GameObject)Resources.Load("SportDetailItem");
		}
		OlySchedule.clearScheduleList (scheduleList);
		if(OlySchedule.createPrefabs () != 0) {
			return -1;
		}
		createSportDetail (sportId);
		for (evkey = 0; evkey < olympicData.olympicEventOrder.Count; evkey ++) {
			OlympicEvent oe = olympicData.olympicEventOrder[evkey];

            if((int)oe.sportType != sportId) {
				continue;
            }
			// Events without a result are grouped under day 0.
			if(oe.result == null) {
				day = 0;
			} else {
				day = oe.result.day;
			}
			// A header is added whenever the day differs from the previous event's day, giving one
			// header per run of equal days in olympicEventOrder.
			if(day != oldDay) {
				listHeight += OlySchedule.createItem(day, null, scheduleList, null, this);
			}
			oldDay = day;
			// Rows are linked to this screen through the OlySports argument, with no OlySchedule.
			listHeight += OlySchedule.createItem (day, oe, scheduleList, null, this);
		}
		RectTransform rt = scheduleList.GetComponent<RectTransform>();
		if (rt != null) {
			if(listHeight < 811) {
				listHeight = 811;
			}
			rt.sizeDelta = new Vector2 (640, listHeight);
		}

		// onSportClick sets currentSport to -1, so a newly picked sport resets the scroll over
		// three frames. Rebuilds driven by Update keep the scroll position.
		if (currentSport < 0) {
			resetScroll = 3;
		}
		updated = true;
		currentSport = sportId;
		return 0;
	}

	public void onSportClick(int id) {
		if (sportBorder != null) {
			sportBorder.SetActive (false);
		}
		if (scheduleBorder != null) {
			scheduleBorder.SetActive (true);
		}
		currentSport = -1; //para forcar recriar schedule
		createScheduleItems (id);
	}

	/// <summary>
	/// Shows the broadcast text from the event's result, or the no-broadcast message when the event
	/// has no result.
	/// </summary>
	public void onScheduleClick(int olyEventId) {
		OlympicEvent oe = olympicData.olympicEvents[olyEventId];
		if (oe == null) {
			return;
		}
		if (oe.result == null) {
			setTransmition (string.Empty);
		} else {
			setTransmition (oe.result.transmition);
		}
	}
}
