// The game's scenes, built in code with only what the scripts find by name or are handed.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Tells Player how to build each scene: Register maps each name to a method that creates that
/// scene's GameObjects, adds the components its scripts use and fills their fields directly. Player
/// runs a builder with loading switched on, so the added components get Awake and OnEnable only
/// after the builder has set every field, and objects the builder switched off wait until something
/// activates them. Small helpers create each named object under an optional parent at a local
/// position and attach labels, captions tied to text ids, or clickable buttons. A button either
/// sends a named message to a target object or runs a lambda. Most UI is hidden by placing it 800
/// or more from the centre, which Player treats as off the screen and unclickable.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Scene names are keys in Player's table; registering a name again replaces its builder,
		// and loading a name not registered here throws ArgumentException.
		Player.RegisterScene("Login", Login);
		Player.RegisterScene("Intro", Intro);
		Player.RegisterScene("Main", MainScene);
		// GameDataSave builds nothing, so loading it leaves only the objects kept with
		// DontDestroyOnLoad.
		Player.RegisterScene("GameDataSave", () => { });
		// The lambda's body is the assignment, so this one Action both adds z_BigNumbers and sets
		// its _inputNum to 500.
		Player.RegisterScene("BigNumbers", () => Obj("BigNumbers").AddComponent<z_BigNumbers>()._inputNum = 500);
		// What `show` lists as the world, with clones: home, units, monsters, effects, ships, backgrounds.
		Player.World = name => Regex.IsMatch(name, @"^(Home|Unit_\d+|Unit_Monster\d+|Fx_(Bullet|Explosion|SkillBomb)|Skill_\w+|MotherShip\d|Bg\d|Bg_Cruiser)(\(Clone\))?$");
	}

	private static void Login()
	{
		// Both preloaders are created disabled, one for each target scene, and are reached only
		// through LoginMgr's fields.
		LoginMgr _login = Obj("LoginMgr").AddComponent<LoginMgr>();
		_login._preLoadingIntro = PreLoading("PreLoading_Intro", "Intro");
		_login._preLoadingMain = PreLoading("PreLoading_Main", "Main");
		z_testLangugeLoad _loader = Obj("LanguageDataLoad").AddComponent<z_testLangugeLoad>();
		// The XML is read from the program's own folder while the scene is built; if the file is
		// missing, File.ReadAllText throws out of the builder and the load stops.
		_loader.LanguageData = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LanguageData.xml")));
		_loader._lastTextIdNum = 62;
	}

	private static void Intro()
	{
		IntroMgr _intro = Obj("IntroMgr").AddComponent<IntroMgr>();
		// Seven matches the seven lines put in _dialogText below.
		_intro._dialogCount = 7;
		_intro._preLoading = PreLoading("PreLoading_Main", "Main");
		_intro._messageGroup = Obj("MessageGroup");
		// The dialog label starts with empty text.
		_intro._labelDialogText = Label("Label_Dialog", _intro._messageGroup, string.Empty);
		_intro._labelDialogText.gameObject.AddComponent<TypewriterEffect>();
		// The next button sends NextMessage to IntroMgr's own object; it and its message group
		// start inactive, so Player neither wakes nor clicks them until they are activated.
		_intro._dialogNextBn = Button("Bn_DialogNext", _intro._messageGroup, _intro.gameObject, "NextMessage");
		_intro._dialogNextBn.SetActive(false);
		_intro._messageGroup.SetActive(false);
		_intro._dialogText = new string[]
		{
			"I'm a brave captain!",
			"I'll let the world know my name by destroying all the enemies.",
			"Wait a moment! \nWhy should I do that??",
			"Why do I need to risk my own life?",
			"People can be successful by using our idea!",
			"I'm going to earn money hiring valkyries keeping me safe.",
			"Hahaha! \nI'll be the best rich man instead of a captain!",
		};
		// Login builds no sound data, and a scene load destroys everything not kept, so each scene
		// that needs the clips builds its own SoundDataAssetLink.
		SoundData();
	}

	private static void MainScene()
	{
		GameObject _system = Obj("SystemMgr");
		SystemMgr _systemMgr = _system.AddComponent<SystemMgr>();
		// With playOnAwake off, this source stays silent until a script plays it.
		_system.AddComponent<AudioSource>().playOnAwake = false;
		_systemMgr._tweenController = Obj("TweenController").AddComponent<TweenController>();
		SoundData();
		GameObject _levelupSound = Obj("Sound_Levelup");
		AudioSource _levelupAudio = _levelupSound.AddComponent<AudioSource>();
		// This object serves as a template: its SoundCall is disabled and never starts here, while
		// SoundCall plays the clip and destroys its object once it starts, so only an enabled copy
		// plays and then removes itself.
		_levelupAudio.clip = new AudioClip("levelup", 1);
		_levelupAudio.playOnAwake = false;
		_levelupSound.AddComponent<SoundCall>().enabled = false;

		// Top of the screen and the messages, shown by moving them on screen.
		GameObject _panelMain = Obj("Panel_Main");
		Label("Label_MyLevel", _panelMain);
		Label("Label_MyGold", _panelMain);
		Label("Label_MyRuby", _panelMain);
		Label("Label_FeverCount", _panelMain);
		Label("OverUnitIcon", _panelMain);
		// At y 1700 the label counts as off the screen, so it is hidden until it is moved down.
		Label("Label_DelayTimeGold", _panelMain).transform.localPosition = new Vector3(0, 1700, 0);
		// Each message group waits off the screen at its own height, from 900 to 1500, and its
		// label shows only once the group is moved inside the 800 bounds.
		Label("Label_LevelupMessage", Obj("LevelupMessageGroup", _panelMain, 0, 900));
		Label("Label_FeverMessage", Obj("FeverMessageGroup", _panelMain, 0, 1100));
		Label("Label_SkillMessage", Obj("SkillMessageGroup", _panelMain, 0, 1500));
		Caption("Label_GoldLess", Obj("GoldLessMessageGroup", _panelMain, 0, 1300), 45);
		UILabel _assetAdd = Label("Label_AssetAddMessage", _panelMain);
		// The label starts 1500 to the left with its SpringPosition disabled; enabling the spring
		// with a target slides it in, and the spring switches itself off on arrival.
		_assetAdd.transform.localPosition = new Vector3(-1500, 230, 0);
		_assetAdd.gameObject.AddComponent<SpringPosition>().enabled = false;
		Caption("Label_TutorialTap", Obj("Tutorial_Tap", _panelMain), 46);
		Caption("Label_Tap", Button("Bn_Tap", _panelMain, _system, "SubmitTapGold"), 46);
		// The array order is fixed here: index 0 is Label_InDigGold, index 1 Label_InTapGold.
		_systemMgr._ingameLabel = new UILabel[] { Label("Label_InDigGold", _panelMain), Label("Label_InTapGold", _panelMain) };
		Caption("Label_Sound", Button("Bn_Sound", _panelMain, _system, "EffectSoundPlayButton"), 36);
		Caption("Label_Quit", Button("Bn_Quit", _panelMain, _system, "GameQuit"), 26);
		GameObject _toggle = Button("Bn_AddLevelCount", _panelMain, _system, "ToggleAddLevelupCount");
		Caption("Label_AddLevelCount", _toggle, 31);
		Obj("CheckMarkLvCount", _toggle).AddComponent<UISprite>().spriteName = "checkOff";

		// The skill button: its cover drains over the cooldown.
		GameObject _skill = Button("Bn_Skill", _panelMain, _system, "SkillEvent");
		CooltimeButton _cooltime = _skill.AddComponent<CooltimeButton>();
		_cooltime._buttonObj = _skill;
		_cooltime._originSprite = Obj("Sprite_SkillOrigin", _skill).AddComponent<UISprite>();
		_cooltime._coverSprite = Obj("Sprite_SkillCover", _skill).AddComponent<UISprite>();
		_cooltime._feverSprite = Obj("Sprite_SkillFever", _skill).AddComponent<UISprite>();
		_cooltime._feverSprite.gameObject.SetActive(false);
		_cooltime._skillDuringTimeLabel = Label("Label_SkillTime", _skill);
		_cooltime._skillDuringTimeLabel.gameObject.SetActive(false);
		Caption("Label_Skill", _skill, 12);

		// The eight upgrades, in the order of their level-up effects.
		GameObject _buttonsDown = Obj("ButtonGroup_Down");
		// The two arrays run in parallel: entry i of each names the captions, labels and handler
		// of the same button, so both must stay in the same order and hold the eight the loop
		// expects.
		string[] _stats = { "UnitCount", "UnitSpeed", "UnitDigGold", "UnitDigTime", "UnitCriRate", "SkillCooltime", "HomeLevel", "FeverCharge" };
		string[] _handlers = { "UnitCountAdd", "UnitSpeedUp", "UnitDigGoldUp", "UnitDigTimeUp", "UnitCriRateUp", "SkillCooltimeDown", "HomeLevelUp", "FeverChargeUp" };
		_systemMgr._levelupBn = new GameObject[8];
		for (int _i = 0; _i < 8; _i++)
		{
			GameObject _bn = Button("Bn_" + _handlers[_i], _buttonsDown, _system, _handlers[_i]);
			// Buttons are placed 100 apart from x -350: button 0 at -350, button 7 at 350, all
			// within the 800 screen bounds.
			_bn.transform.localPosition = new Vector3(-350 + 100 * _i, 0, 0);
			// Caption ids follow the button index, so Label_UnitCount gets TRANS_0 and
			// Label_FeverCharge TRANS_7.
			Caption("Label_" + _stats[_i], _bn, _i);
			Label("Label_" + _stats[_i] + "Lv", _bn);
			Label("Label_" + _stats[_i] + "Gold", _bn);
			_systemMgr._levelupBn[_i] = _bn;
		}

		// The ruby shop, opened and closed by moving it.
		GameObject _shop = Obj("Panel_Shop", null, 0, 2000);
		Caption("Label_ShopTitle", _shop, 54);
		// Bn_Shop has no parent, so it stays on the screen while the shop is away; the lambdas
		// capture _shop and set its local position directly, y 0 to open and 2000 to close.
		Caption("Label_Shop", UiButton("Bn_Shop", null, () => _shop.transform.localPosition = new Vector3(0, 0, 0)), 10);
		Caption("Label_ShopClose", UiButton("Bn_ShopClose", _shop, () => _shop.transform.localPosition = new Vector3(0, 2000, 0)), 53);
		// Buttons inside the shop add its 2000 offset to their world position, so they count as
		// off the screen and cannot be clicked until the shop is opened.
		GameObject _earnBuff = Button("Bn_BuffEarnGoldUp", _shop, _system, "BuffUpEarnGoldUp");
		Label("Label_BuyBuffEarnGoldUpGold", _earnBuff);
		Label("Label_BuyBuffEarnGoldUpInfo", _earnBuff);
		GameObject _costBuff = Button("Bn_BuffLvupGoldDown", _shop, _system, "BuffUpLvupGoldDown");
		Label("Label_BuyBuffLvupGoldDownGold", _costBuff);
		Label("Label_BuyBuffLvupGoldDownInfo", _costBuff);
		Caption("Label_BuyGoldA", Button("Bn_BuyGoldA", _shop, _system, "BuyGoldA"), 29);
		Caption("Label_BuyGoldB", Button("Bn_BuyGoldB", _shop, _system, "BuyGoldB"), 29);
		Caption("Label_BuyFreeRuby", Button("Bn_BuyFreeRuby", _shop, _system, "BuyFreeRuby"), 30);

		// Kingdoms: the slot template, the panel the slots go to, an icon and a building for each.
		KingdomMgr _kingdomMgr = Obj("KingdomMgr").AddComponent<KingdomMgr>();
		// _kindomsAll is only sized here and its seven entries stay null, while _kingdomIcon is
		// filled in the loop below.
		_kingdomMgr._kindomsAll = new KingdomState[7];
		_kingdomMgr._kingdomIcon = new GameObject[7];
		GameObject _panelKingdom = Obj("Panel_Kingdom");
		// The template lies off the screen; KingdomMgr places each copy.
		GameObject _slot = Button("KingdomSlotOrizin", _panelKingdom, null, "ClickLevelup");
		_slot.transform.localPosition = new Vector3(0, 2000, 0);
		// The slot is built with no target and then pointed at itself, so a click sends
		// ClickLevelup to the slot's own components, KingdomState among them.
		_slot.GetComponent<MouseDown_SendMessage>()._sendMessageTarget = _slot;
		_slot.AddComponent<UISprite>();
		KingdomState _state = _slot.AddComponent<KingdomState>();
		_state._labelKingdomName = Label("Label_KingdomName", _slot);
		_state._labelKingdomInfo = Label("Label_KingdomInfo", _slot);
		_state._labelLvupGoldLabel = Label("Label_KingdomLvupGold", _slot);
		_state._fxGetGold = Obj("Fx_KingdomGold", _slot);
		_state._fxGetGoldLabel = Label("Label_KingdomGold", _state._fxGetGold);
		_state._fxGetGold.SetActive(false);
		_state._bgColor = new Color[] { new Color(1, 1, 1), new Color(0.5f, 0.5f, 0.5f) };
		GameObject _map = Obj("Panel_Map");
		for (int _i = 0; _i < 7; _i++)
		{
			_kingdomMgr._kingdomIcon[_i] = Obj("KingdomIcon" + _i, _map);
			BuildingState _building = Obj("Building" + _i, _map).AddComponent<BuildingState>();
			_building._buildingNum = _i;
			// Index i ties icon, building and BuildingLv key together; BuildingState reads
			// BuildingLv{i} at Start, and PlayerPrefs gives 0 for a key never saved, so building 3
			// first shows "Lv.0".
			_building._labelBuildingLv = Label("Label_BuildingLv" + _i, _building.gameObject);
		}

		// The other managers and their buttons.
		RebirthMgr _rebirth = Obj("RebirthMgr").AddComponent<RebirthMgr>();
		// RebirthMgr shows Bn_Rebirth only while SystemMgr's _myLevel is at least this 200.
		_rebirth._rebirthLevel = 200;
		_rebirth._bnRebirth = Obj("Bn_Rebirth", _rebirth.gameObject);
		Caption("Label_Rebirth", _rebirth._bnRebirth, 32);
		_rebirth._labelRebirthInfo = Label("Label_RebirthInfo", _rebirth.gameObject);
		_rebirth._labelNextRebirthInfo = Label("Label_NextRebirthInfo", _rebirth.gameObject);
		// These three only need to exist; AchieveMgr and ConquestMgr set their static instance in
		// Awake, which runs once the scene is built.
		Obj("AchieveMgr").AddComponent<AchieveMgr>();
		Obj("ConquestMgr").AddComponent<ConquestMgr>();
		Obj("PlayTimeMgr").AddComponent<PlayTimeMgr>();

		GpsMgr _gps = Obj("GpsMgr").AddComponent<GpsMgr>();
		_gps._lbHighestLevelName = "leaderboard_highest_level";
		GameObject _leaderboard = Button("Bn_Leaderboard", _panelMain, _gps.gameObject, "LoginAndShowLeaderboard");
		_gps._bnLeaderboard = _leaderboard.AddComponent<UISprite>();
		Caption("Label_Leaderboard", _leaderboard, 22);
		Caption("Label_GoogleConnect", Button("Bn_GoogleConnect", _panelMain, _gps.gameObject, "ConncetButtonPress"), 24);
		Caption("Label_Achievements", Button("Bn_Achievements", _panelMain, _gps.gameObject, "showAchievementsUI"), 23);
		Button("Bn_ReportAchievement", _panelMain, _gps.gameObject, "reportAchievement");

		GameObject _option = Obj("OptionMgr");
		_option.AddComponent<OptionMgr>();
		Label("Label_BuildVersions", _option);
		// The option buttons send to the OptionMgr object itself, where OptionMgr receives the
		// message.
		Caption("Label_Mail", Button("Bn_Mail", _option, _option, "CreditsMailto"), 49);
		Caption("Label_GameData", Button("Bn_GameData", _option, _option, "GoGameDataSceneMove"), 50);
		Caption("Label_MoreGame", Button("Bn_MoreGame", _option, _option, "GoMoreGame"), 37);
		// A button for each language code that ChangeLanguage takes.
		string[] _languages = { "English", "Korean", "Japanese", "Spanish", "Italian", "German", "French", "Portuguese", "Chinese", "Russian", "Finnish", "Czech" };
		// Entry i of _languages and _codes belong together, so Bn_Korean sends kr; the loop runs
		// over _codes, so the two arrays must stay the same length.
		string[] _codes = { "en", "kr", "jp", "es", "it", "de", "fr", "pt", "ch", "ru", "fi", "cz" };
		for (int _i = 0; _i < _codes.Length; _i++)
		{
			// The code is copied into a variable declared inside the loop so each lambda captures
			// its own value; capturing _i would leave it at 12 by click time and index past the
			// end.
			string _code = _codes[_i];
			// The static _languageDataLoad is read when the button is clicked, not now, so it only
			// has to be set by then.
			UiButton("Bn_" + _languages[_i], _option, () => z_testLangugeLoad._languageDataLoad.SendMessage("ChangeLanguage", _code));
		}

		RatePopupMgr _rate = Obj("RatePopupMgr").AddComponent<RatePopupMgr>();
		// The popup waits 1500 to the left, off the screen, with a disabled spring to bring it in.
		_rate.panelRatePopup = Obj("Panel_RatePopup", null, -1500, 0);
		_rate.panelRatePopup.AddComponent<SpringPosition>().enabled = false;
		Caption("Label_RateIt", Button("Bn_RateIt", _rate.panelRatePopup, _rate.gameObject, "OpenRatingPage"), 51);
		Caption("Label_NoThanks", Button("Bn_NoThanks", _rate.panelRatePopup, _rate.gameObject, "NoThanks"), 52);

		// The world: home, units, monsters, motherships, backgrounds and effects.
		Obj("Home").transform.position = new Vector3(0, -0.5f, -12);
		// Prefabs are built as assets: Player does not register them, so they are never woken,
		// found by name or shown, and enter the world only as copies made by Instantiate.
		GameObject _bullet = Prefab("Fx_Bullet");
		// A copy flies its path in half a second: BulletMove adds deltaTime × 2 each frame, so
		// with 0.02 s frames it reaches 1 after 25 frames and destroys itself.
		_bullet.AddComponent<BulletMove>()._speed = 2;
		// Copies take the active flag of their source, so bullets made from this prefab start
		// inactive too.
		_bullet.SetActive(false);
		GameObject _explosion = Prefab("Fx_Explosion");
		_explosion.SetActive(false);
		ObjectLink _heroes = Obj("Unit_Hero_Group").AddComponent<ObjectLink>();
		_heroes._object = new GameObject[6];
		for (int _i = 0; _i < 6; _i++)
		{
			GameObject _hero = Prefab("Unit_Hero" + _i);
			UnitMove _unit = _hero.AddComponent<UnitMove>();
			_unit.enabled = false;
			_unit._fxGold = Prefab("Fx_HeroGold");
			_unit._fxGold.AddComponent<TextMesh>();
			_unit._fxGold.SetActive(false);
			// Setting the parent keeps the world position, both at the origin here, so the gold
			// text sits on its hero and, as a child, is cloned along with it.
			_unit._fxGold.transform.parent = _hero.transform;
			// All six heroes share one bullet and one explosion prefab, which lie outside each
			// hero's tree and so are not cloned with a hero.
			_unit._fxBullet = _bullet;
			_unit._fxExplosion = _explosion;
			_hero.SetActive(false);
			_heroes._object[_i] = _hero;
		}
		ObjectLink _monsters = Obj("Unit_Monster_Group").AddComponent<ObjectLink>();
		_monsters._object = new GameObject[12];
		for (int _i = 0; _i < 12; _i++)
		{
			_monsters._object[_i] = Prefab("Unit_Monster" + _i);
			_monsters._object[_i].AddComponent<Animator>();
			_monsters._object[_i].AddComponent<RandomAnimation>();
		}
		ObjectLink _motherShips = Obj("Unit_MotherShip_Group").AddComponent<ObjectLink>();
		// Ten slots: 0 to 5 are the looping motherships, 6 to 8 the skill objects that start
		// inactive, and 9 the skill bomb prefab.
		_motherShips._object = new GameObject[10];
		for (int _i = 0; _i < 6; _i++)
		{
			_motherShips._object[_i] = Obj("MotherShip" + _i, _motherShips.gameObject);
			_motherShips._object[_i].AddComponent<UnitMoveloop>();
		}
		_motherShips._object[6] = Obj("Skill_MotherShipA", _motherShips.gameObject);
		_motherShips._object[7] = Obj("Skill_MotherShipB", _motherShips.gameObject);
		_motherShips._object[8] = Obj("Skill_Fx", _motherShips.gameObject);
		for (int _i = 6; _i < 9; _i++) _motherShips._object[_i].SetActive(false);
		_motherShips._object[9] = Prefab("Fx_SkillBomb");
		_motherShips._object[9].SetActive(false);
		ObjectLink _backgrounds = Obj("Bg_Group").AddComponent<ObjectLink>();
		_backgrounds._object = new GameObject[] { Obj("Bg0", _backgrounds.gameObject), Obj("Bg1", _backgrounds.gameObject), Obj("Bg2", _backgrounds.gameObject) };
		MoveLoop _cruiser = Obj("Bg_Cruiser").AddComponent<MoveLoop>();
		_cruiser.gameObject.AddComponent<Animator>();
		_cruiser._minX = -5;
		_cruiser._maxX = 5;
		_cruiser._speed = 2;
		_cruiser._pauseTime = 1;
		_cruiser._isAnimation = true;
		_cruiser._aniName = "Fly";
		// The order is level-up, gold-get, tap-gold, and all three prefabs start inactive.
		_systemMgr._eventFx = new GameObject[] { Prefab("Fx_Levelup"), Prefab("Fx_GoldGet"), Prefab("Fx_TapGold") };
		foreach (GameObject _fx in _systemMgr._eventFx) _fx.SetActive(false);
	}

	private static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject _go = new GameObject(name);
		if (parent != null) _go.transform.parent = parent.transform;
		// The position is set after parenting, so x and y are local to the parent (the world
		// position when there is none); setting the parent first keeps the world origin, which
		// this line then overrides.
		_go.transform.localPosition = new Vector3(x, y, 0);
		return _go;
	}

	private static GameObject Prefab(string name)
	{
		return Player.Prefab(name);
	}

	private static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel _label = Obj(name, parent).AddComponent<UILabel>();
		_label.text = text;
		return _label;
	}

	// A label whose text comes from the table and follows the language.
	private static void Caption(string name, GameObject parent, int textId)
	{
		// The id is prefixed, so 46 becomes _textId "TRANS_46"; the label's own text starts empty.
		Label(name, parent).gameObject.AddComponent<LanguageMgr>()._textId = "TRANS_" + textId;
	}

	private static GameObject Button(string name, GameObject parent, GameObject target, string message)
	{
		GameObject _bn = Obj(name, parent);
		// Player.Click looks for an enabled BoxCollider, so an object without one cannot be
		// clicked by name.
		_bn.AddComponent<BoxCollider>();
		MouseDown_SendMessage _send = _bn.AddComponent<MouseDown_SendMessage>();
		// A null target is accepted here, so the caller can set it afterwards, as the kingdom slot
		// does.
		_send._sendMessageTarget = target;
		_send._message = message;
		return _bn;
	}

	private static GameObject UiButton(string name, GameObject parent, Action onClick)
	{
		GameObject _bn = Obj(name, parent);
		_bn.AddComponent<BoxCollider>();
		// Player.Click sends OnClick to the object's components, which reaches UIButton and runs
		// the lambda.
		_bn.AddComponent<UIButton>().onClick = onClick;
		return _bn;
	}

	private static GameObject PreLoading(string name, string scene)
	{
		PreLoading _preLoading = Obj(name).AddComponent<PreLoading>();
		_preLoading._sceneName = scene;
		// Disabled, so Player neither starts nor updates it until a script enables it.
		_preLoading.enabled = false;
		return _preLoading.gameObject;
	}

	private static void SoundData()
	{
		// Index 0 is the 60-second music clip and index 1 the 0.2-second button clip, the order
		// SoundDataAssetLink documents.
		Obj("SoundDataAssetLink").AddComponent<SoundDataAssetLink>()._soundDataAsset = new AudioClip[] { new AudioClip("music", 60), new AudioClip("button", 0.2f) };
	}
}
