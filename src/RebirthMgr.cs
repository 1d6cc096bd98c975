using UnityEngine;

/// <summary>
/// Shows the rebirth button from _rebirthLevel on, and the current and next rebirth texts.
/// </summary>
public class RebirthMgr : MonoBehaviour
{
	public static RebirthMgr _rebirthMgr;

	public long _rebirthLevel;
	public GameObject _bnRebirth;
	public UILabel _labelRebirthInfo;
	public UILabel _labelNextRebirthInfo;

	private void Awake()
	{
		_rebirthMgr = this;
	}

	private void CanRebirthCheck()
	{
		_bnRebirth.SetActive(SystemMgr._systemMgr._myLevel >= _rebirthLevel);
	}

	/// <summary>
	/// The text holds the current rebirth part and the next one, split at "_".
	/// </summary>
	private void CallRebirthInfo(string _rebirthInfo)
	{
		string[] _info = _rebirthInfo.Split('_');
		_labelRebirthInfo.text = _info[0];
		_labelNextRebirthInfo.text = _info[1];
	}
}
