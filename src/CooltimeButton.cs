/*
 * Runs a skill cooldown. The cover sprite's fill drains from 1 to 0 at _speed per second. At zero,
 * the fever sprite appears and the button's collider turns on. ButtonDisable then refills the
 * cover and shows the duration label, and CooltimeRestart hides the label and lets the drain
 * resume.
 */
using UnityEngine;

public class CooltimeButton : MonoBehaviour
{
    public float _speed;
    public GameObject _buttonObj;
    public UISprite _originSprite;
    public UISprite _coverSprite;
    public UISprite _feverSprite;
    public UILabel _skillDuringTimeLabel;
    private bool _fever;
    private float _value;

	private void Start ()
    {
        _buttonObj.GetComponent<BoxCollider>().enabled = false;
        _value = 1;
        _coverSprite.fillAmount = _value;
        _fever = false;
	}
	
	private void Update ()
    {
        // While _fever is true, from reaching zero until CooltimeRestart, the fill stays frozen.
        // For example, _speed 0.2 empties the cover in 5 seconds.
        if (_fever == false)
        {
            _value -= Time.deltaTime * _speed;
            _coverSprite.fillAmount = _value;
            if (_value <= 0)
            {
                _fever = true;
                _feverSprite.gameObject.SetActive(true);
                _buttonObj.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    private void ButtonDisable()
    {
        _feverSprite.gameObject.SetActive(false);
        _buttonObj.GetComponent<BoxCollider>().enabled = false;
        _value = 1;
        _coverSprite.fillAmount = _value;
        _skillDuringTimeLabel.gameObject.SetActive(true);
    }
    private void CooltimeRestart()
    {
        _skillDuringTimeLabel.gameObject.SetActive(false);
        _fever = false;
    }

    private void SkillDuringTimeUpdate(float _time)
    {
        // The cast truncates toward zero, so 4.8 seconds shows as "4".
        _skillDuringTimeLabel.text = ((int)_time).ToString();
    }
}
