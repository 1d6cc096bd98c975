/*
 * Tests services around play: offline earnings paid from a saved LastPlayTime, pay on focus loss
 * and regain, and a periodic save of the time. It also covers the Google Play connection with its
 * leaderboard and achievements, the option buttons, the rate popup and the combat loop in which
 * units shoot monsters. Most tests write PlayerPrefs in a callback before main loads. They then
 * check SystemMgr fields, label texts and positions, and entries in Player.Log, and each test ends
 * with Game.NoErrors.
 */
using System;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	/// <summary>
	/// Builds a setup callback that stamps LastPlayTime the given number of minutes in the past,
	/// with 2 units digging 5 gold each. The payouts below fit 10 gold per minute away.
	/// </summary>
	private static Action Away(double minutes)
	{
		return () =>
		{
			// Written with DateTime.ToString and read back with Convert.ToDateTime, so both sides
			// depend on the same current culture.
			PlayerPrefs.SetString("LastPlayTime", DateTime.Now.AddMinutes(-minutes).ToString());
			PlayerPrefs.SetInt("UnitCount", 2);
			PlayerPrefs.SetInt("UnitDigGold", 5);
		};
	}

	[Fact]
	public void OfflineEarningsArePaidOnStartCappedAtTwoDays()
	{
		SystemMgr _sys = Game.StartMain(Away(100));
		// The starting gold of 1 plus 100 minutes times 10 gold.
		Assert.Equal(1 + 1000, _sys._myGold);
		Assert.Equal("1,000", Game.Text("Label_DelayTimeGold"));
		// The offline gold label starts at y 230 and after 2.1 seconds sits at 1700.
		Assert.Equal(230, Game.Y("Label_DelayTimeGold"));
		// ConquestCount records the minutes away.
		Assert.InRange(PlayerPrefs.GetFloat("ConquestCount"), 99.9f, 100.1f);
		// Starting rewrites LastPlayTime to the current time.
		Assert.InRange((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("LastPlayTime"))).TotalSeconds, 0, 2);
		Player.Wait(2.1f);
		Assert.Equal(1700, Game.Y("Label_DelayTimeGold"));

		_sys = Game.StartMain(Away(5000));
		// 5000 minutes are capped at 2880, which is two days, so the pay is 2880 * 10 = 28800.
		Assert.Equal(1 + 28800, _sys._myGold);
		Assert.InRange(PlayerPrefs.GetFloat("ConquestCount"), 2879.9f, 2880.1f);

		// Dig gold already carries the earn buff (x2 here), so the payout is the amount shown.
		_sys = Game.StartMain(() => { Away(100)(); PlayerPrefs.SetInt("BuffEarnGoldUp", 2); });
		Assert.Equal(1 + 2000, _sys._myGold);
		Assert.Equal("2,000", Game.Text("Label_DelayTimeGold"));
		Game.NoErrors();
	}

	[Fact]
	public void FocusSavesTheTimeWhenLostPaysWhenBackAndTheTimeIsSavedEveryMinute()
	{
		SystemMgr _sys = Game.StartMain(Away(1));
		// An absence of one minute leaves the gold at its starting 1.
		Assert.Equal(1, _sys._myGold);
		// An old stamp makes it visible whether losing focus rewrites it.
		PlayerPrefs.SetString("LastPlayTime", "2000-01-01 00:00:00");
		Player.Focus(false);
		Assert.InRange((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("LastPlayTime"))).TotalSeconds, 0, 2);

		PlayerPrefs.SetString("LastPlayTime", DateTime.Now.AddMinutes(-10).ToString());
		long _gold = _sys._myGold;
		// Regaining focus pays 10 minutes times 10 gold, which is 100.
		Player.Focus(true);
		Assert.Equal(_gold + 100, _sys._myGold);

		PlayerPrefs.SetString("LastPlayTime", "2000-01-01 00:00:00");
		// At 64 seconds the periodic save has not yet run, and by 66 it has rewritten the stamp.
		Player.Wait(64);
		Assert.Equal("2000-01-01 00:00:00", PlayerPrefs.GetString("LastPlayTime"));
		Player.Wait(2);
		Assert.InRange((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("LastPlayTime"))).TotalSeconds, 0, 2);
		Game.NoErrors();
	}

	[Fact]
	public void GooglePlayConnectsSubmitsTheLevelAndShowsBoardsAndAchievements()
	{
		Game.StartMain(() => PlayerPrefs.SetString("MyLevelLong", "77"));
		UISprite _board = Game.Get<UISprite>("Bn_Leaderboard");
		// The leaderboard button is dimmed to red 0.5 while disconnected and turns to 1 once
		// connected.
		Assert.Equal(0.5f, _board.color.r);
		Game.Click("Bn_GoogleConnect");
		Assert.Equal("Connecting to Play Service...", SA_StatusBar.text);
		Player.Wait(0.1f);
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Equal(1f, _board.color.r);
		// On connecting, the level from MyLevelLong is submitted to the leaderboard.
		Assert.Equal("Score 77 Submited for leaderboard_highest_level", SA_StatusBar.text);

		Game.Click("Bn_ReportAchievement");
		Game.Click("Bn_Achievements");
		Assert.Contains("Achievements: achievement_clear_dungeon_1_floor", Player.Log);
		// A second click on the connect button disconnects.
		Game.Click("Bn_GoogleConnect");
		Assert.Equal(0.5f, _board.color.r);
		Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.state);

		PlayerPrefs.SetString("MyLevelLong", "90");
		// While disconnected, this button connects again and shows the board with the level saved
		// now, 90.
		Game.Click("Bn_Leaderboard");
		Player.Wait(0.1f);
		Assert.Equal(1f, _board.color.r);
		Assert.Contains("Leaderboards: leaderboard_highest_level 90", Player.Log);
		Game.NoErrors();
	}

	[Fact]
	public void OptionsShowIdAndVersionMailTheDeveloperOpenMoreGamesAndTheDataScene()
	{
		Game.StartMain();
		Assert.Equal("Player Id : " + PlayerPrefs.GetString("UserId") + "\nGame Version : v 1.0.0", Game.Text("Label_BuildVersions"));
		Game.Click("Bn_Mail");
		Assert.Contains("OpenURL mailto:support@studio.example?subject=%5BTo%20Developer%5D%5BWork%20hard%20Valkyrie_A%5D..&body=", Player.Log);
		Game.Click("Bn_MoreGame");
		Assert.Contains("OpenURL market://search?q=pub:Example Games", Player.Log);
		// Loads the GameDataSave scene.
		Game.Click("Bn_GameData");
		Player.Wait(0.1f);
		Assert.Equal("GameDataSave", Player.SceneName);
		Game.NoErrors();
	}

	[Fact]
	public void RatePopupOnceRatedStaysShutAndOpensTheRatingPage()
	{
		Game.StartMain(() =>
		{
			// With RateIt set, the level-up below leaves the popup off screen at x -1500. Calling
			// OpenRatePopup directly still slides it in to 0.
			PlayerPrefs.SetInt("RateIt", 1);
			PlayerPrefs.SetString("MyLevelLong", "109");
			PlayerPrefs.SetString("MyGold", "1000");
		});
		Player.Wait(1.5f);
		Game.Click("Bn_HomeLevelUp");
		Player.Wait(1);
		Assert.Equal(-1500, GameObject.Find("Panel_RatePopup").transform.localPosition.x);
		GameObject.Find("RatePopupMgr").SendMessage("OpenRatePopup");
		Player.Wait(1);
		Assert.Equal(0, GameObject.Find("Panel_RatePopup").transform.localPosition.x);
		// Opens the rating page and slides the popup back out.
		Game.Click("Bn_RateIt");
		Assert.Contains("OpenURL market://details?id=com.example.workhardvalkyrie", Player.Log);
		Player.Wait(1);
		Assert.Equal(-1500, GameObject.Find("Panel_RatePopup").transform.localPosition.x);
		Game.NoErrors();
	}

	[Fact]
	public void UnitsShootSpawnedMonstersThatFireBackExplodeAndShowGold()
	{
		SystemMgr _sys = Game.StartMain(() => PlayerPrefs.SetString("MyGold", "1000"));
		Player.Wait(1.2f);
		UnitMove _unit = GameObject.Find("Unit_0").GetComponent<UnitMove>();
		// After 1.2 seconds the first unit is heading for the mine.
		Assert.Equal(UnitMove.UnitState.GoMine, _unit._unitState);
		Assert.Equal("Hero", _unit.tag);
		Vector3 _cruiser = GameObject.Find("Bg_Cruiser").transform.position;
		Vector3 _ship = GameObject.Find("MotherShip0").transform.position;
		Assert.Equal("Fly", Game.Get<Animator>("Bg_Cruiser").state);

		// Changed speed and dig time reach units that already exist.
		Game.Click("Bn_UnitSpeedUp");
		Game.Click("Bn_UnitDigTimeUp");
		Assert.Equal(_sys._unitSpeed, _unit._speed);
		Assert.Equal(_sys._unitDigTime, _unit._digTime);

		// The 1000-frame cap makes a stuck unit fail the asserts instead of hanging the test.
		for (int _i = 0; _i < 1000 && _unit._unitState != UnitMove.UnitState.DigGold; _i++) Player.Frame();
		Player.Wait(0.15f);
		Assert.NotNull(GameObject.Find("Fx_Bullet(Clone)"));
		GameObject _monster = null;
		// Monsters spawn as clones numbered 0 to 11, and the first one found is used.
		for (int _i = 0; _i < 12 && _monster == null; _i++) _monster = GameObject.Find("Unit_Monster" + _i + "(Clone)");
		Assert.Equal("Hero", _monster.tag);
		Assert.Contains(_monster.GetComponent<Animator>().state, new[] { "Walk", "Attack" });

		for (int _i = 0; _i < 1000 && _unit._unitState != UnitMove.UnitState.GoHome; _i++) Player.Frame();
		Assert.NotNull(GameObject.Find("Fx_Explosion(Clone)"));
		Assert.NotNull(GameObject.Find("Fx_GoldGet(Clone)"));
		Player.Frame();
		// Unity's overloaded == is true for a destroyed object, which Assert.Null would not
		// detect.
		Assert.True(_monster == null);
		Player.Wait(1.1f);
		Assert.Null(GameObject.Find("Fx_Explosion(Clone)"));
		// The cruiser and the mothership in the background have moved since start.
		Assert.NotEqual(_cruiser.x, GameObject.Find("Bg_Cruiser").transform.position.x);
		Assert.NotEqual(_ship.x, GameObject.Find("MotherShip0").transform.position.x);
		Game.NoErrors();
	}
}
