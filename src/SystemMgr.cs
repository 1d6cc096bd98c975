/*
 * Runs the core idle-game economy. Awake loads saved levels from PlayerPrefs, turns them into
 * stats through the formula methods and caches scene labels; Start then launches coroutines that
 * add gold every second, pay for units past the fiftieth and rotate the background. Gold is held
 * in two longs: _myGold holds the part below 10^15 and _myGoldB counts whole 10^15 units. Gold
 * changes go through BigNumberAdd or BigNumberSubtract, and are then saved and redrawn by
 * MyGoldToTextLabel. Each upgrade method checks its level cap and CanGoldSpend, spends, raises the
 * level by _addLevelCount, saves it, recomputes the stat and refreshes labels. Ruby purchases
 * raise the earn and cost buffs, which feed back into dig gold, tap gold and every upgrade price.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Awake stores this instance in the static _systemMgr, so other scripts reach it as
/// SystemMgr._systemMgr. A second instance's Awake would replace that reference.
/// </summary>
public class SystemMgr : MonoBehaviour {
	
	public static SystemMgr _systemMgr;
	
	public TweenController _tweenController;
	
	//Object
	public GameObject _unitObj;
	
	//LabelInfo
   	long _limitGold = 9000000000000000000;
	/// <summary>
	/// Gold is split at this value, 10^15. _myGold keeps the remainder below it and _myGoldB counts
	/// how many whole multiples have been reached.
	/// </summary>
	long _cutNumber = 1000000000000000;
	/// <summary>
	/// Fifteen zero-padded digits, used for _myGold when _myGoldB is non-zero so the low part keeps
	/// its leading zeros. For example, high part 2 and low part 5 display as 2,000,000,000,000,005.
	/// </summary>
	string _formatString = "000,000,000,000,000";
	/// <summary>
	/// Level cap for most upgrades. Unit speed and dig time use the 999 cap below instead; at 999
	/// their 10 - 0.01×level formula reaches about its 0.01 floor.
	/// </summary>
	int _stateMaxLevel = 99990;
	int _stateMaxLevelB = 999;
	
	//State
	public long _myGold;
	public long _myRuby;
	/// <summary>
	/// Count of _cutNumber units held above _myGold. BigNumberAdd caps it at _limitGold.
	/// </summary>
	public long _myGoldB;
	/// <summary>
	/// Fever gauge, filled by FeverCharge() and reset to 0 once it reaches 100. It is not saved, so
	/// it starts at 0 on every Awake.
	/// </summary>
	public float _feverCount;
	public long _unitDigGold;
	public float _unitSpeed;
	public float _unitDigTime;
	/// <summary>
	/// Equal to the unit count level, because UnitCount returns its input unchanged.
	/// </summary>
	public long _unitCount;
	public float _unitCriRate;
	public long _homeLevel;
	public float _feverCharge;
	public float _skillCooltime;

	/// <summary>
	/// Set equal to _homeLevel wherever _homeLevel is recomputed: in Awake, HomeLevelUp and
	/// BuffUpEarnGoldUp.
	/// </summary>
	public long _tapGold;
	
	public long _buffEarnGoldUp;
	public float _buffLvupGoldDown;
	
	public long _rebirthEarnGoldUp;
	public float _rebirthLvupGoldDown;
	
	/// <summary>
	/// Combined earn multiplier from the ruby buff and rebirth, multiplied into dig gold, home
	/// level and bought gold. See AllBuffEarnGoldUp for how the two are combined.
	/// </summary>
	public long _allBuffEarnGoldUp;
	/// <summary>
	/// Combined cost factor: the product of the ruby discount and the rebirth discount. It is
	/// multiplied into every upgrade price in LevelupGoldCount.
	/// </summary>
	public float _allBuffLvupGoldDown;
	
	/// <summary>
	/// Upgrade levels as saved in PlayerPrefs. The public stat fields are derived from them and
	/// must be recomputed whenever one of these changes.
	/// </summary>
	private int _unitCountLv;
	private int _unitDigGoldLv;
	private int _unitSpeedLv;
	private int _unitDigTimeLv;
	private int _unitCriRateLv;
	private int _skillCooltimeLv;
	private int _homeLevelLv;
	private int _feverChargeLv;
	
	private int _buffEarnGoldUpLv;
	private int _buffLvupGoldDownLv;
	/// <summary>
	/// Loaded once in Awake and only read afterwards by this class.
	/// </summary>
	private int _rebirthLv;
	
	/// <summary>
	/// Overall level, saved as a string under MyLevelLong so it can grow past the int range.
	/// </summary>
	public long _myLevel;
	
	//LevelupUIInfo
	private long[] _lvupGoldSet = {3,20,40,80,160,320,640,1280,2560,5120,10240,20480,40960,81920,145125,176128,211259,250776,294937,344000,398223,457864,523181,594432};
	
	/// <summary>
	/// While false, every MyLevelUp at level 110 or above sends OpenRatePopup.
	/// </summary>
	public bool _rateIt;
	
	/// <summary>
	/// Either 1 or 10. It multiplies each upgrade step and each overall level gain, and selects the
	/// summed-cost path in LevelupGoldCount.
	/// </summary>
	public int _addLevelCount;
	
	//UI
	private UILabel _labelMyLevel;
	private UILabel _labelMyGold;
	private UILabel _labelMyRuby;
	private UILabel _labelFeverCount;
	
	private UILabel _labelUnitCountLv;
	private UILabel _labelUnitDigGoldLv;
	private UILabel _labelUnitSpeedLv;
	private UILabel _labelUnitDigTimeLv;
	private UILabel _labelUnitCriRateLv;
	private UILabel _labelSkillCooltimeLv;
	private UILabel _labelHomeLevelLv;
	private UILabel _labelFeverChargeLv;
	
	private UILabel _labelUnitCountGold;
	private UILabel _labelUnitDigGoldGold;
	private UILabel _labelUnitSpeedGold;
	private UILabel _labelUnitDigTimeGold;
	private UILabel _labelUnitCriRateGold;
	private UILabel _labelSkillCooltimeGold;
	private UILabel _labelHomeLevelGold;
	private UILabel _labelFeverChargeGold;
	private UILabel _labelBuyBuffEarnGoldUpGold;
	private UILabel _labelBuyBuffLvupGoldDownGold;

	private UILabel _labelBuyBuffEarnGoldUpInfo;
	private UILabel _labelBuyBuffLvupGoldDownInfo;
	
	private GameObject _levelupMessageGroup;
	private GameObject _feverMessageGroup;
	private GameObject _goldLessMessageGroup;
	private GameObject _skillMessageGroup;
	
	private UILabel _labelLevelupMessage;
	private UILabel _labelFeverMessage;
	private UILabel _labelSkillMessage;
	private UILabel _labelDelayTimeGold;
	private UILabel _labelAssetAddMessage;
	private UILabel _labelOverUnitCount;	
	
	/// <summary>
	/// Index 0 is cloned as the level-up effect at a button; index 2 is cloned for tap and skill
	/// gold.
	/// </summary>
	public GameObject[] _eventFx;
	
	/// <summary>
	/// Positions for level-up effects, indexed 0 to 7 in the same order as the eight upgrade
	/// methods below.
	/// </summary>
	public GameObject[] _levelupBn;
	/// <summary>
	/// Slot 0 shows dig gold and slot 1 shows tap gold.
	/// </summary>
	public UILabel[] _ingameLabel;
	
	private GameObject _tutorialTap;
	
	//SkillCooltime
	private CooltimeButton _bnSkill;
	
	//HeroObj
	private ObjectLink _heroObjGroup;
	
	//MotherShipObj
	private ObjectLink _motherShipObjGroup;
	
	//Sound
	private SoundDataAssetLink _soundDataAssetLink;
	private AudioSource _audio;
	
	//OverUnitGold
	private int _unitOverCount;
	/// <summary>
	/// Becomes true when the first SubmitGoldOverUnit loop starts, so no second loop is started.
	/// </summary>
	private bool _isUnitOverCount;

	/// <summary>
	/// Next number handed to a spawned unit's UnitMove._unitNum. It counts only units created as
	/// objects, never those tallied in _unitOverCount.
	/// </summary>
	private int _unitCountCurrent;

	//OneSecHeroCountGold
	private long _oneSecHeroCountGold;
	
	/// <summary>
	/// Background variants; BgLoopStart shows one at a time.
	/// </summary>
	private ObjectLink _bgGroup;
	private int _currentBgNum;
	
	/// <summary>
	/// Every value loaded here is restored from PlayerPrefs and the stats are rebuilt from levels,
	/// so the saved data holds only levels, currencies and the step count.
	/// </summary>
	void Awake(){
		_systemMgr = this;
		
		//Settting Data
		if(!PlayerPrefs.HasKey("MyLevelLong")){
			int _firstLevel = PlayerPrefs.GetInt("MyLevel");
			PlayerPrefs.SetString("MyLevelLong", _firstLevel.ToString());
		}
		
		// The level step defaults to 1 on a first run.
		if(!PlayerPrefs.HasKey("AddLevelCount")){
			PlayerPrefs.SetInt("AddLevelCount", 1);
		}
		
		_addLevelCount = PlayerPrefs.GetInt("AddLevelCount");
		if(_addLevelCount == 10){
			GameObject.Find("CheckMarkLvCount").GetComponent<UISprite>().spriteName = "checkOn";
		}

		// A negative saved level is flipped to positive and written back.
		_myLevel = long.Parse(PlayerPrefs.GetString("MyLevelLong"));
		if(_myLevel < 0 ){
			_myLevel = _myLevel * -1;
			PlayerPrefs.SetString("MyLevelLong", _myLevel.ToString());
		}
		
		// Both halves of gold, and rubies, are stored as strings because PlayerPrefs has no long
		// type.
		_myGold = long.Parse(PlayerPrefs.GetString("MyGold"));
		_myGoldB = long.Parse(PlayerPrefs.GetString("MyGoldB"));

		_myRuby = long.Parse(PlayerPrefs.GetString("MyRuby"));
		
		_unitCountLv = PlayerPrefs.GetInt("UnitCount");
		_unitDigGoldLv = PlayerPrefs.GetInt("UnitDigGold");
		_unitSpeedLv = PlayerPrefs.GetInt("UnitSpeed");
		_unitDigTimeLv = PlayerPrefs.GetInt("UnitDigTime");
		_unitCriRateLv = PlayerPrefs.GetInt("UnitCriRate");
		_skillCooltimeLv = PlayerPrefs.GetInt("SkillCooltime");
		_homeLevelLv = PlayerPrefs.GetInt("HomeLevel");
		_feverChargeLv = PlayerPrefs.GetInt("FeverCharge");
		
		_buffEarnGoldUpLv = PlayerPrefs.GetInt("BuffEarnGoldUp");
		_buffLvupGoldDownLv = PlayerPrefs.GetInt("BuffLvupGoldDown");
		_rebirthLv = PlayerPrefs.GetInt("RebirthLv");
		
		// Order matters. The buff values feed the combined multipliers, and UnitDigGold and
		// HomeLevel read those multipliers. Computing the stats first would use the field's
		// default 0 and give zero dig and tap gold.
		_buffEarnGoldUp = BuffEarnGoldUp(_buffEarnGoldUpLv);
		_buffLvupGoldDown = BuffLvupGoldDown(_buffLvupGoldDownLv);
		
		_rebirthEarnGoldUp = RebirthEarnGoldUp(_rebirthLv);
		_rebirthLvupGoldDown = RebirthLvupGoldDown(_rebirthLv);
		
		_allBuffEarnGoldUp = AllBuffEarnGoldUp();
		_allBuffLvupGoldDown = AllBuffLvupGoldDown();
		
		_unitCount = UnitCount(_unitCountLv);
		_unitDigGold = UnitDigGold(_unitDigGoldLv);
		_unitSpeed = UnitSpeed(_unitSpeedLv);
		_unitDigTime = UnitDigTime(_unitDigTimeLv);
		_unitCriRate = UnitCriRate(_unitCriRateLv);
		_homeLevel = HomeLevel(_homeLevelLv);
		_feverCharge = FeverCharge(_feverChargeLv);
		_skillCooltime = SkillCooltime(_skillCooltimeLv);

		// Tap gold is simply the home level's value.
		_tapGold = _homeLevel;
		
		_feverCount = 0;
		
		//Get Data
		_labelFeverCount = GameObject.Find("Label_FeverCount").GetComponent<UILabel>();
		_labelFeverCount.text = _feverCount.ToString();
		
		_labelMyLevel = GameObject.Find("Label_MyLevel").GetComponent<UILabel>();
		_labelMyLevel.text = "Lv." + _myLevel.ToString("###,###");
		
		_labelMyGold = GameObject.Find("Label_MyGold").GetComponent<UILabel>();
		MyGoldToTextLabel();
		
		_labelMyRuby = GameObject.Find("Label_MyRuby").GetComponent<UILabel>();
		// The custom format "###,###" yields an empty string for zero, so zero is written
		// explicitly.
		_labelMyRuby.text = _myRuby.ToString("###,###");
		if(_myRuby == 0){
			_labelMyRuby.text = "0";	
		}
		
		_labelUnitCountLv = GameObject.Find("Label_UnitCountLv").GetComponent<UILabel>();
		_labelUnitDigGoldLv = GameObject.Find("Label_UnitDigGoldLv").GetComponent<UILabel>();
		_labelUnitSpeedLv = GameObject.Find("Label_UnitSpeedLv").GetComponent<UILabel>();
		_labelUnitDigTimeLv = GameObject.Find("Label_UnitDigTimeLv").GetComponent<UILabel>();
		_labelUnitCriRateLv = GameObject.Find("Label_UnitCriRateLv").GetComponent<UILabel>();
		_labelSkillCooltimeLv = GameObject.Find("Label_SkillCooltimeLv").GetComponent<UILabel>();
		_labelHomeLevelLv = GameObject.Find("Label_HomeLevelLv").GetComponent<UILabel>();
		_labelFeverChargeLv = GameObject.Find("Label_FeverChargeLv").GetComponent<UILabel>();

		_labelUnitCountGold = GameObject.Find("Label_UnitCountGold").GetComponent<UILabel>();
		_labelUnitDigGoldGold = GameObject.Find("Label_UnitDigGoldGold").GetComponent<UILabel>();
		_labelUnitSpeedGold = GameObject.Find("Label_UnitSpeedGold").GetComponent<UILabel>();
		_labelUnitDigTimeGold = GameObject.Find("Label_UnitDigTimeGold").GetComponent<UILabel>();
		_labelUnitCriRateGold = GameObject.Find("Label_UnitCriRateGold").GetComponent<UILabel>();
		_labelSkillCooltimeGold = GameObject.Find("Label_SkillCooltimeGold").GetComponent<UILabel>();
		_labelHomeLevelGold = GameObject.Find("Label_HomeLevelGold").GetComponent<UILabel>();
		_labelFeverChargeGold = GameObject.Find("Label_FeverChargeGold").GetComponent<UILabel>();
		
		_levelupMessageGroup = GameObject.Find("LevelupMessageGroup");
		_labelLevelupMessage = GameObject.Find("Label_LevelupMessage").GetComponent<UILabel>();
		
		_feverMessageGroup = GameObject.Find("FeverMessageGroup");
		_labelFeverMessage = GameObject.Find("Label_FeverMessage").GetComponent<UILabel>();
		
		_skillMessageGroup = GameObject.Find("SkillMessageGroup");
		_labelSkillMessage = GameObject.Find("Label_SkillMessage").GetComponent<UILabel>();
		
		_labelDelayTimeGold = GameObject.Find("Label_DelayTimeGold").GetComponent<UILabel>();

		_goldLessMessageGroup = GameObject.Find("GoldLessMessageGroup");
		
		_labelAssetAddMessage = GameObject.Find("Label_AssetAddMessage").GetComponent<UILabel>();
		
		_tutorialTap = GameObject.Find("Tutorial_Tap");
		
		_motherShipObjGroup = GameObject.Find("Unit_MotherShip_Group").GetComponent<ObjectLink>();
		
		_labelOverUnitCount = GameObject.Find("OverUnitIcon").GetComponent<UILabel>();
		
		_labelBuyBuffEarnGoldUpGold = GameObject.Find("Label_BuyBuffEarnGoldUpGold").GetComponent<UILabel>();
		_labelBuyBuffLvupGoldDownGold = GameObject.Find("Label_BuyBuffLvupGoldDownGold").GetComponent<UILabel>();
		
		_labelBuyBuffEarnGoldUpInfo = GameObject.Find("Label_BuyBuffEarnGoldUpInfo").GetComponent<UILabel>();
		_labelBuyBuffLvupGoldDownInfo = GameObject.Find("Label_BuyBuffLvupGoldDownInfo").GetComponent<UILabel>();
		
		//SkillCooltime
		_bnSkill = GameObject.Find("Bn_Skill").GetComponent<CooltimeButton>();
		
		_labelUnitCountLv.text = "Level " + _unitCountLv.ToString();
		_labelUnitDigGoldLv.text = "Level " + _unitDigGoldLv.ToString();
		_labelUnitSpeedLv.text = "Level " + _unitSpeedLv.ToString();
		_labelUnitDigTimeLv.text = "Level " + _unitDigTimeLv.ToString();
		_labelUnitCriRateLv.text = "Level " + _unitCriRateLv.ToString();
		_labelSkillCooltimeLv.text = "Level " + _skillCooltimeLv.ToString();
		_labelHomeLevelLv.text = "Level " + _homeLevelLv.ToString();
		_labelFeverChargeLv.text = "Level " + _feverChargeLv.ToString();
		
		// Labels switch to MAX once a level reaches its cap; speed and dig time compare against
		// the 999 cap.
		if(_unitCountLv >= _stateMaxLevel){
			_labelUnitCountLv.text = "MAX";
		}
		if(_unitSpeedLv >= _stateMaxLevelB){
			_labelUnitSpeedLv.text = "MAX";
		}
		if(_unitDigGoldLv >= _stateMaxLevel){
			_labelUnitDigGoldLv.text = "MAX";
		}
		if(_unitDigTimeLv >= _stateMaxLevelB){
			_labelUnitDigTimeLv.text = "MAX";
		}
		if(_unitCriRateLv >= _stateMaxLevel){
			_labelUnitCriRateLv.text = "MAX";
		}
		if(_skillCooltimeLv >= _stateMaxLevel){
			_labelSkillCooltimeLv.text = "MAX";
		}
		if(_homeLevelLv >= _stateMaxLevel){
			_labelHomeLevelLv.text = "MAX";
		}
		if(_feverChargeLv >= _stateMaxLevel){
			_labelFeverChargeLv.text = "MAX";
		}
		
		//Ui Info
		AllNeedGoldCount();
		BuffUiInfo();
		
		//Inside Ui Info
		_ingameLabel[0].text = _unitDigGold.ToString();
		_ingameLabel[1].text = _tapGold.ToString();

		//SkillCooltime
		_bnSkill._speed = _skillCooltime;
		
		//OverUnitGold
		_unitOverCount = 0;
		_isUnitOverCount = false;

		//HeroObj
		_heroObjGroup = GameObject.Find("Unit_Hero_Group").GetComponent<ObjectLink>();
		
		//Sound
		_soundDataAssetLink = GameObject.Find("SoundDataAssetLink").GetComponent<SoundDataAssetLink>();
		_audio = this.GetComponent<AudioSource>();
		
		//Background
		_currentBgNum = 0;
		_bgGroup = GameObject.Find("Bg_Group").GetComponent<ObjectLink>();

		// Shows the mothership model that matches the loaded level. This needs
		// _motherShipObjGroup, which is found earlier in Awake.
		MotherShipSizeCheck();
	}

	/// <summary>
	/// Raised after unit speed, dig gold, dig time or crit rate change, so listeners can reread the
	/// public stat fields. Each raise checks for null because there may be no subscribers.
	/// </summary>
	public delegate void StateChange();
	public static event StateChange _stateChange;
	
	private void Start () {
		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// The over-unit counter stays hidden until SpawnUnit or UnitCountAdd finds units past the
		// fiftieth.
		_labelOverUnitCount.gameObject.SetActive(false);
		
		StartCoroutine(SpawnUnit());
		
		// RebirthMgr gets the availability check and the formatted text by SendMessage, using
		// method names as strings.
		RebirthMgr._rebirthMgr.SendMessage("CanRebirthCheck");
		string _rebirthInfo = RebirthInfo();
		RebirthMgr._rebirthMgr.SendMessage("CallRebirthInfo", _rebirthInfo);
		
		BgmCall();
		
		StartCoroutine(ShowTutorialTap());
		StartCoroutine(SubmitHeroCountGold());
		
		StartCoroutine(BgLoopStart());
	}
	
	//Gold
	public void SubmitGold(){
		BigNumberAdd(_unitDigGold);
		
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());

		MyGoldToTextLabel();
	}
	/// <summary>
	/// Pays for units counted past the 50 spawned as objects. Each round waits digTime + speed
	/// seconds (at least 1), then adds _unitOverCount × _unitDigGold; for example, 12 extra units ×
	/// 100 = 1,200. The delay and amount are read again every round, so later upgrades take effect.
	/// </summary>
	private IEnumerator SubmitGoldOverUnit(){
		float _delayTime = _unitDigTime + _unitSpeed;
		if(_delayTime < 1){
			_delayTime = 1;
		}
		yield return new WaitForSeconds(_delayTime);
		long _overUnitDigGold = _unitOverCount * _unitDigGold;
		
		BigNumberAdd(_overUnitDigGold);
		
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
		
		MyGoldToTextLabel();
		
		// Starts itself again, so payments keep coming while this object runs.
		StartCoroutine(SubmitGoldOverUnit());
	}
	
	/// <summary>
	/// Adds tap gold and redraws, but writes nothing to PlayerPrefs. The balance is saved by the
	/// next call that saves, such as the one-second loop.
	/// </summary>
	public void SubmitTapGold(){
		BigNumberAdd(_tapGold);
		MyGoldToTextLabel();
		
		// The gold effect is cloned under Panel_Main at a fixed local position and unit scale.
		GameObject _clone = Instantiate(_eventFx[2]) as GameObject;
		_clone.transform.parent = GameObject.Find("Panel_Main").transform;
		_clone.transform.localScale = new Vector3(1,1,1);
		_clone.transform.localPosition = new Vector3(-10,-20,0);
		_clone.SetActive(true);
	}
	
	/// <summary>
	/// Every second, adds units × tap gold / 2 with integer division, but at least 1. For example,
	/// 10 units × 45 / 2 = 225, and 3 × 1 / 2 = 0 becomes 1. It then saves and starts itself again.
	/// </summary>
	private IEnumerator SubmitHeroCountGold(){
		yield return new WaitForSeconds(1);
		
		long _oneSecHeroCountGold = _unitCount * _tapGold / 2;
		if(_oneSecHeroCountGold < 1){
			_oneSecHeroCountGold = 1;
		}
		
		BigNumberAdd(_oneSecHeroCountGold);
		
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
		
		MyGoldToTextLabel();
		
		StartCoroutine(SubmitHeroCountGold());
	}
	
	/// <summary>
	/// The upgrade methods call CanGoldSpend before this. BigNumberSubtract itself has no balance
	/// check.
	/// </summary>
	public void SpendGold(long _value){
		BigNumberSubtract(_value);
		
		MyGoldToTextLabel();
		
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
	}
	
	/// <summary>
	/// Callers compare the price with _myRuby before calling; this method only subtracts, saves and
	/// redraws.
	/// </summary>
	public void SpendRuby(long _value){
		_myRuby -= _value;
		
		PlayerPrefs.SetString("MyRuby", _myRuby.ToString());

		_labelMyRuby.text = _myRuby.ToString("###,###");
		if(_myRuby == 0){
			_labelMyRuby.text = "0";	
		}
	}
	
	/// <summary>
	/// The amount gained is scaled by the step mode: MyLevelUp(1) adds 1 in single mode and 10 in
	/// ten-step mode. Any other _addLevelCount value adds 0.
	/// </summary>
	public void MyLevelUp(int _value){
		int _valueResult = 0;
		if(_addLevelCount == 1){
			_valueResult = _value;
		}
		if(_addLevelCount == 10){
			_valueResult = _value * 10;
		}
		_myLevel += _valueResult;
		
		PlayerPrefs.SetString("MyLevelLong", _myLevel.ToString());

		_labelMyLevel.text = "Lv." + _myLevel.ToString("###,###");
		
		RebirthMgr._rebirthMgr.SendMessage("CanRebirthCheck");
		// The achievement check receives the level as an int, and only while the level is below
		// 100,000.
		if(_myLevel < 100000){
			AchieveMgr._achieveMgr.CheckAchieveData(0, (int)_myLevel);
		}
		// Sent on every level gain at 110 or more until _rateIt is set.
		if(!_rateIt && _myLevel >= 110){
			GameObject.Find("RatePopupMgr").SendMessage("OpenRatePopup");	
		}
		  
		MotherShipSizeCheck();
	}
	
	//FeverCharge
	public void FeverCharge(){
		_feverCount += _feverCharge;
		_labelFeverCount.text = _feverCount.ToString();
		if(_feverCount >= 100){
			long _feverGoldAll = _unitCount * _unitDigGold;
			SubmitEventGold(_feverGoldAll);

			_feverCount = 0;
			_labelFeverCount.text = "0";

			StartCoroutine(ShowFeverMessage(_feverGoldAll.ToString("###,###")));
		}
	}
	
	//Achievement Event
	public void SubmitEventGold(long _value){
		// Pays _value as given: fever and kingdom gold already carry the earn buff, and the gold
		// bought for rubies is multiplied by it before it is passed, e.g. 500,000 × 3 = 1,500,000.
		BigNumberAdd(_value);
		
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
		
		MyGoldToTextLabel();
	}
	/// <summary>
	/// Rubies are capped at _limitGold, then saved and redrawn with the same zero fallback as
	/// SpendRuby.
	/// </summary>
	public void SubmitEventRuby(int _value){
		_myRuby += _value;
		if(_myRuby > _limitGold){
			_myRuby = _limitGold;	
		}
		
		PlayerPrefs.SetString("MyRuby", _myRuby.ToString());

		_labelMyRuby.text = _myRuby.ToString("###,###");
		if(_myRuby == 0){
			_labelMyRuby.text = "0";	
		}
	}
	
	/// <summary>
	/// Offline earnings: half of one dig of all units for each minute away (PlayTimeMgr passes
	/// minutes). Gaps under 3 minutes pay nothing. For example, 100 min × 20 dig gold × 5 units ×
	/// 0.5 = 5,000; the earn buff is already part of dig gold.
	/// </summary>
	public void SubmitDelayTimeGold(float _delayTime){
		if(_delayTime >= 3){
			long _earnGold = (long)((_delayTime * _unitDigGold * _unitCount)*0.5f);
			BigNumberAdd(_earnGold);
		
			PlayerPrefs.SetString("MyGold", _myGold.ToString());
			PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
		
			MyGoldToTextLabel();
			
			// The paid amount is shown for 2 seconds in the offline-earnings label.
			StartCoroutine(ShowDelayTimeGoldMessage(_earnGold.ToString("###,###")));
		}
	}
	
	//Unit Add
	private IEnumerator SpawnUnit(){
		long _cloneUnitCount = _unitCount;
		yield return new WaitForSeconds(1);
		
		for(int i=0; i<_cloneUnitCount; i++){
			if(i < 50){
				yield return new WaitForSeconds(0.1f);

				_unitObj = RandomHeroObjCall();
				GameObject _clone = Instantiate(_unitObj) as GameObject;
				_clone.GetComponent<UnitMove>()._unitNum = _unitCountCurrent;
				_clone.name = "Unit_" + i.ToString();
				_clone.tag = "Hero";
				_clone.GetComponent<UnitMove>().enabled = true;
				_clone.SetActive(true);
				_unitCountCurrent += 1;
			}
			else if(i >= 50){
				_unitOverCount += 1;
			}
		}
		// The overflow loop and counter label are started only if units past 50 exist and no loop
		// is running yet.
		if(_unitOverCount > 0 && !_isUnitOverCount){
			_isUnitOverCount = true;
			StartCoroutine(SubmitGoldOverUnit());
			_labelOverUnitCount.text = "+" + _unitOverCount.ToString();
			_labelOverUnitCount.gameObject.SetActive(true);
		}
	}
	
	//Levelup Event
	private void UnitCountAdd(){
		if(_unitCountLv < _stateMaxLevel){
			long _countResult = LevelupGoldCount(_unitCountLv);
	
			if(SystemMgr._systemMgr.CanGoldSpend(_countResult)){
				SpendGold(_countResult);
				
				_unitCountLv += _addLevelCount;
				PlayerPrefs.SetInt("UnitCount", _unitCountLv);
				_unitCount = UnitCount(_unitCountLv);
		
				// One unit per added level. The test reads _unitCount after it already includes
				// the new levels: going from 45 to 55 in ten-step mode adds all ten to
				// _unitOverCount and creates no objects.
				for(int i=0; i<_addLevelCount; i++){
					if(_unitCount < 50){
						
						_unitObj = RandomHeroObjCall();
						GameObject _clone = Instantiate(_unitObj) as GameObject;
						_clone.GetComponent<UnitMove>()._unitNum = _unitCountCurrent;
						_clone.tag = "Hero";
						_clone.GetComponent<UnitMove>().enabled = true;
						_clone.SetActive(true);
						_unitCountCurrent += 1;
					}
					else if(_unitCount >= 50){
						_unitOverCount += 1;
					
						if(!_isUnitOverCount){
							_isUnitOverCount = true;
							StartCoroutine(SubmitGoldOverUnit());
						}
						_labelOverUnitCount.text = "+" + _unitOverCount.ToString();
						_labelOverUnitCount.gameObject.SetActive(true);
					}
				}
				
				_labelUnitCountLv.text = "Level " + _unitCountLv.ToString();
				// The price label is recomputed at the new level, so it shows the cost of the next
				// step.
				_labelUnitCountGold.text = LevelupGoldCount(_unitCountLv).ToString("###,###");
				
				if(_unitCountLv >= _stateMaxLevel){
					_labelUnitCountLv.text = "MAX";
				}
				
				// Texts come from the language table by key; both message parts use the same key
				// here.
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_0"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_0"];
				StartCoroutine(ShowLevelupMessage(_kind, _unitCountLv.ToString(), _kindInfo, _unitCount.ToString()));
				// Effect slot 0 matches this upgrade's button in _levelupBn.
				LevelupFxEvent(0);
				// The overall level rises by 1 or 10, depending on step mode.
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// Capped at 999 instead of 99990, and raises _stateChange after the new speed is set.
	/// </summary>
	private void UnitSpeedUp(){
		if(_unitSpeedLv < _stateMaxLevelB){
			long _speedResult = LevelupGoldCount(_unitSpeedLv);
			
			if(SystemMgr._systemMgr.CanGoldSpend(_speedResult)){
				SpendGold(_speedResult);
				
				_unitSpeedLv += _addLevelCount;
				PlayerPrefs.SetInt("UnitSpeed", _unitSpeedLv);
				_unitSpeed = UnitSpeed(_unitSpeedLv);
				
				if(_stateChange != null) _stateChange();
				
				_labelUnitSpeedLv.text = "Level " + _unitSpeedLv.ToString();
				_labelUnitSpeedGold.text = LevelupGoldCount(_unitSpeedLv).ToString("###,###");
				
				if(_unitSpeedLv >= _stateMaxLevelB){
					_labelUnitSpeedLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_1"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_1"];
				StartCoroutine(ShowLevelupMessage(_kind, _unitSpeedLv.ToString(), _kindInfo, _unitSpeed.ToString()));
				LevelupFxEvent(1);
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// Also refreshes the in-game dig-gold label, because _ingameLabel[0] shows this stat.
	/// </summary>
	private void UnitDigGoldUp(){
		if(_unitDigGoldLv < _stateMaxLevel){
			long _digGoldResult = LevelupGoldCount(_unitDigGoldLv);
			
			if(SystemMgr._systemMgr.CanGoldSpend(_digGoldResult)){
				SpendGold(_digGoldResult);
				
				_unitDigGoldLv += _addLevelCount;
				PlayerPrefs.SetInt("UnitDigGold", _unitDigGoldLv);
				_unitDigGold = UnitDigGold(_unitDigGoldLv);
				
				if(_stateChange != null) _stateChange();
				
				_labelUnitDigGoldLv.text = "Level " + _unitDigGoldLv.ToString();
				_labelUnitDigGoldGold.text = LevelupGoldCount(_unitDigGoldLv).ToString("###,###");
				
				if(_unitDigGoldLv >= _stateMaxLevel){
					_labelUnitDigGoldLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_2"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_2"];
				StartCoroutine(ShowLevelupMessage(_kind, _unitDigGoldLv.ToString(), _kindInfo, _unitDigGold.ToString()));
				LevelupFxEvent(2);
				
				_ingameLabel[0].text = _unitDigGold.ToString();
				
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// Capped at 999, like unit speed.
	/// </summary>
	private void UnitDigTimeUp(){
		if(_unitDigTimeLv < _stateMaxLevelB){
			long _digTimeResult = LevelupGoldCount(_unitDigTimeLv);
			
			if(SystemMgr._systemMgr.CanGoldSpend(_digTimeResult)){
				SpendGold(_digTimeResult);	
			
				_unitDigTimeLv += _addLevelCount;
				PlayerPrefs.SetInt("UnitDigTime", _unitDigTimeLv);
				_unitDigTime = UnitDigTime(_unitDigTimeLv);
				
				if(_stateChange != null) _stateChange();
				
				_labelUnitDigTimeLv.text = "Level " + _unitDigTimeLv.ToString();
				_labelUnitDigTimeGold.text = LevelupGoldCount(_unitDigTimeLv).ToString("###,###");
				
				if(_unitDigTimeLv >= _stateMaxLevelB){
					_labelUnitDigTimeLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_3"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_3"];
				StartCoroutine(ShowLevelupMessage(_kind, _unitDigTimeLv.ToString(), _kindInfo, _unitDigTime.ToString()));
				LevelupFxEvent(3);
				
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// The message shows the new crit rate with a percent sign.
	/// </summary>
	private void UnitCriRateUp(){
		if(_unitCriRateLv < _stateMaxLevel){
			long _criRateResult = LevelupGoldCount(_unitCriRateLv);
			
			if(SystemMgr._systemMgr.CanGoldSpend(_criRateResult)){
				SpendGold(_criRateResult);		
			
				_unitCriRateLv += _addLevelCount;
				PlayerPrefs.SetInt("UnitCriRate", _unitCriRateLv);
				_unitCriRate = UnitCriRate(_unitCriRateLv);
				
				if(_stateChange != null) _stateChange();
				
				_labelUnitCriRateLv.text = "Level " + _unitCriRateLv.ToString();
				_labelUnitCriRateGold.text = LevelupGoldCount(_unitCriRateLv).ToString("###,###");
				
				if(_unitCriRateLv >= _stateMaxLevel){
					_labelUnitCriRateLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_4"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_4"];
				StartCoroutine(ShowLevelupMessage(_kind, _unitCriRateLv.ToString(), _kindInfo, _unitCriRate.ToString() + "%"));
				LevelupFxEvent(4);
				
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// Pushes the new cooltime value to the skill button, which reads it as _speed.
	/// </summary>
	private void SkillCooltimeDown(){
		if(_skillCooltimeLv < _stateMaxLevel){
		
			long _cooltimeResult = LevelupGoldCount(_skillCooltimeLv);
			
			if(SystemMgr._systemMgr.CanGoldSpend(_cooltimeResult)){
				SpendGold(_cooltimeResult);
				
				_skillCooltimeLv += _addLevelCount;
				PlayerPrefs.SetInt("SkillCooltime", _skillCooltimeLv);
				_skillCooltime = SkillCooltime(_skillCooltimeLv);
				
				//SkillCooltime
				_bnSkill._speed = _skillCooltime;
				
				_labelSkillCooltimeLv.text = "Level " + _skillCooltimeLv.ToString();
				_labelSkillCooltimeGold.text = LevelupGoldCount(_skillCooltimeLv).ToString("###,###");
				
				if(_skillCooltimeLv >= _stateMaxLevel){
					_labelSkillCooltimeLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_5"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_5"];
				StartCoroutine(ShowLevelupMessage(_kind, _skillCooltimeLv.ToString(), _kindInfo, _skillCooltime.ToString() + "sec"));
				LevelupFxEvent(5);
				
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// Home level drives tap gold, so both are updated together with the in-game tap label.
	/// </summary>
	private void HomeLevelUp(){
		if(_homeLevelLv < _stateMaxLevel){		
			long _homeLevelResult = LevelupGoldCount(_homeLevelLv);
		
			if(SystemMgr._systemMgr.CanGoldSpend(_homeLevelResult)){
				SpendGold(_homeLevelResult);
				
				_homeLevelLv += _addLevelCount;
				PlayerPrefs.SetInt("HomeLevel", _homeLevelLv);
				_homeLevel = HomeLevel(_homeLevelLv);
				_tapGold = _homeLevel;
				
				_ingameLabel[1].text = _tapGold.ToString();
				
				_labelHomeLevelLv.text = "Level " + _homeLevelLv.ToString();
				_labelHomeLevelGold.text = LevelupGoldCount(_homeLevelLv).ToString("###,###");
				
				if(_homeLevelLv >= _stateMaxLevel){
					_labelHomeLevelLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_6"];
				string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_6"];
				StartCoroutine(ShowLevelupMessage(_kind, _homeLevelLv.ToString(), _kindInfo, _homeLevel.ToString()));
				LevelupFxEvent(6);
				
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	/// <summary>
	/// Raises how much each FeverCharge() call adds to the gauge.
	/// </summary>
	private void FeverChargeUp(){
		if(_feverChargeLv < _stateMaxLevel){
			long _feverChargeResult = LevelupGoldCount(_feverChargeLv);	
			
			if(SystemMgr._systemMgr.CanGoldSpend(_feverChargeResult)){
				SpendGold(_feverChargeResult);
				
				_feverChargeLv += _addLevelCount;
				PlayerPrefs.SetInt("FeverCharge", _feverChargeLv);
				_feverCharge = FeverCharge(_feverChargeLv);
		
				_labelFeverChargeLv.text = "Level " + _feverChargeLv.ToString();
				_labelFeverChargeGold.text = LevelupGoldCount(_feverChargeLv).ToString("###,###");
				
				if(_feverChargeLv >= _stateMaxLevel){
					_labelFeverChargeLv.text = "MAX";
				}
				
				string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_7"];
			 	string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_7"];
				StartCoroutine(ShowLevelupMessage(_kind, _feverChargeLv.ToString(), _kindInfo, _feverCharge.ToString()));
				LevelupFxEvent(7);
				
				MyLevelUp(1);
				
				SoundPlayLevelup();
			}
			else{	
				StartCoroutine(ShowGoldLessMessage ());
			}
		}
	}
	
	//Buff event
	private void BuffUpEarnGoldUp(){		
		int _buffEarnGoldResult = BuffEarnGoldUpLvupGoldCount(_buffEarnGoldUpLv);
		
		if(_buffEarnGoldResult <= _myRuby && _buffEarnGoldUpLv < 6){
			SpendRuby(_buffEarnGoldResult);
			
			_buffEarnGoldUpLv += 1;
			PlayerPrefs.SetInt("BuffEarnGoldUp", _buffEarnGoldUpLv);
			_buffEarnGoldUp = BuffEarnGoldUp(_buffEarnGoldUpLv);
			
			_allBuffEarnGoldUp = AllBuffEarnGoldUp();
			
			// Dig gold and tap gold are recomputed because their formulas multiply by
			// _allBuffEarnGoldUp.
			_unitDigGold = UnitDigGold(_unitDigGoldLv);
			_ingameLabel[0].text = _unitDigGold.ToString();
			
			_homeLevel = HomeLevel(_homeLevelLv);
			_tapGold = _homeLevel;
			_ingameLabel[1].text = _tapGold.ToString();
			
			BuffUiInfo();
			
			// Closes the shop by sending OnClick to its close button.
			GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
			
			// Buying a buff also raises the overall level, scaled by the step mode.
			MyLevelUp(1);
			string _kind = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_39"];
			string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_43"];
			
			StartCoroutine(ShowLevelupMessage(_kind + " " + _kindInfo, _buffEarnGoldUpLv.ToString(), _kind, "x" + _buffEarnGoldUp.ToString() ));
		}
		else if(_buffEarnGoldUpLv < 6){
			StartCoroutine(ShowGoldLessMessage ());	
		}
	}
	
	/// <summary>
	/// Same flow as BuffUpEarnGoldUp, but for the cost discount. AllNeedGoldCount then reprices
	/// every upgrade label with the new factor.
	/// </summary>
	private void BuffUpLvupGoldDown(){		
		int _buffEarnGoldResult = BuffLvupGoldDownLvupGoldCount(_buffLvupGoldDownLv);
		
		if(_buffEarnGoldResult <= _myRuby && _buffLvupGoldDownLv < 6){
			SpendRuby(_buffEarnGoldResult);
			
			_buffLvupGoldDownLv += 1;
			PlayerPrefs.SetInt("BuffLvupGoldDown", _buffLvupGoldDownLv);
			_buffLvupGoldDown = BuffLvupGoldDown(_buffLvupGoldDownLv);
			
			_allBuffLvupGoldDown = AllBuffLvupGoldDown();
			
			AllNeedGoldCount();
			
			BuffUiInfo();
			
			GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
			
			MyLevelUp(1);
			// The message shows the discount as a percentage; level 3 gives (1 - 0.7) × 100 = 30.
			string _buffDed = ((1f - BuffLvupGoldDown(_buffLvupGoldDownLv)) * 100f).ToString();
			
			string _kindInfo = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_41"];
			StartCoroutine(ShowLevelupMessage(_kindInfo , _buffLvupGoldDownLv.ToString(), _kindInfo, _buffDed + "%" ));
		}
		else if(_buffLvupGoldDownLv < 6){
			StartCoroutine(ShowGoldLessMessage ());	
		}
	}
	
	//Gold Buy Event
	private void BuyGoldA(){
		long _rubyResult = 5;
		long _goldResult = 500000;
		
		if(_rubyResult <= _myRuby){
			SpendRuby(_rubyResult);
			
			SubmitEventGold(_goldResult * _allBuffEarnGoldUp);
			
			GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
			
			
			string _assetName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_55"];
			StartCoroutine(ShowAssetAddMessage(_assetName, _goldResult));
		}
		else{
			StartCoroutine(ShowGoldLessMessage ());	
		}
	}
	
	/// <summary>
	/// Costs 20 rubies and pays 10,000,000 × the earn multiplier; the message shows the base
	/// amount.
	/// </summary>
	private void BuyGoldB(){
		long _rubyResult = 20;
		long _goldResult = 10000000;
		
		if(_rubyResult <= _myRuby){
			SpendRuby(_rubyResult);
			
			SubmitEventGold(_goldResult * _allBuffEarnGoldUp);
			
			GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
			
			string _assetName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_55"];
			StartCoroutine(ShowAssetAddMessage(_assetName, _goldResult));
		}
		else{
			StartCoroutine(ShowGoldLessMessage ());	
		}
	}
	
	//Ruby Buy Event
	private void BuyRubyA(){
		int _rubyResult = 100;
		
		SubmitEventRuby(_rubyResult);
		
		GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
		
		string _assetName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_56"];
		StartCoroutine(ShowAssetAddMessage(_assetName, _rubyResult));
	}
	private void BuyRubyB(){
		int _rubyResult = 1500;
		
		SubmitEventRuby(_rubyResult);
		
		GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
		
		string _assetName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_56"];
		StartCoroutine(ShowAssetAddMessage(_assetName, _rubyResult));
	}
	private void BuyRubyC(){
		int _rubyResult = 5000;
		
		SubmitEventRuby(_rubyResult);
		
		GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
		
		string _assetName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_56"];
		StartCoroutine(ShowAssetAddMessage(_assetName, _rubyResult));
	}
	private void BuyFreeRuby(){
		int _rubyResult = 1;
		
		SubmitEventRuby(_rubyResult);
		
		GameObject.Find("Bn_ShopClose").SendMessage("OnClick");
		
		string _assetName = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_56"];
		StartCoroutine(ShowAssetAddMessage(_assetName, _rubyResult));
	}
	
	//Skill Event
	private IEnumerator SkillEvent(){
		_bnSkill.SendMessage("ButtonDisable");
		
		float _time = 20f;
		float _delay = 0.2f;
		
		_bnSkill.SendMessage("SkillDuringTimeUpdate", _time);
		
		// Ship visual 6 is shown below level 300, and visual 7 from level 300 on; visual 8 is
		// shown in both cases.
		if(_myLevel < 300){
			_motherShipObjGroup._object[6].SetActive(true);	
		}
		else if(_myLevel >= 300){
			_motherShipObjGroup._object[7].SetActive(true);	
		}
		_motherShipObjGroup._object[8].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		for(int i = 0; i < 100; i++){
			BigNumberAdd(_tapGold);
			if(_myGold > _limitGold){
				_myGold = _limitGold;	
			}
			MyGoldToTextLabel();
			_ingameLabel[1].text = _tapGold.ToString();
			
			GameObject _clone = Instantiate(_eventFx[2]) as GameObject;
			_clone.transform.parent = GameObject.Find("Panel_Main").transform;
			_clone.transform.localScale = new Vector3(1,1,1);
			_clone.transform.localPosition = new Vector3(20,-20,0);
			_clone.SetActive(true);
			
			GameObject _cloneB = Instantiate(_motherShipObjGroup._object[9]) as GameObject;
			_cloneB.transform.localScale = new Vector3(1,1,1);
			float _randomX = Random.Range(-7f,7f);
			// Each spawned object lands at a random x from -7 to 7 and a random z between 3 and 6.
			float _randomZ = Random.Range(6f,3f);
			_cloneB.transform.localPosition = new Vector3(_randomX,0,_randomZ);
			_cloneB.SetActive(true);
			
			yield return new WaitForSeconds(_delay);
			
			_time -= _delay;
			_bnSkill.SendMessage("SkillDuringTimeUpdate", _time);
			if(i == 10){
				PlayerPrefs.SetString("MyGold", _myGold.ToString());
				PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
			}
		}
		PlayerPrefs.SetString("MyGold", _myGold.ToString());
		PlayerPrefs.SetString("MyGoldB", _myGoldB.ToString());
		_bnSkill.SendMessage("CooltimeRestart");
		
		// Both ship variants are hidden because either one may have been shown.
		_motherShipObjGroup._object[6].SetActive(false);
		_motherShipObjGroup._object[7].SetActive(false);
		_motherShipObjGroup._object[8].SetActive(false);
	}
	
	//MessageUi
	private IEnumerator ShowLevelupMessage(string _kind, string _lv, string _kindInfo, string _value){
		string _levelupText = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_62"];
		_labelLevelupMessage.text = _kind + " " + _levelupText + " Lv." + _lv;
		_labelLevelupMessage.text += "\n" + _kindInfo + " : " + _value;
		_levelupMessageGroup.transform.localPosition = new Vector3(0,245,0);
		
		yield return new WaitForSeconds(2);
		
		_levelupMessageGroup.transform.localPosition = new Vector3(0,900,0);
	}
	
	private IEnumerator ShowFeverMessage(string _value){
		string _earnGold = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_58"];
		_labelFeverMessage.text = _value + " " + _earnGold;
		_feverMessageGroup.transform.localPosition = new Vector3(0,435,0);
		
		yield return new WaitForSeconds(2);
		
		_feverMessageGroup.transform.localPosition = new Vector3(0,1100,0);
	}
	
	/// <summary>
	/// This message uses fixed text rather than the language table.
	/// </summary>
	private IEnumerator ShowSkillMessage(string _value){
		_labelSkillMessage.text = "모든 용사들을 전멸시켰습니다.!\n";
		_labelSkillMessage.text += "보상으로 " + _value + " 금화를 획득하였습니다.";
		_skillMessageGroup.transform.localPosition = new Vector3(0,65,0);
		
		yield return new WaitForSeconds(2);
		
		_skillMessageGroup.transform.localPosition = new Vector3(0,1500,0);
	}
	
	private IEnumerator ShowDelayTimeGoldMessage(string _value){
		_labelDelayTimeGold.text = _value;
		_labelDelayTimeGold.transform.localPosition = new Vector3(0,230,0);
		
		yield return new WaitForSeconds(2);
		
		_labelDelayTimeGold.transform.localPosition = new Vector3(0,1700,0);
	}
	
	private IEnumerator ShowGoldLessMessage(){
		_goldLessMessageGroup.transform.localPosition = new Vector3(0,10,0);
		
		yield return new WaitForSeconds(2);
		
		_goldLessMessageGroup.transform.localPosition = new Vector3(0,1300,0);
	}
	
	/// <summary>
	/// Moves the label with its SpringPosition: in to x 0, then out to x -1500 after 2 seconds.
	/// </summary>
	private IEnumerator ShowAssetAddMessage(string _what, long _value){
		_labelAssetAddMessage.text = _value.ToString("###,###") + " " + _what;
		
		SpringPosition _springObj = _labelAssetAddMessage.GetComponent<SpringPosition>();
		_springObj.target = new Vector3(0,230,0);
		_springObj.enabled = true;
		
		yield return new WaitForSeconds(2);
		
		_springObj.target = new Vector3(-1500,230,0);
		_springObj.enabled = true;
	}

	//Fx Event
	private void LevelupFxEvent(int _what){
		GameObject _clone = Instantiate(_eventFx[0]) as GameObject;
		_clone.transform.parent = GameObject.Find("ButtonGroup_Down").transform;
		_clone.transform.localScale = new Vector3(1,1,1);
		_clone.transform.localPosition = _levelupBn[_what].transform.localPosition;
		_clone.SetActive(true);
	}
	
	//Tutorial Event
	private IEnumerator ShowTutorialTap(){
		yield return new WaitForSeconds(3);
		_tutorialTap.transform.localPosition = new Vector3(0,1900,0);
		_tutorialTap.SetActive(false);
	}
	
	//State
	private int UnitCount(int _lv){
		int _result = 0;
		_result = _lv;		
		return _result;	
	}
	/// <summary>
	/// Level × 2 × digit count × earn multiplier. For example, level 25 with multiplier 3 gives 25
	/// × 2 × 2 × 3 = 300. Level 0 gives 0.
	/// </summary>
	private long UnitDigGold(int _lv){
		long _result = 0;
		int _digitCount = _lv.ToString().Length;
		_result = _lv * 2 * _digitCount * _allBuffEarnGoldUp;			
		return _result;	
	}
	/// <summary>
	/// Starts at 10 and drops 0.01 per level, with 0.01 as the floor: level 500 gives 5.0.
	/// </summary>
	private float UnitSpeed(int _lv){
		float _result = 10;		
		_result -= _lv *0.01f;
		if(_result < 0.01f){
			_result = 0.01f;	
		}
		return _result;
	}
	/// <summary>
	/// Same curve as UnitSpeed: level 300 gives 7.0.
	/// </summary>
	private float UnitDigTime(int _lv){
		float _result = 10;		
		_result -= _lv *0.01f;
		if(_result < 0.01f){
			_result = 0.01f;	
		}
		return _result;
	}
	/// <summary>
	/// Starts at 5 and adds 0.2 per level: level 10 gives 7.
	/// </summary>
	private float UnitCriRate(int _lv){
		float _result = 0;		
		_result = 5 + _lv *0.2f;
		return _result;
	}
	/// <summary>
	/// Level × digit count × earn multiplier. For example, level 150 with multiplier 1 gives 150 ×
	/// 3 = 450.
	/// </summary>
	private long HomeLevel(int _lv){
		long _result = 0;
		int _digitCount = _lv.ToString().Length;
		_result = _lv * _digitCount * _allBuffEarnGoldUp;
		return _result;		
	}
	/// <summary>
	/// A quarter point per level: level 8 adds 2 per call, so 50 calls fill the gauge.
	/// </summary>
	private float FeverCharge(int _lv){
		float _result = 0;
		_result = _lv * 0.25f;
		return _result;
	}
	/// <summary>
	/// Starts at 0.008 and adds 0.0005 per level: level 10 gives 0.013.
	/// </summary>
	private float SkillCooltime(int _lv){
		float _result = 0;
		_result = 0.008f + _lv * 0.0005f;
		return _result;
	}
	/// <summary>
	/// Price of the next step from level _lv. Levels 1 to 14 read _lvupGoldSet[_lv - 1]; higher
	/// levels use level³ × 43. Both are multiplied by the cost factor and truncated to long. For
	/// example, level 3 costs 40, and level 20 costs 8000 × 43 = 344,000 at factor 1. In ten-step
	/// mode the ten consecutive single prices are summed.
	/// </summary>
	private long LevelupGoldCount(int _lv){
		long _temp = _lv;
	    if(_addLevelCount == 10){
			_temp = _lv + 10; 
		}
		
		long _result = 0;
		
		// From index 14 on, table entries equal (index + 1)³ × 43; for example, 15³ × 43 =
		// 145,125. A ten-step sum starting at or below level 14 therefore reaches table values
		// that match the cubic formula.
		if(_lv <= 14){
			if(_addLevelCount == 1){
				_result = (long)(_lvupGoldSet[_lv-1] * _allBuffLvupGoldDown);
			}
			else if(_addLevelCount == 10){
				for(int i=0; i<10; i++){
					_result += (long)(_lvupGoldSet[_lv-1 + i] * _allBuffLvupGoldDown);
				}
			}
		}
		else if(_lv > 14){
			if(_addLevelCount == 1){
				// With single steps, _temp equals _lv, so this is level³ × 43 × factor.
				_result = (long)(_temp * _temp * _temp * 43 * _allBuffLvupGoldDown);
			}
			else if(_addLevelCount == 10){
				for(int i=0; i<10; i++){
					long _step = _lv + i;
					_result += (long)(_step*_step*_step*43*_allBuffLvupGoldDown);
				}
			}
		}
		return _result;
	}	
	
	//RubyBuy UI Need Ruby Count
	private int BuffEarnGoldUpLvupGoldCount(int _lv){
		int _result = 0;
		if(_lv == 1){
			_result = 50;	
		}
		else if(_lv == 2){
			_result = 100;	
		}
		else if(_lv == 3){
			_result = 300;	
		}
		else if(_lv == 4){
			_result = 600;	
		}
		else if(_lv == 5){
			_result = 1200;	
		}
		return _result;
	}
	/// <summary>
	/// Ruby price of the next discount level, for current levels 1 to 5. Any other level returns 0.
	/// </summary>
	private int BuffLvupGoldDownLvupGoldCount(int _lv){
		int _result = 0;
		if(_lv == 1){
			_result = 20;	
		}
		else if(_lv == 2){
			_result = 50;	
		}
		else if(_lv == 3){
			_result = 100;	
		}
		else if(_lv == 4){
			_result = 300;	
		}
		else if(_lv == 5){
			_result = 600;	
		}
		return _result;
	}
	
	//RubyBuy State
	private int BuffEarnGoldUp(int _lv){
		int _result = 0;
		_result = _lv;		
		return _result;	
	}
	/// <summary>
	/// Level 1 means no discount; levels above 1 give 1 - 0.1 × level (level 2 gives 0.8, level 5
	/// gives 0.5). Levels below 1 return 0.
	/// </summary>
	private float BuffLvupGoldDown(int _lv){
		float _result = 0;
		if(_lv == 1){
			_result = 1;
		}
		else if(_lv > 1){
			_result = 1-(0.1f * _lv);
		}
		return _result;	
	}
	
	//Rebirth State
	private int RebirthEarnGoldUp(int _lv){
		int _result = 0;
		_result = _lv;		
		return _result;	
	}
	/// <summary>
	/// Level 1 means no discount; levels above 1 give 1 - 0.01 × level, so level 4 gives 0.96.
	/// Levels below 1 return 0.
	/// </summary>
	private float RebirthLvupGoldDown(int _lv){
		float _result = 0;
		if(_lv == 1){
			_result = 1;
		}
		else if(_lv > 1){
			_result = 1-(0.01f * _lv);
		}
		return _result;	
	}
	
	//All Buff
	private long AllBuffEarnGoldUp(){
		long _result = 0;
		if(_buffEarnGoldUp == 1 || _rebirthEarnGoldUp == 1){
			_result = _buffEarnGoldUp * _rebirthEarnGoldUp;
		}
		else{
			_result = _buffEarnGoldUp + _rebirthEarnGoldUp;
		}	
		return _result;	
	}

	/// <summary>
	/// The two discounts stack by product: 0.8 × 0.97 = 0.776.
	/// </summary>
	private float AllBuffLvupGoldDown(){
		float _result = 0;
		_result = _buffLvupGoldDown * _rebirthLvupGoldDown;
		return _result;	
	}
	
	//Need Ui Info
	private void AllNeedGoldCount(){
		_labelUnitCountGold.text = LevelupGoldCount(_unitCountLv).ToString("###,###");
		_labelUnitDigGoldGold.text = LevelupGoldCount(_unitDigGoldLv).ToString("###,###");
		_labelUnitSpeedGold.text = LevelupGoldCount(_unitSpeedLv).ToString("###,###");
		_labelUnitDigTimeGold.text = LevelupGoldCount(_unitDigTimeLv).ToString("###,###");
		_labelUnitCriRateGold.text = LevelupGoldCount(_unitCriRateLv).ToString("###,###");
		_labelSkillCooltimeGold.text = LevelupGoldCount(_skillCooltimeLv).ToString("###,###");
		_labelHomeLevelGold.text = LevelupGoldCount(_homeLevelLv).ToString("###,###");
		_labelFeverChargeGold.text = LevelupGoldCount(_feverChargeLv).ToString("###,###");
	}
	
	/// <summary>
	/// Below level 6, each shop entry shows its ruby price and the effect of the next level. At 6
	/// or more it shows MAX and the current effect.
	/// </summary>
	private void BuffUiInfo(){
		string _earnGoldUpB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_39"];
		
		string _timesB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_43"];
		string _lvupGoldDownB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_44"];
		string _decreaseB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_40"];
		
		if(_buffEarnGoldUpLv < 6){
			_labelBuyBuffEarnGoldUpGold.text = BuffEarnGoldUpLvupGoldCount(_buffEarnGoldUpLv).ToString();
			string _result = BuffEarnGoldUp(_buffEarnGoldUpLv + 1).ToString();
			_labelBuyBuffEarnGoldUpInfo.text = _earnGoldUpB + " x" + _result + " " + _timesB;
		}
		if(_buffEarnGoldUpLv >= 6){
			_labelBuyBuffEarnGoldUpGold.text = "MAX";
			string _result = BuffEarnGoldUp(_buffEarnGoldUpLv).ToString();
			_labelBuyBuffEarnGoldUpInfo.text = _earnGoldUpB + " x" + _result + " " + _timesB;
		}
		
		if(_buffLvupGoldDownLv < 6){
			_labelBuyBuffLvupGoldDownGold.text = BuffLvupGoldDownLvupGoldCount(_buffLvupGoldDownLv).ToString();
			
			string _result = ((1f - BuffLvupGoldDown(_buffLvupGoldDownLv + 1)) * 100f ).ToString();
			_labelBuyBuffLvupGoldDownInfo.text = _lvupGoldDownB + " " + _result + "% " + _decreaseB;
		}
		if(_buffLvupGoldDownLv >= 6){
			_labelBuyBuffLvupGoldDownGold.text = "MAX";
			string _result = ((1f - BuffLvupGoldDown(_buffLvupGoldDownLv)) * 100f ).ToString();
			_labelBuyBuffLvupGoldDownInfo.text = _lvupGoldDownB + " " + _result + "% " + _decreaseB;
		}
	}
	
	/// <summary>
	/// Builds two sections split by "_" for RebirthMgr. The first shows _rebirthLv - 1 with the
	/// current earn multiplier and discount. The second shows _rebirthLv with the values for
	/// _rebirthLv + 1. Percentages use one decimal.
	/// </summary>
	private string RebirthInfo(){
		string _rebirthB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_32"];
		string _effectFiB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_38"];
		string _timesB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_39"];
		string _decreaseB = z_testLangugeLoad._languageDataLoad._languageDb["TRANS_41"];
		string _result = _rebirthB + ": " + (_rebirthLv - 1).ToString() + "\n";
		_result += _effectFiB + " " + _timesB + " x" + _rebirthEarnGoldUp.ToString() + " + ";
		_result += _decreaseB + " " + ((1f - _rebirthLvupGoldDown) * 100f).ToString("f1") + "%";
		_result += "_" + _rebirthB + ": " + (_rebirthLv).ToString() + "\n";
		_result += _effectFiB + " : " + _timesB + " x" + RebirthEarnGoldUp(_rebirthLv + 1).ToString() + " + ";
		_result += _decreaseB + " " + ((1f - RebirthLvupGoldDown(_rebirthLv + 1)) * 100f).ToString("f1") + "%";
		
		return _result;	
	}
	
	//Call Hero Object
	private GameObject RandomHeroObjCall(){
		GameObject _result = null;
		
		int _heroRandom = Random.Range(0, 6);
		_result = _heroObjGroup._object[_heroRandom];
		
		return _result;
	}
	
	/// <summary>
	/// Creates a separate looping music object at volume 0.3. The AudioSource is added before its
	/// clip is set, so the object is switched off and on afterwards to enable the source again with
	/// the clip in place.
	/// </summary>
	private void BgmCall(){
		GameObject _bgmObj = new GameObject("BGM");
		_bgmObj.AddComponent<AudioSource>();
		_bgmObj.GetComponent<AudioSource>().loop = true;
		_bgmObj.GetComponent<AudioSource>().clip = _soundDataAssetLink._soundDataAsset[0];
		_bgmObj.GetComponent<AudioSource>().volume = 0.3f;
		_bgmObj.SetActive(false);
		_bgmObj.SetActive(true);	
	}
	
	/// <summary>
	/// Clones the scene's Sound_Levelup object and enables its SoundCall on the copy.
	/// </summary>
	private void SoundPlayLevelup(){
		GameObject _levelupSoundOrigin = GameObject.Find("Sound_Levelup");
		GameObject _soundObj = Instantiate(_levelupSoundOrigin) as GameObject;
		_soundObj.GetComponent<SoundCall>().enabled = true;
	}
	
	/// <summary>
	/// The effect sounds share one AudioSource, so a new clip replaces one still playing.
	/// </summary>
	private void EffectSoundPlay(int _soundNum){
		_audio.clip = _soundDataAssetLink._soundDataAsset[_soundNum];
		_audio.Play();
	}
	
	private void EffectSoundPlayButton(){
		_audio.clip = _soundDataAssetLink._soundDataAsset[1];
		_audio.Play();
	}
	
	//GameQuit
	private void GameQuit(){
		Application.Quit();
	}
	
	//BGLoop
	private IEnumerator BgLoopStart(){
		int _random = Random.Range(0, _bgGroup._object.Length);
		
		for(int i = 0; i < _bgGroup._object.Length; i++){
			_bgGroup._object[i].SetActive(false);
		}
		_bgGroup._object[_random].SetActive(true);
		
		yield return new WaitForSeconds(60f);	
		
		StartCoroutine(BgLoopStart());
	}
	
	//MotherShip Size Check
	private void MotherShipSizeCheck(){
		for(int i=0; i<6; i++){
			_motherShipObjGroup._object[i].SetActive(false);
		}
		
		if(_myLevel < 50){
			_motherShipObjGroup._object[0].SetActive(true);
		}
		if(_myLevel >= 50 && _myLevel < 100){
			_motherShipObjGroup._object[1].SetActive(true);
		}
		if(_myLevel >= 100 && _myLevel < 300){
			_motherShipObjGroup._object[2].SetActive(true);
		}
		if(_myLevel >= 300 && _myLevel < 800){
			_motherShipObjGroup._object[3].SetActive(true);
		}
		if(_myLevel >= 800 && _myLevel < 1500){
			_motherShipObjGroup._object[4].SetActive(true);
		}
		if(_myLevel >= 1500){
			_motherShipObjGroup._object[5].SetActive(true);
		}
	}
	
	//Gold
	public bool CanGoldSpend(long _value){
		bool _result = false;
		
		if(_value <= _cutNumber){
			if(_myGoldB > 0 || _myGold >= _value){
				_result = true;
			}
			else{
				_result = false;
			}
		}
		else{
			long _valueB = _value/_cutNumber;
			if(_valueB < _myGoldB){
				_result = true;
			}
			else if(_valueB == _myGoldB){
				// Since _valueB × _cutNumber ≤ _value, this equals _value % _cutNumber, the part
				// of the price below 10^15.
				long _valueZero = _value % (_valueB * _cutNumber);
				
				if(_valueZero <= _myGold){
					_result = true;
				}
				else{
					_result = false;
				}
			}
			else{
				_result = false;
			}
		}
		return _result;
	}
	
	/// <summary>
	/// Adds and carries into the high part. For example, _myGold = 10^15 - 10 plus 25 gives
	/// _myGoldB + 1 and _myGold = 15. Values larger than 10^15 add their quotient to the high part
	/// and their remainder to the low part, carrying once if needed.
	/// </summary>
	private void BigNumberAdd(long _value){
		long _temp = _myGold + _value;
		
		if(_temp >= _cutNumber){
			if(_cutNumber >= _value){
				_myGoldB += (_myGold+_value)/_cutNumber;
		    	_myGold = (_myGold+_value) % _cutNumber;
			}
			else{
				_myGoldB += _value/_cutNumber;
				_myGold += _value % _cutNumber;
				if(_myGold >= _cutNumber){
					_myGoldB += 1;
					_myGold = _myGold - _cutNumber;
				}
			}
		}
		else{
			_myGold += _value;	
		}
		
		if(_myGoldB > _limitGold){
			_myGoldB = _limitGold;	
		}
	}
	
	/// <summary>
	/// Borrows from the high part when the low part is too small. For example, _myGold 100 with
	/// price 300 gives _myGoldB - 1 and _myGold = 100 + 10^15 - 300.
	/// </summary>
	private void BigNumberSubtract(long _value){
		if(_myGold < _value){
			if(_cutNumber >= _value){
				_myGoldB -= 1;
				_myGold += (_cutNumber - _value);
			}
			else{
				_myGoldB -= (_value/_cutNumber);
				_myGold -= _value % _cutNumber;
				
				if(_myGold < 0){
					_myGoldB -= 1;
					_myGold = _cutNumber + _myGold;	
				}
			}
		}
		else{
			_myGold = _myGold - _value;
		}
	}
	
	/// <summary>
	/// With no high part, shows the low part with thousands separators. Otherwise it shows the high
	/// part, a comma and the low part padded to fifteen digits. A negative high part matches
	/// neither branch and leaves the label empty.
	/// </summary>
	private void MyGoldToTextLabel(){
		string _goldResult = string.Empty;
		
		if(_myGoldB == 0){
			_goldResult = _myGold.ToString("###,###");	
		}
		else if(_myGoldB > 0){
			_goldResult = _goldResult + _myGoldB.ToString("###,###") + ",";
			_goldResult += _myGold.ToString(_formatString);
		}
		
		_labelMyGold.text = _goldResult;
	}
	
	//Add Level Count
	private void ToggleAddLevelupCount(){
		if(_addLevelCount == 1){
			_addLevelCount = 10;
			PlayerPrefs.SetInt("AddLevelCount", 10);
			AllNeedGoldCount();
			GameObject.Find("CheckMarkLvCount").GetComponent<UISprite>().spriteName = "checkOn";
		}
		else if(_addLevelCount == 10){
			_addLevelCount = 1;
			PlayerPrefs.SetInt("AddLevelCount", 1);
			AllNeedGoldCount();
			GameObject.Find("CheckMarkLvCount").GetComponent<UISprite>().spriteName = "checkOff";
		 }
		
		for(int i = 0; i < 7; i++){
			GameObject.Find("Kingdom" + i.ToString()).SendMessage("StateReset");
			GameObject.Find("Building" + i.ToString()).SendMessage("StateReset");
		}
	} 
	
	//KMB Make
	public static string KMBMaker(double num) {
		double _value;
		string _strValue;
        if (num < 1000){
            _value = num;
			_strValue = string.Empty;
		}
        else if (num < 1000000){
			_value = num/1000;
			_strValue = "K"; // Thousand
		}
        else if (num < 1000000000){
            _value = num/1000000;
			_strValue = "M"; // Million
		}
        else if (num < 1000000000000){
            _value = num/1000000000;
			_strValue = "B"; // Billion
		}
        else if (num < 1000000000000000){
            _value = num/1000000000000;
			_strValue = "T"; // Trillion
		}
        else if (num < 1000000000000000000){
            _value = num/1000000000000000;	
			_strValue = "P";
		}
        else if (num < 1e21){
            _value = num/1000000000000000000;	
			_strValue = "E";
		}
        else if (num < 1e24){
            _value = num/1e21; 
			_strValue = "Z";
		}
        else if (num < 1e27){
            _value = num/1e24;	
			_strValue = "Y";
		}
		else{
            _value = num/1e24;
			_strValue = "Y";
		} 
		return (_value.ToString("f2") + _strValue);
    }
}
