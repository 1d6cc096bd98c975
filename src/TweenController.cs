using UnityEngine;

/// <summary>
/// The type of SystemMgr's _tweenController field; nothing calls it.
/// </summary>
public class TweenController : MonoBehaviour
{
}
