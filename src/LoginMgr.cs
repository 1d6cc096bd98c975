/*
 * On first launch (no "Install" key), seeds all saved progress with starting values, makes a
 * player id, and enables the intro preloader. Later launches enable the main preloader instead.
 */
using UnityEngine;

public class LoginMgr : MonoBehaviour
{
    public GameObject _preLoadingIntro;
    public GameObject _preLoadingMain;

    private void Start()
    {
        if (!PlayerPrefs.HasKey("Install"))
        {
            FirstDataCreate();
        }
        else
        {
            _preLoadingMain.GetComponent<PreLoading>().enabled = true;
        }
    }

    private void FirstDataCreate()
    {
        // 내 레벨 = 플레이어 총 레벨
        // 나의 Gold = 소비 골드 수
        // 내 골드 = 현재 가진 골드 수
        // 내 루비 = 현재 가진 루비 수
        PlayerPrefs.SetInt("MyLevel", 1);
        // Large counts are saved as strings, because PlayerPrefs only holds 32-bit ints.
        PlayerPrefs.SetString("MyLevelLong", "1");
        PlayerPrefs.SetString("MyGold", "1");
        PlayerPrefs.SetString("MyGoldB", "0");
        PlayerPrefs.SetString("MyRuby", "1");
        PlayerPrefs.SetInt("UnitCount", 1);
        PlayerPrefs.SetInt("UnitDigGold", 1);
        PlayerPrefs.SetInt("UnitSpeed", 1);
        PlayerPrefs.SetInt("UnitDigTime", 1);
        PlayerPrefs.SetInt("UnitCriRate", 1);
        PlayerPrefs.SetInt("HomeLevel", 1);
        PlayerPrefs.SetInt("FeverCharge", 1);
        PlayerPrefs.SetInt("SkillCooltime", 1);
        PlayerPrefs.SetString("LastPlayTime", System.DateTime.Now.ToString());
        PlayerPrefs.SetInt("BuffEarnGoldUp", 1);
        PlayerPrefs.SetInt("BuffLvupGoldDown", 1);
        PlayerPrefs.SetInt("RebirthLv", 1);
        // 국가 레벨 설정
        for (int _i = 0; _i < 7; _i++)
        {
            PlayerPrefs.SetInt("KingdomLv" + _i, 0);
        }
        // 건물 레벨 설정
        for (int _i = 0; _i < 7; _i++)
        {
            PlayerPrefs.SetInt("BuildingLv" + _i, 0);
        }
        // The integer Random.Range excludes its max, giving 2000 to 9998. Day and month digits
        // follow with no separator.
        string _userId = "Player" + Random.Range(2000, 9999);
        _userId = _userId + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Month.ToString();
        PlayerPrefs.SetString("UserId", _userId);
        // Written last, so an interrupted first run seeds everything again next launch.
        PlayerPrefs.SetString("Install", "1");
        _preLoadingIntro.GetComponent<PreLoading>().enabled = true;
    }
}
