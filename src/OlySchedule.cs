/*
 * Fills the shared ScheduleList container with one day of rows and then sizes the container to the
 * sum of the row heights. The rows are a date header, one row per event whose result falls on that
 * day, and a ceremony row on days 5 and 21. OlySports also calls the static createItem,
 * createPrefabs and clearScheduleList, so both screens share the cached prefab fields. A day
 * change goes through onDateSelectClick, which clears mounted so that the rebuild also resets the
 * scrollbar. Update rebuilds currentDay whenever updated is cleared while mounted.
 */
using UnityEngine;
using UnityEngine.UI;

public class OlySchedule : MonoBehaviour {
	private OlympicData olympicData;
	public int currentDay = -1;
	private GameObject dateBox = null;
	private GameObject scheduleList = null;
	public static GameObject itemDatePrefab = null;
	public static GameObject itemSimplePrefab = null;
	public static GameObject item3MedalsPrefab = null;
	public static GameObject itemGSPrefab = null;
	public static GameObject itemBronzePrefab = null;
	public static GameObject itemLoserBronzePrefab = null;
	public static GameObject itemNoMedalsPrefab = null;
	private Text transmition = null;
	private int listHeight = 0;
	public bool updated = false;
	public bool mounted = false;
	/// <summary>
	/// Frame countdown set to 2 by createItemsDay: the next frame sets the scrollbar to 0 and the
	/// frame after that sets it to 1.
	/// </summary>
	private int resetScroll = 0;

	// Update is called once per frame
	void Update () {
		if (resetScroll != 0) {
			resetScroll --;
			if(resetScroll == 1) {
				Scrollbar sb = gameObject.GetComponentInChildren<Scrollbar>();
				if(sb != null) {
					sb.value = 0;
				}
			}
			else if(resetScroll == 0) {
				Scrollbar sb = gameObject.GetComponentInChildren<Scrollbar>();
				if(sb != null) {
					sb.value = 1;
				}
			}
		}
		// This class only ever sets updated to true, so clearing it from outside makes the next
		// frame rebuild currentDay.
		if(mounted && !updated && olympicData != null) {
			Debug.Log ("Reconstruindo schedule");
			updateSchedule();
		}
	}


	//***********************************************************************************************************

	public static void clearScheduleList(GameObject list) {
		// Destroy takes effect only at the end of the frame, so childCount stays fixed and every
		// index stays valid during the loop. DetachChildren then empties the container at once, so
		// rows built in the same frame don't mix with the ones being destroyed.
		for (int i = 0; i < list.transform.childCount; i++) {
			Transform t = list.transform.GetChild(i);
			Destroy(t.gameObject);
		}
		list.transform.DetachChildren();
	}

	//***********************************************************************************************************

	private static string weekDay(int day) {
		// Days 3 to 21 map onto a seven-day cycle that starts at Quarta-feira on day 3. Day 10
		// gives (10-3)%7 = 0, Quarta-feira, and day 6 gives 3, Sábado. Any other day yields a
		// single space.
		if (day >= 3 && day <= 21) {
			day -= 3;
			switch (day % 7) {
			case 0:
				return "Quarta-feira";
			case 1:
				return "Quinta-feira";
			case 2:
				return "Sexta-feira";
			case 3:
				return "Sábado";
			case 4:
				return "Domingo";
			case 5:
				return "Segunda-feira";
			case 6:
				return "Terça-feira";		
			}
		}
		return " ";
	}

	//***********************************************************************************************************

	public static int createItem(int day, OlympicEvent oe, GameObject father, OlySchedule olySchedule, OlySports olySports) {
		GameObject newScheduleItem;
		int lastY = 0;

		if (oe == null) {
			newScheduleItem = GameObject.Instantiate (itemDatePrefab);
			lastY = 44;
		} else {
			if(oe.result == null) {
				newScheduleItem = GameObject.Instantiate (itemSimplePrefab);
				lastY = 70;
			} else if (oe.result.realized == false) {
				newScheduleItem = GameObject.Instantiate (itemSimplePrefab);
				lastY = 70;
			} else if (oe.resultType == ResultType.THREE_MEDALS) {
				newScheduleItem = GameObject.Instantiate (item3MedalsPrefab);
				lastY = 150;
			} else if (oe.resultType == ResultType.GOLD_SILVER) {
				newScheduleItem = GameObject.Instantiate (itemGSPrefab);
				lastY = 120;
			} else if (oe.resultType == ResultType.BRONZE) {
				newScheduleItem = GameObject.Instantiate (itemBronzePrefab);
				lastY = 92;
			} else if (oe.resultType == ResultType.LOSER_BRONZE) {
				newScheduleItem = GameObject.Instantiate (itemLoserBronzePrefab);
				lastY = 120;
			} else {
				newScheduleItem = GameObject.Instantiate (itemSimplePrefab);
				lastY = 70;
			}

			// OlySchedule passes itself with a null OlySports, and OlySports does the reverse.
			ScheduleItem item = newScheduleItem.GetComponent<ScheduleItem>();
			if(item != null) {
				item.olyEventId = oe.eventId;
				item.olySports = olySports;
				item.olySchedule = olySchedule;
			}
		}
		// Each Text child is filled by its object name, so a prefab receives only the cases for
		// the children it contains.
		Text[] theText = newScheduleItem.GetComponentsInChildren<Text> ();
		foreach (Text t in theText) {
			switch(t.name) {
			case "Hour":
				if(oe.result == null) {
					t.text = "PEND";
				}
				else {
					// hour holds minutes since midnight, so 1230 is shown as "20:30".
					t.text = ((oe.result.hour / 60).ToString ("00") + ":" + (oe.result.hour % 60).ToString ("00"));
				}
				break;
			case "Text":
				t.text = day + " de Ago: " + weekDay(day) ;
				break;
			case "Sport":
				// Three-medal events and every sport other than the seven team sports show the
				// sport name here and the event name in Details. Team matches show the event name
				// here and the two sides in Details.
				if (oe.resultType == ResultType.THREE_MEDALS || OlympicNames.isSportNoMedalNoVS(oe.sportType)) {
					t.text = OlympicNames.getSportName ((int)oe.sportType, true);
				} else {
					t.text = oe.eventName;
				}

				if(oe.result != null && oe.result.arena >= 0) {
					t.text += " [" + OlympicNames.getArenaName(oe.result.arena) + "]";
				}
				break;
			case "Details":
				if (oe.resultType == ResultType.THREE_MEDALS || OlympicNames.isSportNoMedalNoVS(oe.sportType)) {
					t.text = oe.eventName;
				} else {
					if(oe.result == null) {
						t.text = " vs ";
					}
					else {
						t.text = oe.result.firstWinnerName;
						t.text += " vs ";
						t.text += oe.result.secondWinnerName;
					}
				}
				break;
			case "Gold":
				t.text = oe.result.firstWinnerName;
				break;
			case "Silver":
				t.text = oe.result.secondWinnerName;
				break;
			case "Win":
				if(oe.result == null) {
					t.text = string.Empty;
				}
				else {
					t.text = oe.result.firstWinnerName;
				}
				break;
			case "Bronze":
				// Shows the name that mountMedalTable credits with the bronze for this resultType:
				// the third for THREE_MEDALS, the second for LOSER_BRONZE, and the first
				// otherwise.
				if(oe.resultType == ResultType.THREE_MEDALS) {
					t.text = oe.result.thirdWinnerName;
				} else if(oe.resultType == ResultType.LOSER_BRONZE) {
					t.text = oe.result.secondWinnerName;
				} else {
					t.text = oe.result.firstWinnerName;
				}
				break;
			case "NoMedal":
				if(oe.result == null) {
					t.text = string.Empty;
				}
				else {
					t.text = oe.result.firstWinnerName;
				}
				break;
			}
		}
		newScheduleItem.transform.SetParent(father.transform, false);
		return lastY;
	}

	//***********************************************************************************************************

	public static int createOpening(GameObject father, bool opening) {
		GameObject newScheduleItem;
		int lastY = 0;
		
		newScheduleItem = GameObject.Instantiate (itemSimplePrefab);
		lastY = 70;
		
		Text[] theText = newScheduleItem.GetComponentsInChildren<Text> ();
		foreach (Text t in theText) {
			switch(t.name) {
			case "Hour":
				t.text = "20:00";
				break;
			case "Sport":
				if(opening) {
					t.text = "Cerimonia de Abertura dos Jogos Olímpicos 2016";
				} else {
					t.text = "Cerimonia de Encerramento";
				}
				break;
			case "Details":
				t.text = " ";
				break;
			}
		}
		newScheduleItem.transform.SetParent(father.transform, false);
		return lastY;
	}

	//***********************************************************************************************************	

	public static int createPrefabs() {
		if (itemDatePrefab == null) {
			itemDatePrefab = (GameObject)Resources.Load("ScheduleItemDate");
		}
		if (itemDatePrefab == null) {
			return -1;
		}
		
		if (itemSimplePrefab == null) {
			itemSimplePrefab = (GameObject)Resources.Load("ScheduleItemSimple");
		}
		if (itemSimplePrefab == null) {
			return -1;
		}
		
		if (item3MedalsPrefab == null) {
			item3MedalsPrefab = (GameObject)Resources.Load("ScheduleItem3Medals");
		}
		if (item3MedalsPrefab == null) {
			return -1;
		}
		
		if (itemGSPrefab == null) {
			itemGSPrefab = (GameObject)Resources.Load("ScheduleItemGS");
		}
		if (itemGSPrefab == null) {
			return -1;
		}
		
		if (itemBronzePrefab == null) {
			itemBronzePrefab = (GameObject)Resources.Load("ScheduleItemBronze");
		}
		if (itemBronzePrefab == null) {
			return -1;
		}
		
		if (itemLoserBronzePrefab == null) {
			itemLoserBronzePrefab = (GameObject)Resources.Load("ScheduleItemBronzeLoser");
		}
		if (itemLoserBronzePrefab == null) {
			return -1;
		}
		
		if (itemNoMedalsPrefab == null) {
			itemNoMedalsPrefab = (GameObject)Resources.Load("ScheduleItemNoMedal");
		}
		if (itemNoMedalsPrefab == null) {
			return -1;
		}
		return 0;
	}

	//***********************************************************************************************************
	
	private void updateSchedule() {
		createItemsDay( olympicData, currentDay);
	}

	public int createItemsDay(OlympicData oData, int day) {
		int evkey;
		int lastY;
		// Stored before getDayNow runs, because that call can reach onDateSelectClick, which
		// rebuilds from this field.
		olympicData = oData;
		// A negative day means today, falling back to day 3 outside the schedule window. When
		// getDayNow has already rebuilt day 3, that day is built a second time in the same frame.
		if (day < 0) {
			day = getDayNow ();
		}
		if(day < 0) {
			day = 3;
		}
		setTransmition ("Clique no evento para ver onde será transmitido.");

		listHeight = 0;
		if(scheduleList == null) {
			scheduleList = GameObject.Find("ScheduleList");
		}
		if (scheduleList == null) {
			return -1;
		}
		clearScheduleList (scheduleList);

		if (createPrefabs () != 0) {
			return -1;
		}
		
		// The header comes first, then the matching events in olympicEventOrder order. Events with
		// no result never appear here.
		lastY = createItem (day, null, scheduleList, this, null);
		listHeight += lastY;
		for (evkey = 0; evkey < olympicData.olympicEventOrder.Count; evkey ++) {
			OlympicEvent oe = olympicData.olympicEventOrder[evkey];
			
			if(oe.result == null) {
				continue;
			}
			if(day != oe.result.day) {
				continue;
			}
			
			lastY = createItem (day, oe, scheduleList, this, null);
			listHeight += lastY;
		}
		
		if(day == 5) {
			lastY = createOpening(scheduleList, true);
			listHeight += lastY;
		} else if(day == 21) {
			lastY = createOpening(scheduleList, false);
			listHeight += lastY;
		}
		
		RectTransform rt = scheduleList.GetComponent<RectTransform>();
		if (rt != null) {
			if(listHeight < 721) {
				listHeight = 721;
			}
			rt.sizeDelta = new Vector2 (640, listHeight);
		}

		// Only the first build after mounted is cleared starts the scroll reset. Rebuilds driven
		// by Update happen while mounted is set, so they keep the scroll position.
		if (mounted == false) {
			resetScroll = 2;
		}
		updated = true;
		mounted = true;
		currentDay = day;
		return 0;
	}
	
	/// <summary>
	/// id is a zero-based index from the date box, so 0 means day 3.
	/// </summary>
	public void onDateSelectClick(int id) {
		setDateBox (false);
		mounted = false;
		createItemsDay (olympicData, id + 3);
	}

	void setDateBox(bool visible) {
		if (dateBox == null) {
			Transform t = gameObject.transform.Find ("DateBox");
			if(t != null) {
				dateBox = t.gameObject;
			}
		}
		if(dateBox != null) {
			dateBox.SetActive(visible);
		}
	}

	public void onDateClick() {
		if(dateBox == null) {
			setDateBox(true);
		}
		else {
			setDateBox(!dateBox.activeSelf);
		}
	}

	/// <summary>
	/// Returns today's day when the month is 8 and the day is at most 21, raised to 3 if it is
	/// earlier: day 2 gives 3, and day 25 gives -1. Before month 8 it also rebuilds day 3 through
	/// onDateSelectClick and then returns -1.
	/// </summary>
	int getDayNow() {
		int day = System.DateTime.Now.Day;
		int month = System.DateTime.Now.Month;
		int year = System.DateTime.Now.Year;
		if(year > 2016) {
			return -1;
		}
		if (month > 8) {
			return -1;
		}
		if (month < 8) { 
			onDateSelectClick(0);
			return -1;
		}
		if (day > 21) {
			return -1;
		}
		if(day < 3) {
			day = 3;
		}
		return day;
	}

	/// <summary>
	/// Runs the same checks as getDayNow but selects the day directly, so day 12 of month 8 selects
	/// index 9.
	/// </summary>
	public void onNowClick() {
		int day = System.DateTime.Now.Day;
		int month = System.DateTime.Now.Month;
		int year = System.DateTime.Now.Year;
		if (year > 2016) {
			return ;
		}
		if (month > 8) {
			return ;
		}
		if (month < 8) { 
			onDateSelectClick(0);
			return;
		}
		if (day > 21) {
			return;
		}
		if (day < 3) {
			day = 3;
		}		
		onDateSelectClick (day - 3);
	}

	//***********************************************************************************************************
	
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

	public void onItemClick(int olyEventId) {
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
