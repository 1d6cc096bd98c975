using UnityEngine;

/// <summary>
/// Gold is held as two counters. _myGold stays below _cutNumber (1000) and _myGoldB counts
/// thousands; the start value 45, 320 means 45320.
/// </summary>
public class z_BigNumbers : MonoBehaviour {
	
	public long _myGold;
	public long _myGoldB;
	public long _inputNum;
	
	private long _cutNumber = 1000;
	
	// Use this for initialization
	void Start () {
			
		
		_myGold =300+20;
		_myGoldB = 40+5;

		
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	void OnGUI()
	{
		//First Top Left
		GUI.Label(new Rect(0,0,200,50), _myGold.ToString());
		GUI.Label(new Rect(0,20,200,50), _myGoldB.ToString());
		
		
		if(GUI.Button(new Rect(10,70,50,30), "Click")){
			
			BigNumberAdd(_inputNum);
		}
	}
	
	/// <summary>
	/// Bigs the number add.
	/// </summary>
	/// <param name="_value">_value.</param>
	void BigNumberAdd(long _value)
	{
		long _check = _myGold+_value;
		
		//현재 5자리이고 _cutNubmer 가 1000 일경우 이 _myGold 에 _value 을 연산했을때 _cutNumber 에  벗어나는지 확인
		//f() -> crtcle (같은 자리 \) or -> _cutNumber * 2 (두자리 \\) 
		
		if(_check >=_cutNumber){
			//Only the same position
			if(_cutNumber >= _value)
			{
				// Example: 900 plus 250 is 1150, so B goes up by 1 and gold becomes 150.
				_myGoldB +=(_myGold+_value)/_cutNumber;
				_myGold = (_myGold+_value)%_cutNumber;
			}
			else
				//Two positions away
			{
				Debug.Log("kakak");
				// Example: 320 plus 2500 raises B by 2 and gold to 820. The check below carries
				// any overflow from the remainder.
				_myGoldB += _value/_cutNumber;
				Debug.Log(_value%_cutNumber);
				Debug.Log(_myGold);
				_myGold += _value%_cutNumber;
				
				if(_myGold >= _cutNumber)
				{
					_myGoldB++;
					_myGold = _myGold-_cutNumber;
				}
			}
		}
		else
			_myGold+=_value;
	}
	
	void BigNumberSubtract(long _value)
	{
		if(_myGold <_value)
		{
			
			if(_cutNumber >= _value)
			{
				_myGoldB--;
				
				// Borrows one thousand. Example: 320 minus 500 lowers B by 1 and leaves gold at
				// 820.
				_myGold +=_cutNumber-_value;
			}
			else
			{
				//Two positions away
				_myGoldB -= _value/_cutNumber;
				
				_myGold -=_value%_cutNumber;
				
				if(_myGold <0)
				{
					_myGoldB--;
					_myGold = _cutNumber+_myGold;
				}
			}
		}

		else
			_myGold -=_value;
	}
}
