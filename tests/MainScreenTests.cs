/*
 * Plays the main screen through the Game helpers. Each test edits the save, starts on Main, then
 * clicks buttons, waits in-game seconds and reads labels, PlayerPrefs, SystemMgr fields and object
 * positions. A message group's local y tells whether it is shown: 10, 245 and 435 are where the
 * gold-less, level-up and fever groups sit while shown, and 1300 and 900 are where they sit once
 * hidden. The shop panel is at 0 while open and at 2000 while closed. Gold gains are measured
 * against a _myGold snapshot, with a small range allowing for income that lands in the same
 * frames.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainScreenTests
{
	/// <summary>
	/// Steps one frame at a time until done turns true or 5000 frames pass, then asserts it;
	/// callers also use done to record state in the frames before the change.
	/// </summary>
	private static void RunFramesUntil(Func<bool> done)
	{
		for (int _i = 0; _i < 5000 && !done(); _i++) Player.Frame();
		Assert.True(done());
	}

	// The shop's buttons take clicks only while it is open.
	private static void Buy(string name)
	{
		// Opens the shop first, so the buy button can take the click.
		Game.Click("Bn_Shop");
		Game.Click(name);
	}

	[Fact]
	public void TheNotEnoughMessageAndTheShopAreOnTheScreenOnlyWhenShown()
	{
		SystemMgr _sys = Game.StartMain();
		Player.Wait(1.5f);
		_sys.SpendGold(_sys._myGold);
		Assert.DoesNotContain("Not enough gold!", Player.Show());
		Game.Click("Bn_UnitCountAdd");
		Assert.Contains("label GoldLessMessageGroup/Label_GoldLess: Not enough gold!", Player.Show());
		Player.Wait(2.1f);
		Assert.DoesNotContain("Not enough gold!", Player.Show());

		// Player.Click reports a refused click as false, so the closed shop can be checked without
		// Game.Click's assertion.
		Assert.False(Player.Click("Bn_BuyFreeRuby"));
		Assert.DoesNotContain("Bn_BuyFreeRuby", Player.Show());
		Buy("Bn_BuyFreeRuby");
		Assert.Equal("2", PlayerPrefs.GetString("MyRuby"));
	}

	[Fact]
	public void UnitTripsPayDigGoldAndChargeTheFeverThatPaysEveryUnit()
	{
		// These save values make unit trips short and the fever fill after a few trips, so the
		// loops below finish well inside 5000 frames.
		Action _fastUnits = () =>
		{
			PlayerPrefs.SetInt("UnitDigGold", 50);
			PlayerPrefs.SetInt("FeverCharge", 200);
			PlayerPrefs.SetInt("UnitSpeed", 990);
			PlayerPrefs.SetInt("UnitDigTime", 990);
		};
		SystemMgr _sys = Game.StartMain(_fastUnits);
		long _before = 0;
		// _before is overwritten on every frame that has not paid yet, so it ends as the gold of
		// the frame just before the first fever charge. The difference is what that one trip paid,
		// with room for one extra gold.
		RunFramesUntil(() => { bool _paid = _sys._feverCount > 0; if (!_paid) _before = _sys._myGold; return _paid; });
		Assert.InRange(_sys._myGold - _before, 200, 201);
		Assert.Equal("50", Game.Text("Label_FeverCount"));

		// The fever trip pays 400: the 200 dig gold plus the 200 the fever message then shows.
		RunFramesUntil(() => { bool _paid = _sys._feverCount == 0; if (!_paid) _before = _sys._myGold; return _paid; });
		Assert.InRange(_sys._myGold - _before, 400, 401);
		Assert.Equal("0", Game.Text("Label_FeverCount"));
		Assert.Equal("200 Gold earned!", Game.Text("Label_FeverMessage"));
		Assert.Equal(435, Game.Y("FeverMessageGroup"));

		// With the earn buff x2 dig gold is 400, and the fever trip pays it and the 400 it shows.
		_sys = Game.StartMain(() => { _fastUnits(); PlayerPrefs.SetInt("BuffEarnGoldUp", 2); });
		// The fever message group reaching y 435 marks the frame in which the fever trip paid.
		RunFramesUntil(() => { bool _paid = Game.Y("FeverMessageGroup") == 435; if (!_paid) _before = _sys._myGold; return _paid; });
		Assert.InRange(_sys._myGold - _before, 800, 801);
		Assert.Equal("400 Gold earned!", Game.Text("Label_FeverMessage"));
		Game.NoErrors();
	}

	[Fact]
	public void TapsAndTheOneSecondIncomePayAndTheGoldLabelCarriesPastTenToTheFifteen()
	{
		SystemMgr _sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetInt("UnitCount", 4);
			PlayerPrefs.SetInt("HomeLevel", 10);
			// MyGoldB holds the digits above the fifteen in MyGold, so the label reads "1"
			// followed by the fifteen digits, 1,999,999,999,999,980.
			PlayerPrefs.SetString("MyGold", "999999999999980");
			PlayerPrefs.SetString("MyGoldB", "1");
		});
		Assert.Equal("1,999,999,999,999,980", Game.Text("Label_MyGold"));
		Game.Click("Bn_Tap");
		// The tap adds 20, which fills MyGold to 10^15. It carries into MyGoldB, leaving _myGold
		// at 0 and MyGoldB at 2.
		Assert.Equal("2,000,000,000,000,000", Game.Text("Label_MyGold"));
		Assert.Equal(0, _sys._myGold);

		// The one-second income adds 80 over this wait, and the new low part is saved to MyGold.
		Player.Wait(2.5f);
		Assert.Equal("2,000,000,000,000,080", Game.Text("Label_MyGold"));
		Assert.Equal("80", PlayerPrefs.GetString("MyGold"));
		Assert.Equal("2", PlayerPrefs.GetString("MyGoldB"));
		Game.NoErrors();
	}

	[Fact]
	public void EachUpgradeSpendsItsPriceRaisesItsLevelAndShowsTheMessageOrTheGoldLessOne()
	{
		SystemMgr _sys = Game.StartMain(() => PlayerPrefs.SetString("MyGold", "1000"));
		Player.Wait(1.5f);
		string[] _stats = { "UnitCount", "UnitSpeed", "UnitDigGold", "UnitDigTime", "UnitCriRate", "SkillCooltime", "HomeLevel", "FeverCharge" };
		string[] _handlers = { "UnitCountAdd", "UnitSpeedUp", "UnitDigGoldUp", "UnitDigTimeUp", "UnitCriRateUp", "SkillCooltimeDown", "HomeLevelUp", "FeverChargeUp" };
		// Every stat starts at level 1, where each upgrade costs 3 and the next level shows a
		// price of 20. The player level counts every upgrade, so the eighth click shows Lv.9.
		for (int _i = 0; _i < 8; _i++)
		{
			long _gold = _sys._myGold;
			Game.Click("Bn_" + _handlers[_i]);
			Assert.Equal(_gold - 3, _sys._myGold);
			Assert.Equal(2, PlayerPrefs.GetInt(_stats[_i]));
			Assert.Equal("Level 2", Game.Text("Label_" + _stats[_i] + "Lv"));
			Assert.Equal("20", Game.Text("Label_" + _stats[_i] + "Gold"));
			Assert.StartsWith(Game.Text("Label_" + _stats[_i]) + " Level Up Lv.2\n", Game.Text("Label_LevelupMessage"));
			Assert.Equal(245, Game.Y("LevelupMessageGroup"));
			Assert.Equal("Lv." + (2 + _i), Game.Text("Label_MyLevel"));
		}
		Assert.Equal(2, _sys._unitCount);
		Assert.Equal(9.98f, _sys._unitSpeed, 3);
		Assert.Equal("2", Game.Text("Label_InTapGold"));

		_sys.SpendGold(_sys._myGold);
		// With no gold the level stays at 2 and the gold-less message shows. After 2.1 s both it
		// and the level-up message are back in their hidden places.
		Game.Click("Bn_UnitCountAdd");
		Assert.Equal("Level 2", Game.Text("Label_UnitCountLv"));
		Assert.Equal(10, Game.Y("GoldLessMessageGroup"));
		Player.Wait(2.1f);
		Assert.Equal(1300, Game.Y("GoldLessMessageGroup"));
		Assert.Equal(900, Game.Y("LevelupMessageGroup"));
		Game.NoErrors();
	}

	[Fact]
	public void AnUpgradeBeforeTheFirstUnitSpawnsRaisesItsLevelAndShowsTheMessage()
	{
		Game.StartMain(() => PlayerPrefs.SetString("MyGold", "100000"));
		// As in a new process, no unit has subscribed to the stat event yet.
		typeof(SystemMgr).GetField("_stateChange", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Game.Click("Bn_UnitSpeedUp");
		Assert.Equal("Level 2", Game.Text("Label_UnitSpeedLv"));
		Assert.Equal("Lv.2", Game.Text("Label_MyLevel"));
		Assert.Equal(245, Game.Y("LevelupMessageGroup"));
		Game.NoErrors();
	}

	[Fact]
	public void StatsAtTheirCapShowMaxAndTakeNoMoreGold()
	{
		SystemMgr _sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetString("MyGold", "100000000000000");
			PlayerPrefs.SetInt("UnitSpeed", 998);
			PlayerPrefs.SetInt("UnitCount", 99990);
		});
		// A stat saved at its cap shows MAX straight away, while UnitSpeed at 998 is still one
		// level short of MAX.
		Assert.Equal("MAX", Game.Text("Label_UnitCountLv"));
		Assert.Equal("Level 998", Game.Text("Label_UnitSpeedLv"));
		Player.Wait(1.5f);
		// The price is read from its label with the commas removed, so the click below must take
		// exactly that amount.
		long _price = long.Parse(Game.Text("Label_UnitSpeedGold").Replace(",", ""));
		Assert.InRange(_price, 42742000000, 42743000000);
		long _gold = _sys._myGold;
		Game.Click("Bn_UnitSpeedUp");
		Assert.Equal(_gold - _price, _sys._myGold);
		Assert.Equal("MAX", Game.Text("Label_UnitSpeedLv"));
		// These clicks on stats at their cap change no gold and leave the gold-less message
		// hidden.
		Game.Click("Bn_UnitSpeedUp");
		Game.Click("Bn_UnitCountAdd");
		Assert.Equal(_gold - _price, _sys._myGold);
		Assert.Equal(1300, Game.Y("GoldLessMessageGroup"));
		Game.NoErrors();
	}

	[Fact]
	public void TheX10ToggleSwitchesPricesCheckMarkKingdomsAndBuildings()
	{
		SystemMgr _sys = Game.StartMain(() => PlayerPrefs.SetString("MyGold", "20000"));
		Player.Wait(1.5f);
		// Written after start, this level reaches the screen only because the toggle below
		// refreshes the building labels from PlayerPrefs.
		PlayerPrefs.SetInt("BuildingLv2", 4);
		Game.Click("Bn_AddLevelCount");
		Assert.Equal("checkOn", Game.Get<UISprite>("CheckMarkLvCount").spriteName);
		// With the toggle on, the shown prices are for ten levels: 10,223 for units and 55,000,000
		// for the first kingdom.
		Assert.Equal("10,223", Game.Text("Label_UnitCountGold"));
		Assert.Equal("55,000,000", GameObject.Find("Kingdom0").GetComponent<KingdomState>()._labelLvupGoldLabel.text);
		Assert.Equal("Lv.4", Game.Text("Label_BuildingLv2"));

		long _gold = _sys._myGold;
		Game.Click("Bn_UnitCountAdd");
		// One click with the toggle on buys ten levels, taking unit count and player level each
		// from 1 to 11.
		Assert.Equal(_gold - 10223, _sys._myGold);
		Assert.Equal("Level 11", Game.Text("Label_UnitCountLv"));
		Assert.Equal("Lv.11", Game.Text("Label_MyLevel"));

		Game.Click("Bn_AddLevelCount");
		Assert.Equal("checkOff", Game.Get<UISprite>("CheckMarkLvCount").spriteName);
		// Back to single steps, the next price is that of level 12 alone, and 1 is saved as the
		// step.
		Assert.Equal("10,240", Game.Text("Label_UnitCountGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("AddLevelCount"));
		Game.NoErrors();
	}

	[Fact]
	public void PlayerLevelDrivesRatePopupRebirthAchievementsAndMothership()
	{
		// At level 109 the second mothership is shown and rebirth is not offered yet.
		Game.StartMain(() =>
		{
			PlayerPrefs.SetString("MyLevelLong", "109");
			PlayerPrefs.SetString("MyGold", "1000");
		});
		Assert.NotNull(GameObject.Find("MotherShip2"));
		Assert.Null(GameObject.Find("Bn_Rebirth"));
		Assert.Equal("Rebirth: 0\nEffect Gold Earned x1 + Upgrade Cost Down 0.0%", Game.Text("Label_RebirthInfo"));
		Assert.Equal("Rebirth: 1\nEffect : Gold Earned x2 + Upgrade Cost Down 2.0%", Game.Text("Label_NextRebirthInfo"));
		Player.Wait(1.5f);
		Game.Click("Bn_HomeLevelUp");
		// Reaching 110 records the level in AchieveData0, sets RateIt and, one second later,
		// slides the rate popup to x 0.
		Assert.Equal("Lv.110", Game.Text("Label_MyLevel"));
		Assert.Equal(110, PlayerPrefs.GetInt("AchieveData0"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateIt"));
		Player.Wait(1);
		Assert.Equal(0, GameObject.Find("Panel_RatePopup").transform.localPosition.x);
		Game.Click("Bn_NoThanks");
		Player.Wait(1);
		Game.Click("Bn_HomeLevelUp");
		Player.Wait(1);
		// After "No thanks" the next level-up leaves the popup hidden at x -1500.
		Assert.Equal(-1500, GameObject.Find("Panel_RatePopup").transform.localPosition.x);

		Game.StartMain(() =>
		{
			PlayerPrefs.SetString("MyLevelLong", "299");
			PlayerPrefs.SetString("MyGold", "1000");
		});
		// At level 299 the rebirth button shows, and level 300 replaces MotherShip2 with
		// MotherShip3.
		Assert.NotNull(GameObject.Find("Bn_Rebirth"));
		Player.Wait(1.5f);
		Game.Click("Bn_HomeLevelUp");
		Assert.NotNull(GameObject.Find("MotherShip3"));
		Assert.Null(GameObject.Find("MotherShip2"));
		Game.NoErrors();
	}

	[Fact]
	public void RubyShopBuysBuffsToLevelSixGoldAndRubiesClosingTheShop()
	{
		SystemMgr _sys = Game.StartMain(() => PlayerPrefs.SetString("MyRuby", "2300"));
		Game.Click("Bn_Shop");
		Assert.Equal(0, Game.Y("Panel_Shop"));
		// The first earn buff costs 50 rubies and closes the shop. The next costs 100, and the
		// shown multiplier rises to x2.
		Game.Click("Bn_BuffEarnGoldUp");
		Assert.Equal(2000, Game.Y("Panel_Shop"));
		Assert.Equal("2,250", Game.Text("Label_MyRuby"));
		Assert.Equal("100", Game.Text("Label_BuyBuffEarnGoldUpGold"));
		Assert.Equal("Gold Earned x3 times", Game.Text("Label_BuyBuffEarnGoldUpInfo"));
		Assert.Equal("2", Game.Text("Label_InTapGold"));
		Assert.Equal("Gold Earned times Level Up Lv.2\nGold Earned : x2", Game.Text("Label_LevelupMessage"));
		// Five more buys reach level 6, the cap, and use up all but 50 rubies.
		for (int _i = 0; _i < 5; _i++) Buy("Bn_BuffEarnGoldUp");
		Assert.Equal(6, PlayerPrefs.GetInt("BuffEarnGoldUp"));
		Assert.Equal("50", Game.Text("Label_MyRuby"));
		Assert.Equal("MAX", Game.Text("Label_BuyBuffEarnGoldUpGold"));
		Assert.Equal(1300, Game.Y("GoldLessMessageGroup"));

		// The cost-down buff costs 20, and the level-1 unit price drops to 2. The second buy needs
		// more than the 30 left, so the gold-less message shows.
		Buy("Bn_BuffLvupGoldDown");
		Assert.Equal("30", Game.Text("Label_MyRuby"));
		Assert.Equal("2", Game.Text("Label_UnitCountGold"));
		Buy("Bn_BuffLvupGoldDown");
		Assert.Equal(10, Game.Y("GoldLessMessageGroup"));

		long _gold = _sys._myGold;
		Buy("Bn_BuyGoldA");
		Assert.Equal(2000, Game.Y("Panel_Shop"));
		// With the earn buff at 6 the 500,000 gold pack pays 6 times what the message shows,
		// 3,000,000.
		Assert.Equal(_gold + 3000000, _sys._myGold);
		Assert.Equal("500,000 Gold", Game.Text("Label_AssetAddMessage"));
		Player.Wait(1);
		Assert.Equal(230, Game.Y("Label_AssetAddMessage"));
		// Gold pack B costs 25 rubies (30 down to 5), so a second buy at 5 is refused.
		Buy("Bn_BuyGoldB");
		Assert.Equal("5", Game.Text("Label_MyRuby"));
		Buy("Bn_BuyGoldB");
		Assert.Equal("5", Game.Text("Label_MyRuby"));
		Buy("Bn_BuyFreeRuby");
		Assert.Equal("6", PlayerPrefs.GetString("MyRuby"));
		// SendMessage calls the handler directly, bypassing the shop buttons.
		_sys.SendMessage("BuyRubyA");
		Assert.Equal("106", Game.Text("Label_MyRuby"));
		Assert.Equal("100 Rubies", Game.Text("Label_AssetAddMessage"));
		Game.NoErrors();
	}

	[Fact]
	public void SkillCoolsDownThenBurstsTwentySecondsAndCoolsDownAgain()
	{
		SystemMgr _sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetInt("SkillCooltime", 200);
			PlayerPrefs.SetInt("HomeLevel", 5);
		});
		// With SkillCooltime 200 the cover is partly filled after 5 s and the button is off. After
		// 10 s the fever sprite shows that the skill is ready.
		Player.Wait(5);
		Assert.InRange(Game.Get<UISprite>("Sprite_SkillCover").fillAmount, 0.3f, 0.7f);
		Assert.False(Game.Get<BoxCollider>("Bn_Skill").enabled);
		Player.Wait(5);
		Assert.NotNull(GameObject.Find("Sprite_SkillFever"));
		long _gold = _sys._myGold;
		Game.Click("Bn_Skill");
		// The skill runs 20 s, with its mothership shown and the button off, and the countdown
		// reads about 10 halfway.
		Assert.Equal("20", Game.Text("Label_SkillTime"));
		Assert.False(Game.Get<BoxCollider>("Bn_Skill").enabled);
		Assert.NotNull(GameObject.Find("Skill_MotherShipA"));
		Player.Wait(10);
		Assert.InRange(int.Parse(Game.Text("Label_SkillTime")), 9, 11);
		Player.Wait(10.5f);
		Assert.Null(GameObject.Find("Label_SkillTime"));
		Assert.Null(GameObject.Find("Skill_MotherShipA"));
		// Over the 20.5 s burst the gold gain falls between 500 and 600. Two seconds later the
		// cover is filling again.
		Assert.InRange(_sys._myGold - _gold, 500, 600);
		Player.Wait(2);
		Assert.InRange(Game.Get<UISprite>("Sprite_SkillCover").fillAmount, 0.7f, 0.9f);
		Game.NoErrors();
	}

	[Fact]
	public void KingdomsOpenInTurnLevelUpForGoldAndPayEachSecond()
	{
		SystemMgr _sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetString("MyGold", "100000000");
			PlayerPrefs.SetInt("AddLevelCount", 10);
		});
		Player.Wait(1.5f);
		KingdomState _first = GameObject.Find("Kingdom0").GetComponent<KingdomState>();
		KingdomState _second = GameObject.Find("Kingdom1").GetComponent<KingdomState>();
		Assert.Equal("Neptune", GameObject.Find("Kingdom6").GetComponent<KingdomState>()._labelKingdomName.text);
		Assert.Equal("Not yet conquered", _first._labelKingdomInfo.text);
		// Each kingdom names the one before it and the level it needs. Until that level is reached
		// its collider is off and its sprite is dimmed to red 0.5.
		Assert.Equal("Not yet conquered\n(Mercury Lv10 needed)", _second._labelKingdomInfo.text);
		Assert.False(_second.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0.5f, _second.GetComponent<UISprite>().color.r);

		long _gold = _sys._myGold;
		Game.Click("Kingdom0");
		// With AddLevelCount 10 one click buys ten levels for 55,000,000. The net change is 10,000
		// less than that, the amount the label then shows per second.
		Assert.Equal(_gold - 55000000 + 10000, _sys._myGold);
		Assert.Equal("Lv.10 Mercury", _first._labelKingdomName.text);
		Assert.Equal("10,000 Gold / sec", _first._labelKingdomInfo.text);
		Assert.Equal(10, PlayerPrefs.GetInt("KingdomLv0"));
		Assert.Equal("Lv.21", Game.Text("Label_MyLevel"));
		Assert.NotNull(GameObject.Find("KingdomIcon0"));
		// Mercury at level 10 unlocks the next kingdom, turning its collider on and its sprite
		// back to full colour.
		Assert.True(_second.GetComponent<BoxCollider>().enabled);
		Assert.Equal(1f, _second.GetComponent<UISprite>().color.r);

		_gold = _sys._myGold;
		Player.Wait(2);
		// Two seconds pay two ticks of 10,000, with a margin of 3 for other income.
		Assert.InRange(_sys._myGold - _gold, 20000, 20003);
		Game.Click("Kingdom1");
		// The remaining gold is short of the next kingdom's price, so the click shows the
		// gold-less message.
		Assert.Equal(10, Game.Y("GoldLessMessageGroup"));

		// The kingdom's gold already carries the earn buff (x2), so it pays what its label shows.
		_sys = Game.StartMain(() =>
		{
			PlayerPrefs.SetInt("KingdomLv0", 10);
			PlayerPrefs.SetInt("BuffEarnGoldUp", 2);
		});
		Player.Wait(1.5f);
		Assert.Equal("20,000 Gold / sec", GameObject.Find("Kingdom0").GetComponent<KingdomState>()._labelKingdomInfo.text);
		_gold = _sys._myGold;
		Player.Wait(2);
		Assert.InRange(_sys._myGold - _gold, 40000, 40003);
		Game.NoErrors();
	}
}
