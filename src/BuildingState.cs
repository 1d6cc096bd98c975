using UnityEngine;

/// <summary>
/// One building: shows the level saved under BuildingLvN.
/// </summary>
public class BuildingState : MonoBehaviour
{
	public int _buildingNum;
	public UILabel _labelBuildingLv;

	private void Start()
	{
		StateReset();
	}

	private void StateReset()
	{
		_labelBuildingLv.text = "Lv." + PlayerPrefs.GetInt("BuildingLv" + _buildingNum).ToString();
	}
}
