using UnityEngine;

/// <summary>
/// Counts the minutes spent away from the game.
/// </summary>
public class ConquestMgr : MonoBehaviour
{
	public static ConquestMgr _conquestMgr;

	private void Awake()
	{
		_conquestMgr = this;
	}

	private void SubmitDelayTimeCount(float _delayTime)
	{
		PlayerPrefs.SetFloat("ConquestCount", PlayerPrefs.GetFloat("ConquestCount") + _delayTime);
	}
}
