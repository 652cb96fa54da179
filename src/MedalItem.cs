/*
 * Passes this row's countryId to the OlyMedals component, which is looked up by object name on the
 * first click and then cached.
 */
using UnityEngine;

public class MedalItem : MonoBehaviour
{
    OlyMedals olyMedals;
    public int countryId;
    public void onMedalClick()
    {        
        if (olyMedals == null) {
            GameObject ato = GameObject.Find("OlyMedals");
            if (ato != null)
                olyMedals = ato.GetComponent<OlyMedals>();
        }
        if (olyMedals != null)
            olyMedals.onMedalClick(countryId);
    }
}
