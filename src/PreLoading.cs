/*
 * Loads _sceneName asynchronously as soon as this component is enabled.
 */
using System.Collections;
using UnityEngine;

public class PreLoading : MonoBehaviour
{
    public string _sceneName;
    private AsyncOperation async;

    // Use this for initialization
    IEnumerator Start()
    {
        async = Application.LoadLevelAsync(_sceneName);
        yield return async;
        Debug.Log(_sceneName);
    }
}
