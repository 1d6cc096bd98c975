using UnityEngine;

/// <summary>
/// Holds the game's sound clips: [0] background music, [1] button sound.
/// </summary>
public class SoundDataAssetLink : MonoBehaviour
{
	public AudioClip[] _soundDataAsset;
}
