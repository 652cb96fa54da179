/*
 * Entry that reports its sport id to the assigned sports screen on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SportItem : MonoBehaviour {

    public int sportId;
    public OlySports olySports;

    public void onClick() {
        if (olySports != null) {
            olySports.onSportClick(sportId);
        }
    }
}
