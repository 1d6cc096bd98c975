/*
 * Loads localized strings from an XML text asset into a key-value dictionary and keeps a single
 * instance alive across scenes. Awake picks the language from the saved preference, or from the
 * system language with English as the fallback. It then reads keys TRANS_0 up to the configured
 * count from that language's node. Changing the language saves the new name, clears and rebuilds
 * the dictionary, and then raises a static event so listeners can refresh their text.
 */
#region using
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Xml;
#endregion using

public class z_testLangugeLoad : MonoBehaviour {
	
	
	public delegate void LanguageChange();
	/// <summary>
	/// ChangeLanguage invokes this directly after the reload, so it needs at least one subscriber
	/// by the time a language change happens.
	/// </summary>
	public static event LanguageChange _languageChange;
	

	public TextAsset LanguageData;
	public Dictionary<string,string> _languageDb = new Dictionary<string, string>();
	
	
	/// <summary>
	/// This is the highest key index in the data. Awake adds one so that the read loop, which stops
	/// below this count, includes it: 4 becomes 5, and TRANS_0 to TRANS_4 are read.
	/// </summary>
	public int _lastTextIdNum;
	
	private List<string> _languageKind = new List<string>(){"English", "Korean", "Japanese", "Spanish", "Italian", "German", "French", "Portuguese", "ChineseTraditional", "Russian", "Finnish", "Czech"};
	private string _currentLanguage;
	
	public static z_testLangugeLoad _languageDataLoad;
	
	
	
	
	void Awake () 
	{
		// A later instance, for example from reloading the scene that holds this object, destroys
		// itself so the static reference keeps the first one.
		if(_languageDataLoad != null && _languageDataLoad != this)
		{
			Destroy(gameObject); 
		}
		else
		{
			DontDestroyOnLoad (gameObject.transform); 
			_languageDataLoad = this;
			
			//Check currentLanguage
			if(PlayerPrefs.HasKey("CurrentLanguage")==false)
			{
				_currentLanguage = Application.systemLanguage.ToString();
				IsLanguageSupport();
			}
			else
				_currentLanguage = PlayerPrefs.GetString("CurrentLanguage");
			
			_lastTextIdNum = _lastTextIdNum+1;
			LanguageDataRead(LanguageData, _currentLanguage);
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	//Parsing
	public void LanguageDataRead(TextAsset _languageData, string _languageId)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(_languageData.text);
		// This XPath selects every element named after the language directly under the root rows
		// element, for example /rows/English.
		string _rootPath = "/rows/"+_languageId;
		XmlNodeList _nodeList = xmlDoc.SelectNodes(_rootPath);
		foreach (XmlNode node in _nodeList)
		{
			for(int i = 0; i < _lastTextIdNum; i++)
			{
				// Add throws on an existing key, so the dictionary must be cleared before any
				// second read, as ChangeLanguage does.
				_languageDb.Add ("TRANS_"+i,node.Attributes["TRANS_"+i].Value);
			}
		}
	}
	
	void IsLanguageSupport(){
		bool _check = false;
		for(int i =0; i < _languageKind.Count; i++){
			if(_currentLanguage == _languageKind[i])
			{
				_check = true;
				break;
			}
		}
		
		
		//When no language support, Set 'English'
		if(!_check)
			_currentLanguage = "English";
	}
	
	//Language Change Event
	void ChangeLanguage(string _code)
	{
		Debug.Log(_code);
		// A code that is not listed leaves the saved preference unchanged, so the reload below
		// uses the previous choice.
		switch(_code)
		{
		case "en":
			PlayerPrefs.SetString("CurrentLanguage", "English");
			break;
		case "kr":
			PlayerPrefs.SetString("CurrentLanguage", "Korean");
			break;
		case "jp":
			PlayerPrefs.SetString("CurrentLanguage", "Japanese");
			break;
		case "es":
			PlayerPrefs.SetString("CurrentLanguage", "Spanish");
			break;
		case "it":
			PlayerPrefs.SetString("CurrentLanguage", "Italian");
			break;
		case "de":
			PlayerPrefs.SetString("CurrentLanguage", "German");
			break;
		case "fr":
			PlayerPrefs.SetString("CurrentLanguage", "French");
			break;
		case "pt":
			PlayerPrefs.SetString("CurrentLanguage", "Portuguese");
			break;
		case "ch":
			PlayerPrefs.SetString("CurrentLanguage", "ChineseTraditional");
			break;
		case "ru":
			PlayerPrefs.SetString("CurrentLanguage", "Russian");
			break;
		case "fi":
			PlayerPrefs.SetString("CurrentLanguage", "Finnish");
			break;
		case "cz":
			PlayerPrefs.SetString("CurrentLanguage", "Czech");
			break;
		}
		
		//Language List Clear and Reload
		_languageDb.Clear();
		LanguageDataRead(LanguageData,PlayerPrefs.GetString("CurrentLanguage"));
		
		_languageChange();
	}
}
