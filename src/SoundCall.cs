using System.Collections;
using UnityEngine;

/// <summary>
/// Switched on on a copy of a sound object: plays its clip once, then removes the copy.
/// </summary>
public class SoundCall : MonoBehaviour
{
	private IEnumerator Start()
	{
		AudioSource _audio = GetComponent<AudioSource>();
		_audio.Play();
		yield return new WaitForSeconds(_audio.clip.length);
		Destroy(gameObject);
	}
}
