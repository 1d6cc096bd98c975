/*
 * Holds a list of object references set in the inspector.
 */
using UnityEngine;

public class ObjectLink : MonoBehaviour
{
    public GameObject[] _object;
}
