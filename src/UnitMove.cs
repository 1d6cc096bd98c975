using UnityEngine;
using System.Collections;

/// <summary>
/// A unit repeats one cycle: walk out, shoot a spawned monster, walk back, hand in gold and charge
/// the fever gauge. Speed and dig time come from SystemMgr.
/// </summary>
public class UnitMove : MonoBehaviour {
	
	/// <summary>
	/// UNit State.
	/// </summary>
	public enum UnitState{
		GoMine = 0,
		GoHome =1,
		DigGold=2,
		StateHome =3
	}

	//Unit State Private Variable
	public UnitState _unitState;

	//Unit Number
	public int _unitNum;

	//Unit Target Position
	public Vector3 _homePos;
	public Vector3 _targetPos;

	//Unit Move Speed
	public float _speed;


	//Dig Time
	public float _digTime;

	//Cashing Object
	private GameObject _homeObj;
	private GameObject _targetObj;
	private GameObject _monsterObj;
	private ObjectLink _monsterObjGroup;

	//Fx Clone
	public GameObject _fxGold;
	public GameObject _fxBullet;
	public GameObject _fxExplosion;

	//Set Gold Text
	private TextMesh _heroGoldText;

	//Reset Variable
	private float _i;

	private float _pp;

	/// <summary>
	/// _monsterObjGroup must be found before RandomMonsterCall, which indexes it. ReadState is
	/// hooked to SystemMgr._stateChange so later changes to speed and dig time reach this unit.
	/// </summary>
	void Start () {

		//Add Event
		SystemMgr._stateChange += ReadState;

		//Cashing
		_monsterObjGroup = GameObject.Find("Unit_Monster_Group").GetComponent<ObjectLink>();

		//Monster Call
		_monsterObj = RandomMonsterCall();	

		//Cashing Object
		_homeObj = GameObject.Find("Home");   //Home Object

		//Variable Setting
		_i = 0;
		_speed = SystemMgr._systemMgr._unitSpeed;
		_digTime = SystemMgr._systemMgr._unitDigTime;

		_homePos = _homeObj.transform.position;

		//Valkyrie Random Position
		ValkyrieRandomPosition();

		_heroGoldText = _fxGold.GetComponent<TextMesh>();

		StartCoroutine(ShowFxGold());
		StartCoroutine(CoroutineUpdate());
	}	

	void OnDestroy () {
		SystemMgr._stateChange -= ReadState;
	}

	/// <summary>
	/// Each cycle ends by starting a new copy of itself after gold is submitted. _speed is used as
	/// seconds of walk time, so a larger value means a slower trip.
	/// </summary>
	IEnumerator CoroutineUpdate()
	{	
		//UnitState : GoMine
		_unitState = UnitState.GoMine;
		yield return new WaitForSeconds(_speed);
		//Create Target
		RandomTarget();
		//Target Lookat
		gameObject.transform.LookAt(_targetObj.transform);

		//UnitState : DigGold
		_unitState = UnitState.DigGold;

		//Fire Bullet
		StartCoroutine(FireBullet());

		//Attack Target
		StartCoroutine(EnemyAttack());

		// _unitCriRate is a percentage: 25 gives about one cycle in four a fixed 0.5 s wait
		// instead of _digTime. FireBullet keeps firing while the state stays DigGold, so this wait
		// also sets how many shots fire.
		if(Random.Range(0f, 100f) <= SystemMgr._systemMgr._unitCriRate){
			//Critical Action : DigTime Half
			yield return new WaitForSeconds(0.5f);
		}
		else{
			//Action : DigTime
			yield return new WaitForSeconds(_digTime);
		}
	
		//UnitState : GoHome
		_unitState = UnitState.GoHome;

		//Destroy Enemy
		StartCoroutine(DestroyEnemy());

		//Reaction Time
		yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));

		//Submit Gold
		SystemMgr._systemMgr.SubmitGold();

		//Set Fever Gage
		SystemMgr._systemMgr.FeverCharge();
	
		StartCoroutine(CoroutineUpdate());
	}

	/// <summary>
	/// Randoms the target.
	/// </summary>
	void RandomTarget(){
		float _x=0;
		float _z=0;
		
		// The integer Range excludes its max, so _side is always 0 and the front range is always
		// used.
		int _side = Random.Range(0,1);
		if(_side==0)
		{
			//Front RandomPos
			_x = Random.Range(-8.0f, 8.0f);
			_z = Random.Range(6.0f, 3.5f);
		}
		
		//Random Monster Call
		_monsterObj = RandomMonsterCall();
		
		//Object Instantiation
		_targetObj = Instantiate(_monsterObj) as GameObject;
		
		//Set Tag
		_targetObj.tag = "Hero";
		
		//Set Position
		_targetObj.transform.position = new Vector3(_x, -0.5f, _z);
		_targetObj.transform.LookAt(_homeObj.transform);

		// Only x and z are used later, to place the gold effect on the UI panel.
		_targetPos = new Vector3(_targetObj.transform.position.x,0.5f, _targetObj.transform.position.z);
	}

	/// <summary>
	/// Digs the action.
	/// </summary>
	/// <returns>The action.</returns>
	IEnumerator DigAction(){
		//Dig Time
		yield return new WaitForSeconds(0.2f);
		
		if(Random.Range(0f, 100f) <= SystemMgr._systemMgr._unitCriRate){
			//Critical Action : DigTime Half
			yield return new WaitForSeconds(0.5f);
		}
		else{
			//Action : DigTime
			yield return new WaitForSeconds(_digTime);
		}
		
		Destroy(_targetObj);
		
		_unitState = UnitState.GoHome;
		_i=0.3f;
		gameObject.transform.LookAt(_homeObj.transform);
		
		
	}
	
	/// <summary>
	/// Homes the action.
	/// </summary>
	/// <returns>The action.</returns>
	IEnumerator HomeAction(){
		yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));	
		_unitState = UnitState.GoMine;
		_i=0;
		gameObject.transform.LookAt(_targetObj.transform);	
	}

	/// <summary>
	/// Reads the state.
	/// </summary>
	void ReadState(){
		_speed = SystemMgr._systemMgr._unitSpeed;
		_digTime = SystemMgr._systemMgr._unitDigTime;
	}

	/// <summary>
	/// Randoms the monster call.
	/// </summary>
	/// <returns>The monster call.</returns>
	GameObject RandomMonsterCall(){
		GameObject _monster = null;
		
		// The integer Range gives 0 to 11, so _object must hold at least 12 entries.
		int _randomMonster = Random.Range(0, 12);
		_monster = _monsterObjGroup._object[_randomMonster];
		
		return _monster;
	}

	/// <summary>
	/// Valkyries the random position.
	/// </summary>
	void ValkyrieRandomPosition(){
		// Even unit numbers stand on the left (x from -8.6 to -2) and odd ones on the right. A
		// negative _unitNum gives -1, which matches neither branch and leaves x at 0.
		int _num = _unitNum%2;
		float _x=0;
		float _z=0;
		
		//2 Div %
		//Left
		if(_num == 0)
			_x = Random.Range(-2.0f, -8.6f);
		//Right
		else if(_num == 1)
			_x = Random.Range(2.0f, 8.6f);
		_z = Random.Range(-10.0f, -5.0f);
		
		transform.position = new Vector3(_x, -0.5f, _z);
	}

	/// <summary>
	/// Shows the gold effect.
	/// </summary>
	/// <returns>The gold effect.</returns>
	IEnumerator ShowFxGold(){
		
		//Calculation
		float _random = Random.Range(1.5f,2.5f);
		// Example: _tapGold 100 over a divisor of 1.5 to 2.5 shows 40 to 66. The cast truncates,
		// and the floor of 1 keeps small taps from showing 0. This sets display text only.
		long _goldCount = (long)(SystemMgr._systemMgr._tapGold/_random); 
		if(_goldCount <1)
			_goldCount =1;	
		
		//Set Text
		_heroGoldText.text = _goldCount.ToString();
		
		// The value is set before this wait, so it reflects _tapGold at the start of the loop. One
		// loop takes about 1.7 s.
		yield return new WaitForSeconds(1);
		_fxGold.transform.eulerAngles = new Vector3(90,0,0);
		_fxGold.transform.position = gameObject.transform.position;
		_fxGold.transform.position += new Vector3(0,0,1);

		_fxGold.SetActive(true);
		
		yield return new WaitForSeconds(0.7f);
		_fxGold.SetActive(false);
		
		StartCoroutine(ShowFxGold());
	}

	/// <summary>
	/// Destroies the enemy and Gold.
	/// </summary>
	/// <returns>The enemy.</returns>
	IEnumerator DestroyEnemy()
	{
		//Explosion Fx
		GameObject _clone = Instantiate(_fxExplosion) as GameObject;
		_clone.transform.parent = this.transform.parent;
		// The target's position must be read here, before the target is destroyed below.
		_clone.transform.position = _targetObj.transform.position;
		_clone.SetActive(true);

		//Destroy Object and Submit Gold
		FxDestroySubmitGold();		
		Destroy(_targetObj);
		
		yield return new WaitForSeconds(1.0f);
		
		Destroy(_clone);
	}

	/// <summary>
	/// Fxs the destroy submit gold.
	/// </summary>
	void FxDestroySubmitGold()
	{
		//Gold Fx Clone
		GameObject _fx_Clone = Instantiate(SystemMgr._systemMgr._eventFx[1]) as GameObject;
		//Set Parent : Panel Main
		_fx_Clone.transform.parent = GameObject.Find("Panel_Main").transform;
		//Set Scale
		_fx_Clone.transform.localScale = new Vector3(1,1,1);
		
		//Set Position
		float originX = _targetPos.x;
		float originZ = _targetPos.z;
		// World x and z map to Panel_Main local units at 38 per unit, with z raised by 300.
		// Example: x 4, z 5 gives (152, 490).
		_fx_Clone.transform.localPosition = new Vector3(originX * 38f, originZ*38 +300, 0);
		
		//Active
		_fx_Clone.SetActive(true);
	}

	/// <summary>
	/// Fires the bullet.
	/// </summary>
	/// <returns>The bullet.</returns>
	IEnumerator FireBullet(){

		// Fires every 0.9 s while the unit is in DigGold. The state is checked again after the
		// wait, so leaving DigGold ends the chain without an extra shot.
		if(_unitState == UnitState.DigGold)
		{
			//Bullet Fx Clone
			GameObject _clone= Instantiate(_fxBullet) as GameObject;
			_clone.transform.parent = transform.parent;
			_clone.transform.position = transform.position;
			_clone.transform.localScale = Vector3.one;
			_clone.GetComponent<BulletMove>()._startPos = transform.position;
			_clone.GetComponent<BulletMove>()._endPos = _targetObj.transform.position;
			_clone.SetActive(true);

			yield return new WaitForSeconds(0.9f);
			if(_unitState == UnitState.DigGold)
			{
				StartCoroutine(FireBullet());
			}
		}
	}

	/// <summary>
	/// Enemy the attack.
	/// </summary>
	/// <returns>The attack.</returns>
	IEnumerator EnemyAttack()
	{
		// One return shot 0.1 s after digging starts. Range(0,2) gives 0 or 1, so it aims at home
		// or at this unit about equally often.
		yield return new WaitForSeconds(0.1f);
		if(_unitState == UnitState.DigGold)
		{
			//Bullet Fx Clone
			GameObject _clone= Instantiate(_fxBullet) as GameObject;
			_clone.transform.parent = transform.parent;
			_clone.transform.position = _targetObj.transform.position;
			_clone.transform.localScale = Vector3.one;
			_clone.GetComponent<BulletMove>()._startPos = _targetObj.transform.position;
			int i = Random.Range(0,2);
			if(i == 0){
				_clone.GetComponent<BulletMove>()._endPos = _homePos;
			}
			else if(i == 1){
				_clone.GetComponent<BulletMove>()._endPos = transform.position;
			}
			_clone.SetActive(true);
		}
	}
}
