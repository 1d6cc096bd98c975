/*
 * Manages the rate-this-game popup. The saved "RateIt" flag (0 or 1) is mirrored into SystemMgr.
 * The popup slides to the center when opened and off to x -1500 when dismissed.
 */
using UnityEngine;

public class RatePopupMgr : MonoBehaviour
{
    public GameObject panelRatePopup;

    string rateUrl = "market://details?id=com.example.workhardvalkyrie";

    void Start()
    {
        if (!PlayerPrefs.HasKey("RateIt"))
        {
            // Defaults to 0 when missing, so the checks below always find one of the two values.
            PlayerPrefs.SetInt("RateIt", 0);
        }

        if (PlayerPrefs.GetInt("RateIt") == 0)
        {
            SystemMgr._systemMgr._rateIt = false;
        }
        if (PlayerPrefs.GetInt("RateIt") == 1)
        {
            SystemMgr._systemMgr._rateIt = true;
        }
    }

    void OpenRatePopup()
    {
        panelRatePopup.GetComponent<SpringPosition>().target = new Vector3(0, 0, 0);
        panelRatePopup.GetComponent<SpringPosition>().enabled = true;
        // Recorded when the popup opens, whichever button the player then chooses.
        SystemMgr._systemMgr._rateIt = true;
        PlayerPrefs.SetInt("RateIt", 1);
    }
    void OpenRatingPage()
    {
        panelRatePopup.GetComponent<SpringPosition>().target = new Vector3(-1500, 0, 0);
        panelRatePopup.GetComponent<SpringPosition>().enabled = true;
        // Opens the app's store rating page.
        AndroidNativeUtility.OpenAppRatingPage(rateUrl);
    }

    void NoThanks()
    {
        panelRatePopup.GetComponent<SpringPosition>().target = new Vector3(-1500, 0, 0);
        panelRatePopup.GetComponent<SpringPosition>().enabled = true;
    }
}
