/*
 * Moves the object back and forth along x between _minX and _maxX at _speed, pausing _pauseTime at
 * each end. It can also start an Animator state.
 */
using UnityEngine;

public class MoveLoop : MonoBehaviour
{
    public float _maxX;
    public float _minX;
    public float _speed;
    public bool _isAnimation;
    public string _aniName;
    public float _pauseTime;
    private bool _moveUp;
    private bool _moveDown;
    private bool _movePause;
    private float _waitTime;

    private void Start()
    {
        _moveUp = true;        

        if (_isAnimation == true)
        {
            GetComponent<Animator>().Play(_aniName);
        }
    }

    private void Update()
    {
        if(_moveUp == true && _movePause == false)
        {
            // _moveUp means moving right. The check runs after the step, so the object may
            // overshoot _maxX by one frame's movement.
            transform.Translate(Vector3.right * Time.deltaTime * _speed);
            if (transform.localPosition.x >= _maxX)
            {
                _moveUp = false;
                _moveDown = true;
                // Both ends set the pause in the same frame they flip direction, so movement
                // resumes only after the countdown below.
                _waitTime = _pauseTime;
                _movePause = true;
            }
        }
        if (_moveDown == true && _movePause == false)
        {
            transform.Translate(Vector3.left * Time.deltaTime * _speed);
            if (transform.localPosition.x <= _minX)
            {
                _moveUp = true;
                _moveDown = false;
                _waitTime = _pauseTime;
                _movePause = true;
            }
        }
        if(_movePause == true)
        {
            _waitTime -= Time.deltaTime;
            if(_waitTime <= 0)
            {
                _movePause = false;
            }
        }
    }
}
