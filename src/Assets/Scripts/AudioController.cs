/*
 * Waits delay seconds in a coroutine, then plays this object's AudioSource if action is 1; the
 * one-argument overload passes 1, and any other action only waits.
 */
using System.Collections;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public void DelayPlay(float delay)
    {
        DelayPlay(delay, 1);
    }

    public void DelayPlay(float delay, int action)
    {
        StartCoroutine(ProcessDelayPlay(delay, action));
    }

    IEnumerator ProcessDelayPlay(float delay, int action)
    {
        yield return new WaitForSeconds(delay);
        if (action == 1)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
