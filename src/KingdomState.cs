/*
 * Drives one kingdom slot. StateReset derives its labels, gold income and level-up price from
 * _kingdomNum and _kingdomLv. Once the level is above zero, it starts a payout that submits gold
 * every second. ClickLevelup spends gold through SystemMgr, saves the new level to "KingdomLv" +
 * number, and unlocks the next slot at level 10. KingdomMgr must set the number and level before
 * calling StateReset.
 */
using System.Collections;
using UnityEngine;

public class KingdomState : MonoBehaviour
{
    public int _kingdomNum;
    public int _kingdomLv;
    public long _kingdomGetGold;
    public long _kingdomLvUpGold;
    public UILabel _labelKingdomName;
    public UILabel _labelKingdomInfo;
    public UILabel _labelLvupGoldLabel;
    public GameObject _fxGetGold;
    public UILabel _fxGetGoldLabel;
    public Color[] _bgColor;
    //자신의 국가 이름
    private string _kingdomName;
    private GameObject _kingdomIcon;
    private bool _isGoldGetting;
    private int _stateMaxLevel = 99999990;
    private UISprite _slotBg;

    private void Start()
    {
    }

    private void ClickLevelup()
    {
        if (_kingdomLv < _stateMaxLevel)
        {
            if (SystemMgr._systemMgr.CanGoldSpend(_kingdomLvUpGold))
            {
                SystemMgr._systemMgr.SpendGold(_kingdomLvUpGold);
                // _addLevelCount is 1 or 10 in LevelupGold's branches; any other value prices the
                // level-up at 0.
                _kingdomLv += SystemMgr._systemMgr._addLevelCount;
                PlayerPrefs.SetInt("KingdomLv" + _kingdomNum, _kingdomLv);
                StateReset();
                SystemMgr._systemMgr.MyLevelUp(2);
                AchieveMgr._achieveMgr.CheckAchieveData(2, _kingdomNum);
                // Kingdom 6 is the last of the seven, so it has no next slot to unlock.
                if (_kingdomNum < 6)
                {
                    if (_kingdomLv >= 10)
                    {
                        GameObject.Find("Kingdom" + (_kingdomNum + 1)).SendMessage("ClickEnabled");
                    }
                }
                SoundPlayLevelup();
            }
            else
            {
                SystemMgr._systemMgr.SendMessage("ShowGoldLessMessage");
            }
        }
    }

    private void StateReset()
    {
        //국가별 이름 불러오기
        _kingdomName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_" + (15 + _kingdomNum)];
        // Key 14 + n equals the name key 15 + (n - 1), so this is the previous kingdom's name. For
        // kingdom 3, the name is TRANS_18 and the target is TRANS_17.
        string _unlockConditionTarget = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_" + (14 + _kingdomNum)];
        string _unlockCondition = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_27"];
        string _unlockCondition1 = " Lv10 " + z_testLangugeLoad._languageDataLoad._languageDb["TRANS_28"] + ")";
        string _prefix = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_60"];
        string _suffix = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_61"];

        _kingdomIcon = KingdomMgr._kingdomMgr._kingdomIcon[_kingdomNum];
        _kingdomGetGold = GetGoldCount(_kingdomLv);
        _kingdomLvUpGold = LevelupGold(_kingdomLv);
        if (_kingdomLv > 0)
        {
            _labelKingdomName.text = "Lv." + _kingdomLv.ToString() + " ";
            _labelKingdomInfo.text = _kingdomGetGold.ToString("###,#") + " " + _prefix + " / " + _suffix;
            _kingdomIcon.SetActive(true);

            // StateReset runs on every level-up; the flag keeps one payout loop per slot.
            if(_isGoldGetting == false)
            {
                _isGoldGetting = true;
                StartCoroutine(GetGold());                
            }
        }
        else
        {
            _labelKingdomName.text = string.Empty;
            _labelKingdomInfo.text = _unlockCondition;
            _kingdomIcon.SetActive(false);
            if (_kingdomNum > 0)
            {
                // A slot stays greyed out and unclickable until the previous kingdom reaches level
                // 10. ClickEnabled undoes this.
                if(PlayerPrefs.GetInt("KingdomLv" + (_kingdomNum - 1)) < 10)
                {
                    _slotBg = gameObject.GetComponent<UISprite>();
                    _slotBg.color = _bgColor[1];
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    _labelKingdomInfo.text = _unlockCondition + "\n(" + _unlockConditionTarget + _unlockCondition1;
                }
            }
        }
        _labelKingdomName.text += _kingdomName;
        _fxGetGoldLabel.text = _kingdomGetGold.ToString();
        _labelLvupGoldLabel.text = _kingdomLvUpGold.ToString("###,###");

    }

    private IEnumerator GetGold()
    {
        // Reads _kingdomGetGold on each pass, so a raised income applies from the next second on.
        SystemMgr._systemMgr.SubmitEventGold(_kingdomGetGold);
        GameObject _clone = Instantiate(_fxGetGold) as GameObject;
        _clone.transform.parent = _kingdomIcon.transform;
        _clone.transform.localPosition = new Vector3(0, 0, 0);
        _clone.transform.localScale = new Vector3(1, 1, 1);
        _clone.SetActive(true);
        yield return new WaitForSeconds(1f);
        // Each pass starts a fresh copy of itself, repeating every second for the slot's lifetime.
        StartCoroutine(GetGold());
    }

    /// <summary>
    /// Example: level 5, kingdom 2, buff 1 gives (5+2)*1000 = 7000 gold.
    /// </summary>
    private long GetGoldCount(int _level)
    {
        long _goldCount = 0;

        long _allBuffEarnGoldUp = SystemMgr._systemMgr._allBuffEarnGoldUp;
        // Widening to long makes the whole product 64-bit.
        long _v = _level;
        _goldCount = (_v + _kingdomNum) * 1000 * _allBuffEarnGoldUp;       
        return _goldCount;
    }

    private long LevelupGold(int _level)
    {
        long _needGold = 0;
        float _allBuffLvupGoldDown = SystemMgr._systemMgr._allBuffLvupGoldDown;
        long _v = _level;

        if (SystemMgr._systemMgr._addLevelCount == 1)
        {
            // A single step costs (level + kingdom + 1) million times the buff. For level 5,
            // kingdom 2 and buff 1, that is 8,000,000; the cast truncates any fraction.
            _needGold = (long)((_v + _kingdomNum + 1) * 1000000 * _allBuffLvupGoldDown);
        }
        else if(SystemMgr._systemMgr._addLevelCount == 10)
        {
            // Sums ten consecutive single-step prices. At level 5, kingdom 2 and buff 1, this is 8
            // through 17 million, or 125,000,000 in total.
            for(int _i = 0; _i < 10; _i ++)
            {
                _needGold += (long)((_v + _i + _kingdomNum + 1) * 1000000 * _allBuffLvupGoldDown);
            }
            
        }
        return _needGold;
    }

    private void ClickEnabled()
    {
        _slotBg = gameObject.GetComponent<UISprite>();
        _slotBg.color = _bgColor[0];
        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void SoundPlayLevelup()
    {
        // Clones the scene's "Sound_Levelup" object and enables SoundCall on the copy.
        GameObject _levelupSoundOrigin = GameObject.Find("Sound_Levelup");
        GameObject _clone = Instantiate(_levelupSoundOrigin) as GameObject;
        _clone.GetComponent<SoundCall>().enabled = true;
    }
}
