/*
 * Connects the game to Google Play Games. It tracks sign-in, tints the leaderboard button white
 * when connected and grey when not, and submits the saved player level as a leaderboard score.
 * Start hooks the connection events and applies the current state at once, and every connect
 * submits the level from PlayerPrefs "MyLevelLong" again. LoginAndShowLeaderboard either shows the
 * boards right away or starts a connect and sets _showBoardOnConnect, so that OnPlayerConnected
 * opens them once the connection arrives.
 */
using UnityEngine;

public class GpsMgr : MonoBehaviour
{
    private string ACHIEVEMENT_NAME_1 = "achievement_clear_dungeon_1_floor";
    // 리더보드 이름과 ID.
    private const string LEADERBOARD_NAME = "leaderboard_total_floor_rank";
    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    public UISprite _bnLeaderboard;
    public string _lbHighestLevelName;
    private int score = 1;
    // Set when the leaderboard is asked for while not connected, so it opens once connected.
    private bool _showBoardOnConnect;

    // Use this for initialization
    private void Start()
    {
        GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;

        // Any other state, such as mid-connect, leaves the button color unchanged until one of the
        // events fires.
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            OnPlayerConnected();
        }
        if (GooglePlayConnection.state == GPConnectionState.STATE_DISCONNECTED)
        {
            OnPlayerDisconnected();
        }
    }

    void OnPlayerConnected()
    {
        MyScoreUpdate();
        _bnLeaderboard.color = new Color(1, 1, 1);
        if (_showBoardOnConnect)
        {
            // The flag is cleared before showing, so a later reconnect does not reopen the boards.
            _showBoardOnConnect = false;
            showHighestLevel();
        }
    }

    void OnPlayerDisconnected()
    {
        _bnLeaderboard.color = new Color(0.5f, 0.5f, 0.5f);
    }

    void OnDestroy()
    {
        // Removing the handlers stops the static events from calling into this destroyed
        // component.
        if (!SA_Singleton<GooglePlayConnection>.IsDestroyed)
        {
            GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
            GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
        }
    }

    // 구글 플레이 로그인 연결.
    private void ConncetButtonPress()
    {
        Debug.Log("GooglePlayManager State  -> " + GooglePlayConnection.state.ToString());
        // The same button disconnects when already connected and connects otherwise.
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            SA_StatusBar.text = "Disconnecting from Play Service...";
            GooglePlayConnection.Instance.disconnect();

        }
        else
        {
            SA_StatusBar.text = "Connecting to Play Service...";
            GooglePlayConnection.Instance.connect();
        }
    }

    // 리더보드 보여주기.
    private void showLeaderBoardsUI()
    {
        GooglePlayManager.Instance.ShowLeaderBoardsUI();
        SA_StatusBar.text = "Showing Leader Boards UI";
    }

    // 특정 리더보드 보여주기.
    private void showLeaderBoard(string _leaderBoardName)
    {
        GooglePlayManager.Instance.showLeaderBoard(_leaderBoardName);
        SA_StatusBar.text = "Shwoing Leader Board UI for " + _leaderBoardName;
    }

    // 구문 로그인하고 리더보드 보여주기
    private void LoginAndShowLeaderboard()
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            showHighestLevel();
        }
        else
        {
            // connect() does not block, so the score and the board wait for OnPlayerConnected.
            _showBoardOnConnect = true;
            GooglePlayConnection.Instance.connect();
        }
    }

    // 최고 레벨에 현재 유저레벨을 설정하는 방법.
    private void showHighestLevel()
    {
        // long.Parse needs a numeric string. LoginMgr stores "1" here at first install; an empty
        // value would throw FormatException.
        long showLevel = long.Parse(PlayerPrefs.GetString("MyLevelLong"));
        submitScore(_lbHighestLevelName, showLevel);
        submitConquestScore();
        // Opens the list of all leaderboards, not only the one just scored.
        showLeaderBoardsUI();
    }

    // 스코어 등록.
    private void submitScore(string _leaderBoardName, long _score)
    {
        GooglePlayManager.Instance.SubmitScore(_leaderBoardName, _score);
        SA_StatusBar.text = "Score " + _score.ToString() + " Submited for " + _leaderBoardName;
    }
    private void submitConquestScore()
    {

    }

    private void MyScoreUpdate()
    {
        // Runs on every connect, so the board always gets the level currently saved.
        long showLevel = long.Parse(PlayerPrefs.GetString("MyLevelLong"));
        submitScore(_lbHighestLevelName, showLevel);
    }

    // 업적 보여주기
    private void showAchievementsUI()
    {
        GooglePlayManager.Instance.ShowAchievementsUI();
        SA_StatusBar.text = "Showing Achievements UI";
    }

    // 업적 유지하기.
    private void reportAchievement()
    {
        GooglePlayManager.Instance.UnlockAchievement(ACHIEVEMENT_NAME_1);
        SA_StatusBar.text = "Reporting achievement_prime...";
    }
}
