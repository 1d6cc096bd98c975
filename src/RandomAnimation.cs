/*
 * Loops two Animator states: Walk for a random 2 to 3 seconds, then Attack for 2 seconds.
 */
using System.Collections;
using UnityEngine;

public class RandomAnimation : MonoBehaviour
{
    private Animator _thisAnimator;
    private string _aniA = "Walk";
    private string _aniB = "Attack";

    private void Start()
    {
        _thisAnimator = gameObject.GetComponent<Animator>();
        StartCoroutine(RandomAniStart());
    }

    private IEnumerator RandomAniStart()
    {
        float _randomTime = Random.Range(2f, 3f);
        _thisAnimator.Play(_aniA);
        yield return new WaitForSeconds(_randomTime);
        _thisAnimator.Play(_aniB);
        yield return new WaitForSeconds(2);
        // Each cycle starts a new coroutine, picking a fresh random walk time.
        StartCoroutine(RandomAniStart());
    }
}
