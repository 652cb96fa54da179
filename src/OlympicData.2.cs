using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

[System.Serializable]
public partial class OlympicData
{
	public uint dataVersion;
	//list of countries
	public List<CountryMedals> countryMedals = new List<CountryMedals>();
	//key for lookup is eventID
	public Dictionary<int, OlympicEvent> olympicEvents = new Dictionary<int, OlympicEvent>();
	public List<OlympicEvent> olympicEventOrder = new List<OlympicEvent>(); 
    
	public OlympicData ()
	{
		
	}

	public int initializeData()
	{
		createEvents();
		updateResults();
		
		return 0;
	}
}
