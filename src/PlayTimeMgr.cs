/*
 * Tracks time away from the game. On focus it measures the minutes since the saved "LastPlayTime"
 * and passes them to SystemMgr and ConquestMgr, then resaves the time. It also saves when focus is
 * lost and once a minute while running.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayTimeMgr : MonoBehaviour
{
    private float _delayTime;
    private float _chargeTime;

    private void Start()
    {
        OnApplicationFocus(true);
        StartCoroutine(PlayTimeSave());
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            CountSystemTimeDelay();
            Debug.Log("Focus");
        }
        else if (!focusStatus)
        {
            SaveCurrentSystemTime();
            Debug.Log("Not Focus");
        }
    }

    public void CountSystemTimeDelay()
    {
        string _oldTime = PlayerPrefs.GetString("LastPlayTime");
        // Parses with the current culture, the same culture DateTime.Now.ToString wrote it with.
        DateTime _stringToTime = Convert.ToDateTime(_oldTime);
        DateTime _currentTime = DateTime.Now;
        _delayTime = (float)(_currentTime - _stringToTime).TotalMinutes;
        if (_delayTime > 2880)
        {
            // Capped at 2880 minutes, so 3000 minutes away counts as 2880.
            _delayTime = 2880;
        }
        Debug.Log("delayTime is " + _delayTime);
        SystemMgr._systemMgr.SubmitDelayTimeGold(_delayTime);
        ConquestMgr._conquestMgr.SendMessage("SubmitDelayTimeCount", _delayTime);
        // Resaving the current time prevents the same absence from being counted again on the next
        // focus.
        SaveCurrentSystemTime();
    }

    public void SaveCurrentSystemTime()
    {
        // 현재 시간을 불러와서 세이브한다.
        string _currentTime = System.DateTime.Now.ToString();
        PlayerPrefs.SetString("LastPlayTime", _currentTime);
    }

    private IEnumerator PlayTimeSave()
    {
        yield return new WaitForSeconds(5f);

        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(60f); // 60f
            SaveCurrentSystemTime();
            if (i == 99)
            {
                // Resetting at 99 lets the loop run forever; the increment then moves it to 1.
                i = 0;
            }
        }
    }
}
