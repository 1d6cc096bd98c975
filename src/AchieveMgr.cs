using UnityEngine;

/// <summary>
/// Keeps the highest value reached for each achievement kind (0 player level, 2 kingdom).
/// </summary>
public class AchieveMgr : MonoBehaviour
{
	public static AchieveMgr _achieveMgr;

	private void Awake()
	{
		_achieveMgr = this;
	}

	public void CheckAchieveData(int _kind, int _value)
	{
		if (_value > PlayerPrefs.GetInt("AchieveData" + _kind))
		{
			PlayerPrefs.SetInt("AchieveData" + _kind, _value);
		}
	}
}
