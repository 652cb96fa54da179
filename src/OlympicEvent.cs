/*
 * Serializable records for an event, its result and one country's medal counts, plus two comparers
 * for sorting lists of them. SortComparer orders medal tallies by gold, then silver, then bronze,
 * each descending, and breaks ties by ascending country id. EventDateComparer puts events with a
 * result before those without, orders results by day and then hour, and otherwise falls back to
 * descending event id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
	public class OlympicResult {
		public int eventId;
		public int day;
		public int hour;
		public string firstWinnerName;
		public string secondWinnerName;
		public string thirdWinnerName;
		public int firstWinnerCountry;
		public int secondWinnerCountry;
		public int thirdWinnerCountry;
		public bool realized;
		public int arena;
		public string transmition;
	/// <summary>
	/// Winner countries start at -1, the value of Country.NONE, so getCountryName gives an empty
	/// name for any winner not yet set.
	/// </summary>
	public OlympicResult() {
		firstWinnerCountry = -1;
		secondWinnerCountry = -1;
		thirdWinnerCountry = -1;
		arena = -1;
		transmition = string.Empty;
	}
	public void printDebug() {
		Debug.Log("New result event id " + eventId);
		Debug.Log("day " + day);
		Debug.Log("realized " + realized);
		Debug.Log("1st country " + firstWinnerCountry);
		Debug.Log("2nd country " + secondWinnerCountry);
		Debug.Log("3rd country " + thirdWinnerCountry);
		Debug.Log("arena " + arena);
		Debug.Log("1st name " + firstWinnerName);
		Debug.Log("2nd name " + secondWinnerName);
		Debug.Log("3rd name " + thirdWinnerName);
		Debug.Log("transmi " + transmition);
	}
}

[System.Serializable]
public class OlympicEvent {
	public int eventId;
	public SportType sportType;
	public ResultType resultType;
	public string eventName;
	public OlympicResult result;
	public OlympicEvent() {
	}
}

[System.Serializable]
public class CountryMedals {
	public int countryId;
	public int gold;
	public int silver;
	public int bronze;
	public CountryMedals () {
		
	}
}

public class SortComparer : IComparer<CountryMedals>
{
	public int Compare(CountryMedals a, CountryMedals b)
	{
		// Example: gold 2 and silver 0 against gold 1 and silver 5 returns -1, so the first tally
		// comes first; only equal ids give 0.
		if(a.gold > b.gold) {
			return -1;
		}
		if(a.gold < b.gold) {
			return 1;
		}
		if(a.silver > b.silver) {
			return -1;
		}
		if(a.silver < b.silver) {
			return 1;
		}
		if(a.bronze > b.bronze) {
			return -1;
		}
		if(a.bronze < b.bronze) {
			return 1;
		}
		if(a.countryId < b.countryId) {
			return -1;
		}		
		return a.countryId == b.countryId ? 0 : 1;
	}
}

public class EventDateComparer : IComparer<OlympicEvent>
{
	public int Compare(OlympicEvent a, OlympicEvent b)
	{
		if (a.result == null && b.result == null) {
			if(a.eventId > b.eventId) {
				return -1;
			}			
			return a.eventId == b.eventId ? 0 : 1;
		}
		// Exactly one of the two results is null here, and the event that has a result sorts
		// first. Example: day 5, hour 14 against day 5, hour 9 returns 1.
		if (a.result == null || b.result == null) {
			if(a.result != null) {
				return -1;
			} 
			return 1;
		}
		if (a.result.day < b.result.day) {
			return -1;
		}
		if (a.result.day > b.result.day) {
			return 1;
		}
		if (a.result.hour < b.result.hour) {
			return -1;
		}
		if (a.result.hour > b.result.hour) {
			return 1;
		}
		if(a.eventId > b.eventId) {
			return -1;
		}
		return a.eventId == b.eventId ? 0 : 1;
	}
}
