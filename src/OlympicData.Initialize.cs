/*
 * Sets up the data by calling createEvents and then updateResults, and always returns 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

[System.Serializable]
public partial class OlympicData
{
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
