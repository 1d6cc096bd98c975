using UnityEngine;

/// <summary>
/// Flies from _startPos to _endPos in 1/_speed seconds, then removes itself.
/// </summary>
public class BulletMove : MonoBehaviour
{
	public Vector3 _startPos;
	public Vector3 _endPos;
	public float _speed;
	private float _i;

	private void Update()
	{
		_i += Time.deltaTime * _speed;
		transform.position = Vector3.Lerp(_startPos, _endPos, _i);
		if (_i >= 1)
		{
			Destroy(gameObject);
		}
	}
}
