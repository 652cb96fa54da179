/*
 * List entry that forwards a click with its event id to the schedule screen, the sports screen, or
 * both, whichever is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScheduleItem : MonoBehaviour {

    public int olyEventId;
    public OlySchedule olySchedule;
    public OlySports olySports;


    public void onClick() {
        if (olySchedule != null) {
            olySchedule.onItemClick(olyEventId);
        }

        if (olySports != null) {
            olySports.onScheduleClick(olyEventId);
        }
    }
}
