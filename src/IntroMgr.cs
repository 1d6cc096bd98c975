/*
 * Plays the opening story before the first scene load. It fills the dialog lines for the system
 * language, shows them one at a time, and waits on each until NextMessage sets _next. After the
 * last line, it enables PreLoading to load the next scene. Start also creates a looping background
 * music object.
 */
using System.Collections;
using UnityEngine;

public class IntroMgr : MonoBehaviour
{
    public int _dialogCount;
    public GameObject _preLoading;
    public GameObject _messageGroup;
    public GameObject _dialogNextBn;
    public UILabel _labelDialogText;
    public string[] _dialogText;
    private SoundDataAssetLink _soundDataAssetLink;
    private bool _next;

    private void Start()
    {
        _next = false;
        // Text is filled before the coroutine starts; the coroutine first reads it after 1.2
        // seconds of waits.
        InputStoryText();
        StartCoroutine(DialogStart());
        // Must be assigned before BgmCall, which reads the first clip from it.
        _soundDataAssetLink = GameObject.Find("SoundDataAssetLink").GetComponent<SoundDataAssetLink>();
        BgmCall();
    }

    private IEnumerator DialogStart()
    {
        yield return new WaitForSeconds(1f);

        _messageGroup.SetActive(true);
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < _dialogText.Length; i++)//메시지 갯수만큼 반복
        {
            _labelDialogText.text = _dialogText[i];
            // Restarts the label's text effect for each new line.
            _labelDialogText.gameObject.SendMessage("ResetToBeginning");
            yield return new WaitForSeconds(1f);

            _dialogNextBn.SetActive(true);
            // Polls once per frame until NextMessage sets _next. Clearing it afterwards means one
            // press advances exactly one line.
            do { yield return null; } while (_next == false);

            _dialogNextBn.SetActive(false);
            _next = false;
            yield return new WaitForSeconds(0.2f);
        }
        _preLoading.GetComponent<PreLoading>().enabled = true;
    }

    private void NextMessage()
    {
        Debug.Log("Next!!");
        _next = true;
    }

    private void InputStoryText()
    {
        string _language = Application.systemLanguage.ToString();

        // Both branches write indices 0 to 6, so _dialogText needs at least 7 slots. Other
        // languages keep the inspector text.
        if (_language == "Korean")
        {
            _dialogText[0] = "나는야 위대한 선장!";
            _dialogText[1] = "적들을 모두 섬멸해서 내 이름을 세상이 알리리라!";
            _dialogText[2] = "잠깐만. \n왜 그래야 하지?";
            _dialogText[3] = "왜 위험하게 목숨을 내놓고 적들과 싸워야하지?";
            _dialogText[4] = "사람은 말이야 머리를 잘 써야 성공할 수 있어.";
            _dialogText[5] = "난 전투기들을 고용해서 안전하게 돈이나 벌어야지.";
            _dialogText[6] = "하하하. \n난 선장이 아니라 최고 갑부가 될꺼야!";
        }
        else if (_language == "English")
        {
            _dialogText[0] = "I'm a brave captain!";
            _dialogText[1] = "I'll let the world know my name by destroying all the enemies.";
            _dialogText[2] = "Wait a moment! \nWhy should I do that??";
            _dialogText[3] = "Why do I need to risk my own life?";
            _dialogText[4] = "People can be successful by using our idea!";
            _dialogText[5] = "I'm going to earn money hiring valkyries keeping me safe.";
            _dialogText[6] = "Hahaha! \nI'll be the best rich man instead of a captain!";
        }
    }

    private void BgmCall()
    {
        GameObject _bgmObj = new GameObject("BGM");
        _bgmObj.AddComponent<AudioSource>();
        _bgmObj.GetComponent<AudioSource>().loop = true;
        _bgmObj.GetComponent<AudioSource>().clip = _soundDataAssetLink._soundDataAsset[0];
        _bgmObj.GetComponent<AudioSource>().volume = 0.3f;
        // The AudioSource was added before its clip was set. Toggling the object off and on fires
        // play-on-awake now that the clip is there.
        _bgmObj.SetActive(false);
        _bgmObj.SetActive(true);
    }
}
