/*
 * Builds the kingdom list. Awake publishes the instance for KingdomState to read its icons. Start
 * hides every icon, then clones the "KingdomSlotOrizin" template seven times, 0.2 seconds apart,
 * under Panel_Kingdom.
 */
using System.Collections;
using UnityEngine;

public class KingdomMgr : MonoBehaviour
{
    public static KingdomMgr _kingdomMgr;

    private GameObject _kingdomSlotOrigin;
    public KingdomState[] _kindomsAll;
    public GameObject[] _kingdomIcon;
    private Transform _panelKingdom;

    private void Awake()
    {
        _kingdomMgr = this;
    }

    private void Start()
    {
        AllIconHide();
        _kingdomSlotOrigin = GameObject.Find("KingdomSlotOrizin");
        _panelKingdom = GameObject.Find("Panel_Kingdom").transform;
        StartCoroutine(CallAllKingdomState());
    }

    private IEnumerator CallAllKingdomState()
    {
        // Rows step down by 140 from 390: 390, 250, 110, -30, -170, -310, -450. _kindomsAll needs
        // at least 7 slots.
        float _y = 390;
        for(int _i = 0; _i < 7 ; _i++)
        {
            GameObject _clone = Instantiate(_kingdomSlotOrigin) as GameObject;
            _kindomsAll[_i] = _clone.GetComponent<KingdomState>();
            // KingdomState finds the next slot by this "Kingdom" + index name when unlocking it.
            _kindomsAll[_i].name = "Kingdom" + _i.ToString();
            _kindomsAll[_i].transform.parent = _panelKingdom;
            _kindomsAll[_i].transform.localScale = new Vector3(1, 1, 1);
            _kindomsAll[_i].transform.localPosition = new Vector3(0, _y, 1);
            _kindomsAll[_i]._kingdomNum = _i;
            _kindomsAll[_i]._kingdomLv = PlayerPrefs.GetInt("KingdomLv" + _i);
            // Runs only after the number and level are set, because StateReset derives all text
            // and prices from them.
            _kindomsAll[_i].SendMessage("StateReset");
            _y -= 140;
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void AllIconHide()
    {
        for (int _i = 0; _i < _kingdomIcon.Length; _i++)
        {
            _kingdomIcon[_i].gameObject.SetActive(false);
        }
    }
}
