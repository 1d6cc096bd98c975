/*
 * Handles the options panel: a support email link, the scene switch to GameDataSave, a store
 * search, and a label showing the player id and build version.
 */
using UnityEngine;

public class OptionMgr : MonoBehaviour
{
    private void Start()
    {
        InputBuildVersions();
    }

    private void CreditsMailto()
    {
        string _Email = "support@studio.example";
        string _Subject = MyEscapeURL("[To Developer][Work hard Valkyrie_A]..");
        string _Body = MyEscapeURL("");
        Application.OpenURL("mailto:" + _Email + "?subject=" + _Subject + "&body=" + _Body);
    }

    private string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into "+", which mail clients keep literally; "%20" shows as a
        // space.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
    private void GoGameDataSceneMove()
    {
        Application.LoadLevel("GameDataSave");
    }

    private void GoMoreGame()
    {
        var url = "market://search?q=pub:Example Games";
        AndroidNativeUtility.OpenAppRatingPage(url);
    }

    private void InputBuildVersions()
    {
        // Application.version is the build's version string.
        string _gameVersion = Application.version;
        string _myId = PlayerPrefs.GetString("UserId");
        string _value = "Player Id : " + _myId + "\nGame Version : v " + _gameVersion;
        GameObject.Find("Label_BuildVersions").GetComponent<UILabel>().text = _value;
    }

  
}
