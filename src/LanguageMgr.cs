/*
 * Fills this UILabel with the string for _textId. It refreshes on each _languageChange event and
 * unsubscribes on destroy.
 */
using UnityEngine;

public class LanguageMgr : MonoBehaviour
{
    public string _textId;
    private UILabel _uiLabel;

    void Start ()
    {       
        _uiLabel = gameObject.GetComponent<UILabel>();
        z_testLangugeLoad._languageChange += ChangeLanguage;
        ChangeLanguage();
	}

    void OnDestroy()
    {
        z_testLangugeLoad._languageChange -= ChangeLanguage;
    }

    void ChangeLanguage()
    {
        // The indexer throws KeyNotFoundException for a missing key.
        _uiLabel.text = z_testLangugeLoad._languageDataLoad._languageDb[_textId];
    }
}
