using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game from its scenes as a player would and reads what the screen holds.
public static class Game
{
	static Game()
	{
		Scenes.Register();
		Player.Echo = false;
		Player.PrefsFile = Path.Combine(Path.GetTempPath(), "PlayerPrefs-tests-" + Environment.ProcessId + ".json");
	}

	// A start with no save yet.
	public static void FirstLaunch(string scene = "Login")
	{
		File.Delete(Player.PrefsFile);
		Player.Log.Clear();
		Player.Launch(scene);
	}

	// A returning player, with the save changed by edit first, on the main screen.
	public static SystemMgr StartMain(Action edit = null)
	{
		FirstLaunch();
		if (edit != null) edit();
		Player.Launch("Login");
		Player.Wait(0.1f);
		Assert.Equal("Main", Player.SceneName);
		return SystemMgr._systemMgr;
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static float Y(string name)
	{
		return GameObject.Find(name).transform.localPosition.y;
	}

	public static void Click(string name)
	{
		Assert.True(Player.Click(name), "cannot click " + name);
	}

	public static void NoErrors()
	{
		Assert.Empty(Player.Errors);
	}

	// Runs the action with the device set to another language.
	public static void WithLanguage(string culture, Action action)
	{
		CultureInfo _old = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try { action(); }
		finally { CultureInfo.CurrentUICulture = _old; }
	}
}
