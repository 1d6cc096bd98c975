/*
 * Loads localized strings. Only the first instance survives scene loads; later ones destroy their
 * own object. It picks the saved language or the system one, falls back to English for anything
 * unlisted, and reads TRANS_0 through TRANS_n from the XML asset into _languageDb.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageDataLoad : MonoBehaviour
{
    public delegate void LanguageChange();
    public static event LanguageChange _languageChange;

    public TextAsset LanguageData;
    public Dictionary<string, string> _languageDb = new Dictionary<string, string>();
    public int _lastTextIdNum;
    public static LanguageDataLoad _languageDataLoad;

    private string _currentLanguage;
    private List<string> _languageKind = new List<string>(new string[] { "English", "Korean" });

    private void Awake()
    {
        if (_languageDataLoad != null && _languageDataLoad != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            _languageDataLoad = this;
            if (PlayerPrefs.HasKey("CurrentLanguage") == true)
            {
                _currentLanguage = PlayerPrefs.GetString("CurrentLanguage");
            }
            else
            {
                _currentLanguage = Application.systemLanguage.ToString();
                IsLanguageSupport();
            }

            IsLanguageSupport();
            // The increment makes the read loop include the inspector value itself: 60 reads
            // TRANS_0 through TRANS_60.
            _lastTextIdNum = _lastTextIdNum + 1;
            LanguageDataRead(LanguageData, _currentLanguage);
        } 
    }

    void Start()
    {  
    }
    public void LanguageDataRead(TextAsset _languageData, string _languageId)
    {
        System.Xml.XmlDocument _xmlDoc = new System.Xml.XmlDocument();

        _xmlDoc.LoadXml(_languageData.text);
        for (int _i = 0; _i < _lastTextIdNum; _i++)
        {
            //특정 문자열에 해당하는 노드를 선택한다.
            string _loadTextId = "/rows/TRANS_" + _i;
            System.Xml.XmlNodeList _nodelist = _xmlDoc.SelectNodes(_loadTextId);
            foreach (System.Xml.XmlNode _node in _nodelist)
            {  // _id의 Key 값에 매칭되도록, Value 속성 데이터를 넣어준다.                 
                // Each row needs an attribute named after the language, such as English.
                // Dictionary.Add throws if a key appears twice.
                _languageDb.Add("TRANS_" + _i, _node.Attributes[_languageId].Value);
            }
        }        
    }
    private void IsLanguageSupport()
    {
        bool _isSupport = false;
        for (int _i = 0; _i < _languageKind.Count; _i++)
        {
            if(_currentLanguage == _languageKind[_i])
            {
                _isSupport = true;
            }
        }
        if(_isSupport == false)
        {
            // This also replaces a saved language that is not listed.
            _currentLanguage = "English";
        }
    }
    private void ChangeLanguage(string _code)
    {
        Debug.Log(_code);
        switch (_code)
        {
            case "en":
                // Stores the choice only. Awake reads this key when it next runs.
                PlayerPrefs.SetString("CurrentLanguage", "English");
                break;
            case "kr":
                PlayerPrefs.SetString("CurrentLanguage", "Korean");
                break;
        }
    }
}
