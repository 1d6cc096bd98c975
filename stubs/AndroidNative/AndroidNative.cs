// Stand-in for the Android Native plugin's Google Play Games part (a sign-in service, so a plain
// stand-in: it connects on the frame after it is asked, holds scores and achievements in memory
// and, like the service, drops what it is asked while not connected), its status bar and its
// rating-page opener.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each singleton is made on the first use of Instance and kept across scene loads; until then
/// GooglePlayConnection.state reads disconnected. The connection passes from disconnected through
/// connecting to connected, with events on connecting and on disconnect, and the manager's Show
/// calls print lines where the service opens its own screens.
/// </summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	protected static T _instance;
	private static bool _isDestroyed;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject _go = new GameObject(typeof(T).Name);
				_instance = _go.AddComponent<T>();
				DontDestroyOnLoad(_go);
				_isDestroyed = false;
			}
			return _instance;
		}
	}

	public static bool IsDestroyed { get { return _isDestroyed; } }

	protected virtual void OnDestroy()
	{
		_isDestroyed = true;
	}
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static event Action ActionPlayerConnected;
	public static event Action ActionPlayerDisconnected;

	private GPConnectionState _state = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState state
	{
		get { return _instance == null ? GPConnectionState.STATE_DISCONNECTED : _instance._state; }
	}

	public void connect()
	{
		if (_state != GPConnectionState.STATE_DISCONNECTED) return;
		_state = GPConnectionState.STATE_CONNECTING;
		StartCoroutine(Connecting());
	}

	private IEnumerator Connecting()
	{
		yield return null;
		_state = GPConnectionState.STATE_CONNECTED;
		if (ActionPlayerConnected != null) ActionPlayerConnected();
	}

	public void disconnect()
	{
		_state = GPConnectionState.STATE_DISCONNECTED;
		if (ActionPlayerDisconnected != null) ActionPlayerDisconnected();
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	private readonly Dictionary<string, long> _scores = new Dictionary<string, long>();
	private readonly List<string> _achievements = new List<string>();

	private static bool Connected
	{
		get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED; }
	}

	// Keeps the best score per leaderboard.
	public void SubmitScore(string leaderboardName, long score)
	{
		if (!Connected) return;
		long _best;
		if (!_scores.TryGetValue(leaderboardName, out _best) || score > _best) _scores[leaderboardName] = score;
	}

	public void ShowLeaderBoardsUI()
	{
		if (!Connected) return;
		Player.Print("Leaderboards: " + string.Join(", ", _scores.Select(s => s.Key + " " + s.Value)));
	}

	public void showLeaderBoard(string leaderboardName)
	{
		if (!Connected) return;
		long _best;
		Player.Print("Leaderboard " + leaderboardName + ": " + (_scores.TryGetValue(leaderboardName, out _best) ? _best.ToString() : "no score"));
	}

	public void ShowAchievementsUI()
	{
		if (!Connected) return;
		Player.Print("Achievements: " + string.Join(", ", _achievements));
	}

	public void UnlockAchievement(string achievementName)
	{
		if (!Connected) return;
		if (!_achievements.Contains(achievementName)) _achievements.Add(achievementName);
	}
}

public static class SA_StatusBar
{
	private static string _text;

	public static string text
	{
		get { return _text; }
		set
		{
			_text = value;
			Player.Print("Status: " + value);
		}
	}
}

public static class AndroidNativeUtility
{
	public static void OpenAppRatingPage(string url)
	{
		Application.OpenURL(url);
	}
}
