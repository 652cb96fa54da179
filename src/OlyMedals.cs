/*
 * Builds the medal ranking list under CountryList from OlympicData.countryMedals and shows a
 * per-country panel listing that country's medals. createCountryItems fills the rows and sets
 * updated; while mounted, Update rebuilds whenever updated is false. Each row's MedalItem calls
 * onMedalClick, which opens the MedalShade panel, lists matching results and asks for its
 * scrollbar to be reset. resetScroll counts frames down before moving a scrollbar to 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class OlyMedals : MonoBehaviour
{
    GameObject countryList;
    GameObject countryItemPrefab;

    GameObject medalShade;
    GameObject medalList;
    GameObject medalItemPrefab;
    Text medalCountryName;

    OlympicData olympicData;
    Sprite[] spriteMedal;

    /// <summary>
    /// Frames left before a scrollbar reset; resetScrollId indexes the scrollbars found under this
    /// object, and onMedalClick sets it to 1.
    /// </summary>
    int resetScroll = 0;
    int resetScrollId = 0;

    /// <summary>
    /// updated means the list matches the data; mounted becomes true after the first build.
    /// </summary>
    public bool updated = false;
    public bool mounted = false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (resetScroll != 0)
        {
            resetScroll--;
            if (resetScroll == 0)
            {
                Scrollbar[] sbs = gameObject.GetComponentsInChildren<Scrollbar>();
                // With fewer scrollbars than the index, nothing is reset.
                if (sbs.Length > resetScrollId)
                    sbs[resetScrollId].value = 1.0f;
            }
        }
        if (mounted && !updated && olympicData != null)
        {
            Debug.Log("Reconstruindo Medals");
            createCountryItems(olympicData);
        }
    }

    /// <summary>
    /// Destroy takes effect at frame end, so DetachChildren removes the rows from the hierarchy
    /// now, keeping new rows apart from dying ones.
    /// </summary>
    void clearCountryList()
    {
        if (countryList == null)
            return;

        Transform tl;
        for (int i = 0; i < countryList.transform.childCount; i++)
        {
            tl = countryList.transform.GetChild(i);
            Object.Destroy(tl.gameObject);
        }
        countryList.transform.DetachChildren();
    }

    /// <summary>
    /// Fills Text children by GameObject name; any other names are left untouched.
    /// </summary>
    void configItem(GameObject item, int pos, string name, int gold, int silver, int bronze)
    {
        Text[] ts = item.GetComponentsInChildren<Text>();
        foreach (Text t in ts)
        {
            switch (t.name)
            {
                case "pos":
                    t.text = pos.ToString();
                    break;
                case "name":
                    t.text = name;
                    break;
                case "gold":
                    t.text = gold.ToString();
                    break;
                case "silver":

                    t.text = silver.ToString();
                    break;
                case "bronze":
                    t.text = bronze.ToString();
                    break;
                case "total":
                    t.text = (gold + silver + bronze).ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Stores the data before the early returns, so Update can rebuild later. If CountryList or the
    /// prefab is missing, updated stays false and Update retries every frame.
    /// </summary>
    public void createCountryItems(OlympicData oData)
    {
        olympicData = oData;

        if (updated)
        {
            Debug.Log("Already up to date Medals");
            return;
        }
        if (countryList == null)
            countryList = GameObject.Find("CountryList");
        if (countryList == null)
            return;
        if (countryItemPrefab == null)
            countryItemPrefab = (GameObject)Resources.Load("CountryItem");
        if (countryItemPrefab == null)
            return;
        Debug.Log("Mouting medals\n");

        clearCountryList();

        // Shared ranks: the -1 starting counts force a new rank on the first row, and sums counts
        // the rows tied since then. For rows A(3,1,0), B(2,0,0), C(2,0,0), D(1,0,0), the ranks are
        // 1, 2, 2, 4.
        int gold = -1;
        int silver = -1;
        int bronze = -1;
        int total = 0;
        int sums = 0;
        int i;
        CountryMedals cm;
        for (i = 0; i < olympicData.countryMedals.Count; i++)
        {
            cm = olympicData.countryMedals[i];
            // Stops at the first country without medals, so later entries are not shown.
            if ((cm.gold + cm.silver + cm.bronze) == 0)
                break;
            if (cm.gold != gold || cm.silver != silver || cm.bronze != bronze)
            {
                total++;
                total += sums;
                sums = 0;
            }
            else
                sums++;
            GameObject go = GameObject.Instantiate(countryItemPrefab);
            MedalItem mi = go.GetComponent<MedalItem>();
            if (mi != null)
                mi.countryId = cm.countryId;
            configItem(go, total, OlympicNames.getCountry(cm.countryId), cm.gold, cm.silver, cm.bronze);
            go.transform.SetParent(countryList.transform, false);
            gold = cm.gold;
            silver = cm.silver;
            bronze = cm.bronze;
        }
        RectTransform rt = countryList.GetComponent<RectTransform>();
        if (rt != null)
        {
            // 48 units per row with a floor of 820; i is the number of rows built.
            int height = 48 * i;
            if (height < 820)
                height = 820;
            rt.sizeDelta = new Vector2(680, height);
        }
        // Resets the scroll only on the first build, so rebuilds keep the user's position.
        if (!mounted)
            resetScroll = 2;

        updated = true;
        mounted = true;
    }

    /// <summary>
    /// Shows or hides the MedalShade child and lazily finds the name text and MedalList.
    /// GameObject.Find sees only active objects, so those lookups come after activation. Returns -1
    /// if the shade is missing.
    /// </summary>
    int setCountryMedal(bool visible)
    {
        if (medalShade == null)
        {
            Transform t = gameObject.transform.Find("MedalShade");
            if (t != null)
                medalShade = t.gameObject;
        }
        if (medalShade == null)
        {
            Debug.Log("Not found");
            return -1;
        }
        medalShade.SetActive(visible);

        if (medalCountryName == null)
        {
            GameObject go = GameObject.Find("MedalCountryName");
            if (go != null)
                medalCountryName = go.GetComponent<Text>();
        }
        if (medalList == null)
        {
            medalList = GameObject.Find("MedalList");
        }
        return 0;
    }

    void clearMedalList()
    {
        if (medalList == null)
            return;

        Transform tl;
        for (int i = 0; i < medalList.transform.childCount; i++)
        {
            tl = medalList.transform.GetChild(i);
            Object.Destroy(tl.gameObject);
        }
        medalList.transform.DetachChildren();
    }

    /// <summary>
    /// medal 0, 1 and 2 pick sprite indices 1, 0 and 2; any other value leaves the image unchanged.
    /// </summary>
    void addMedal(OlympicEvent oe, int medal, string winnerName)
    {
        GameObject go = GameObject.Instantiate(medalItemPrefab);
        Text[] ts = go.GetComponentsInChildren<Text>();
        foreach (Text t in ts)
        {
            if (t.name == "SportTitle")
                t.text = OlympicNames.getSportName((int)oe.sportType, true) + ": " + oe.eventName;
            else if (t.name == "WinnerName")
                t.text = winnerName;
        }
        Image im = go.GetComponentInChildren<Image>();
        if (im != null)
        {
            switch (medal)
            {
                case 0:
                    im.sprite = spriteMedal[1];
                    break;
                case 1:
                    im.sprite = spriteMedal[0];
                    break;
                case 2:
                    im.sprite = spriteMedal[2];
                    break;
            }
        }
        go.transform.SetParent(medalList.transform, false);
    }

    /// <summary>
    /// Loads once per field and needs exactly three sprites; a loaded array of the wrong length
    /// stays and fails on every call.
    /// </summary>
    public int loadPrefabs()
    {
        if (spriteMedal == null)
            spriteMedal = Resources.LoadAll<Sprite>("medals");
        if (medalItemPrefab == null)
            medalItemPrefab = (GameObject)Resources.Load("MedalItem");
        if (spriteMedal == null || spriteMedal.Length != 3)
        {
            Debug.Log("Medal sprite load error");
            return -1;
        }
        if (medalItemPrefab == null)
            return -1;
        return 0;
    }

    /// <summary>
    /// Shows the panel first so that the lookups in setCountryMedal can find its children; without
    /// a list, data or prefabs, it hides the panel again.
    /// </summary>
    public void onMedalClick(int cid)
    {
        setCountryMedal(true);
        if (medalCountryName != null)
            medalCountryName.text = OlympicNames.getCountry(cid);
        if (medalList == null || olympicData == null || loadPrefabs() < 0)
        {
            setCountryMedal(false);
            return;
        }
        clearMedalList();

        foreach (KeyValuePair<int, OlympicEvent> pair in olympicData.olympicEvents)
        {
            OlympicEvent oe = pair.Value;
            if (oe.result == null)
                continue;
            if (!oe.result.realized)
                continue;
            if (oe.resultType == ResultType.NO_MEDAL)
                continue;
            // BRONZE awards only a bronze to the first winner, and LOSER_BRONZE only a bronze to
            // the second; other types give gold and silver, plus a third-place bronze only for
            // THREE_MEDALS.
            if (oe.resultType == ResultType.BRONZE)
            {
                if (oe.result.firstWinnerCountry == cid)
                    addMedal(oe, 2, oe.result.firstWinnerName);
            }
            else if (oe.resultType == ResultType.LOSER_BRONZE)
            {
                if (oe.result.secondWinnerCountry == cid)
                    addMedal(oe, 2, oe.result.secondWinnerName);
            }
            else
            {
                if (oe.result.firstWinnerCountry == cid)
                    addMedal(oe, 0, oe.result.firstWinnerName);
                if (oe.result.secondWinnerCountry == cid)
                    addMedal(oe, 1, oe.result.secondWinnerName);
                if (oe.result.thirdWinnerCountry == cid && oe.resultType == ResultType.THREE_MEDALS)
                {
                    addMedal(oe, 2, oe.result.thirdWinnerName);
                }
            }
        }

        RectTransform rt = medalList.GetComponent<RectTransform>();
        if (rt != null)
        {
            // 77 units per medal item with a floor of 660.
            int height = 77 * medalList.transform.childCount;
            if (height < 660)
                height = 660;
            rt.sizeDelta = new Vector2(610, height);
        }
        // Resets the panel's scrollbar, index 1, two frames later.
        resetScroll = 2;
        resetScrollId = 1;
    }

    public void onMedalCloseClick()
    {
        setCountryMedal(false);
    }
}
