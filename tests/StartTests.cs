/*
 * Tests startup and language. A first launch writes the default save and plays the Intro, whose
 * dialog advances one line per tap before Main loads. Later launches of Login go straight to Main.
 * The text table comes from the device language, or from a language button whose choice is saved
 * as CurrentLanguage for later starts. Main also has to fill its labels from the save and spawn
 * units.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchWritesTheDefaultSaveAndPlaysTheIntroLaterOnesGoToMain()
	{
		// Starts with no save, so the defaults below come from first launch.
		Game.FirstLaunch();
		Player.Wait(0.1f);
		Assert.Equal("Intro", Player.SceneName);
		Assert.Equal("1", PlayerPrefs.GetString("MyGold"));
		Assert.Equal("1", PlayerPrefs.GetString("MyLevelLong"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnitCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("KingdomLv6"));
		// The generated id begins with Player, and the Install key marks that setup has run.
		Assert.StartsWith("Player", PlayerPrefs.GetString("UserId"));
		Assert.True(PlayerPrefs.HasKey("Install"));

		// With a save present, launching Login goes to Main.
		Player.Launch("Login");
		Player.Wait(0.1f);
		Assert.Equal("Main", Player.SceneName);
		Game.NoErrors();
	}

	[Fact]
	public void IntroShowsItsSevenLinesOneATapWithMusicThenLoadsMain()
	{
		Game.FirstLaunch();
		Player.Wait(0.1f);
		// The lines are read from IntroMgr, so the checks follow whatever table it loaded.
		string[] _lines = GameObject.Find("IntroMgr").GetComponent<IntroMgr>()._dialogText;
		Assert.Contains("sound BGM: music", Player.Show());
		Player.Wait(1);
		for (int _i = 0; _i < 7; _i++)
		{
			// Each line shows after 1.3 seconds, and the next button is hidden after a tap until
			// the next line appears.
			Player.Wait(1.3f);
			Assert.Equal(_lines[_i], Game.Text("Label_Dialog"));
			Game.Click("Bn_DialogNext");
			Player.Wait(0.1f);
			Assert.Null(GameObject.Find("Bn_DialogNext"));
		}
		Assert.Equal("Hahaha! \nI'll be the best rich man instead of a captain!", _lines[6]);
		// After the seventh line, Main loads within half a second.
		Player.Wait(0.5f);
		Assert.Equal("Main", Player.SceneName);
		Game.NoErrors();
	}

	[Fact]
	public void IntroFollowsAKoreanDevice()
	{
		Game.WithLanguage("ko-KR", () =>
		{
			Game.FirstLaunch();
			Player.Wait(1.5f);
			// A ko-KR device shows the intro in Korean.
			Assert.Equal("나는야 위대한 선장!", Game.Text("Label_Dialog"));
		});
	}

	[Fact]
	public void LabelsComeInEnglishAndKrSwitchesThemAtOnceAndForLaterStarts()
	{
		Game.StartMain();
		Assert.Equal("Skill", Game.Text("Label_Skill"));
		// The switch applies to the labels now and saves CurrentLanguage. The relaunch below keeps
		// Korean, including the kingdom names.
		Game.Click("Bn_Korean");
		Assert.Equal("스킬", Game.Text("Label_Skill"));
		Assert.Equal("Korean", PlayerPrefs.GetString("CurrentLanguage"));

		Player.Launch("Login");
		Player.Wait(1.5f);
		Assert.Equal("스킬", Game.Text("Label_Skill"));
		Assert.Equal("수성", GameObject.Find("Kingdom0").GetComponent<KingdomState>()._labelKingdomName.text);
		Game.Click("Bn_English");
		Assert.Equal("Skill", Game.Text("Label_Skill"));
		Game.NoErrors();
	}

	[Fact]
	public void AGermanDeviceGetsGermanLabelsAndEachOfTheTwelveButtonsLoadsItsWholeTable()
	{
		Game.WithLanguage("de-DE", () => Game.StartMain());
		Assert.Equal("Fähigkeit", Game.Text("Label_Skill"));
		Assert.Equal("Nicht genug Gold!", Game.Text("Label_GoldLess"));
		HashSet<string> _texts = new HashSet<string>();
		// Each button yields its own text for the same label, 12 in all. German is clicked last,
		// so it ends up saved.
		foreach (string _language in new[] { "French", "English", "Korean", "Japanese", "Spanish", "Italian", "Portuguese", "Chinese", "Russian", "Finnish", "Czech", "German" })
		{
			Game.Click("Bn_" + _language);
			_texts.Add(Game.Text("Label_Skill"));
		}
		Assert.Equal(12, _texts.Count);
		Assert.Equal("German", PlayerPrefs.GetString("CurrentLanguage"));
		Assert.Equal("Fähigkeit", Game.Text("Label_Skill"));
		Game.NoErrors();
	}

	[Fact]
	public void DeviceLanguageChoosesTheTableAndAnUnsupportedOneFallsBackToEnglish()
	{
		Game.WithLanguage("ko-KR", () => Game.StartMain());
		Assert.Equal("스킬", Game.Text("Label_Skill"));
		// nl-NL has no table, so English is used.
		Game.WithLanguage("nl-NL", () => Game.StartMain());
		Assert.Equal("Skill", Game.Text("Label_Skill"));
		Game.NoErrors();
	}

	[Fact]
	public void MainLoadsTheSaveIntoItsLabelsAndSpawnsUnits()
	{
		Game.StartMain(() =>
		{
			PlayerPrefs.SetString("MyGold", "12345");
			PlayerPrefs.SetString("MyRuby", "7");
			PlayerPrefs.SetString("MyLevelLong", "42");
			// 53 units are saved, but only Unit_0 to Unit_49 spawn, and the 3 extra show as +3 on
			// the icon.
			PlayerPrefs.SetInt("UnitCount", 53);
			PlayerPrefs.SetInt("HomeLevel", 3);
		});
		Assert.Equal("12,345", Game.Text("Label_MyGold"));
		Assert.Equal("7", Game.Text("Label_MyRuby"));
		Assert.Equal("Lv.42", Game.Text("Label_MyLevel"));
		Assert.Equal("Level 53", Game.Text("Label_UnitCountLv"));
		Assert.Equal("Level 3", Game.Text("Label_HomeLevelLv"));
		// Level 3 costs 40 here, as UnitCount level 3 does in the rules tests.
		Assert.Equal("40", Game.Text("Label_HomeLevelGold"));
		Assert.NotNull(GameObject.Find("MotherShip0"));
		Assert.Null(GameObject.Find("MotherShip1"));
		// The tap tutorial shows at start and is gone after 6 seconds.
		Assert.NotNull(GameObject.Find("Tutorial_Tap"));

		Player.Wait(6);
		Assert.NotNull(GameObject.Find("Unit_49"));
		Assert.Null(GameObject.Find("Unit_50"));
		Assert.Equal("+3", Game.Text("OverUnitIcon"));
		Assert.Null(GameObject.Find("Tutorial_Tap"));
		// Exactly one of the three backgrounds is active.
		Assert.Single(new[] { "Bg0", "Bg1", "Bg2" }, b => GameObject.Find(b) != null);
		Game.NoErrors();
	}
}
