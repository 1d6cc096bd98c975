using UnityEngine;

/// <summary>
/// Moves back and forth around the start point. Each leg picks new end points around _originPos.
/// </summary>
public class UnitMoveloop : MonoBehaviour {
	
	private Vector3 _originPos;
	
	private Vector3 _leftPos;
	private Vector3 _rightPos;
	
	
	private bool _leftAction;
	private bool _rightAction;
	
	
	private float _i;
	
	//Move Speed
	private float _speed;
	
	//Gap
	//Apart From Each Other
	private float _gapDisX;
	private float _gapDisZ;
	
	void Start () {
		
		//Main Position => Left, Right Reference Postion
		_originPos = this.transform.position;
		
		//Timer
		_i = 0;
		
		//Random Speed
		_speed = Random.Range(0.1f, 0.2f);
		
		
		//Random Position
		RandomPos();
		
		//Start Action: Left, Right => Random
		int _randomStart = Random.Range(0,2);
		// Range(0,2) gives only 0 or 1, so exactly one direction starts active.
		if(_randomStart == 0)
			_leftAction = true;
		else if(_randomStart ==1)
			_rightAction = true;
		
	}
	
	void RandomPos()
	{
		//Init Apart From Each Other
		_gapDisX = Random.Range(1.0f, 1.5f);
		_gapDisZ = Random.Range(-0.5f, 0.5f);
		
		//Sync Left, Right Position
		_leftPos = _originPos;
		_rightPos = _originPos;
		
		//Add Distance
		_leftPos -= new Vector3(_gapDisX, 0, _gapDisZ);
		_rightPos += new Vector3(_gapDisX, 0, _gapDisZ);
	}
	
	void Update () {
		
		//Left -> Right to Move
		if(_leftAction){
			// _speed is 0.1 to 0.2 per second, so one leg takes 5 to 10 s.
			_i+= Time.deltaTime*_speed;
			
			transform.position = Vector3.Lerp(_leftPos, _rightPos, _i);
			if(_i >= 1){
				_leftAction = false;
				_i=0;
				RandomPos();
				
				// The next leg starts where this one ended so there is no jump. Its far end is
				// re-rolled around _originPos, which keeps the drift bounded.
				_rightPos = this.transform.position;
				_rightAction = true;
			}
		}
		
		//Right -> Left to Move
		if(_rightAction){
			_i+= Time.deltaTime*_speed;
			
			transform.position = Vector3.Lerp(_rightPos, _leftPos, _i);
			if(_i >= 1){
				
				_rightAction = false;
				_i=0;
				RandomPos();
				
				_leftPos = this.transform.position;
				_leftAction = true;
			}
		}
	}
}
