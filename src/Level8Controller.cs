/*
 * Plays random animations on three child ducks and stops them while the GameManager reports a
 * camera change. The pause and continue coroutines start each other, so the cycle repeats for the
 * object's lifetime. On resume, only ducks whose DuckScript is not marked dead play again, so a
 * dead duck stays still.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level8Controller : MonoBehaviour
{
    GameObject[] DuckPool = new GameObject[3];

    void Start()
    {
        for (int x = 0; x < DuckPool.Length; x++)
        {
            // Requires at least three children; the first three are used in order.
            DuckPool[x] = transform.GetChild(x).gameObject;
            DuckPool[x].GetComponent<DuckScript>().PlayRandomAni();
        }

        StartCoroutine(waitToPause());
    }

    IEnumerator waitToPause()
    {
        yield return new WaitUntil(
            () => MonoSingleton<GameManager>.Instance.IsCameraChange
            );
        for (int x = 0; x < DuckPool.Length; x++)
        {
            DuckPool[x].GetComponent<Animation>().Stop();
        }
        StartCoroutine(waitToContinue());
    }

    IEnumerator waitToContinue()
    {
        yield return new WaitUntil(
            () => !MonoSingleton<GameManager>.Instance.IsCameraChange
            );
        for (int x = 0; x < DuckPool.Length; x++)
        {
            if (!DuckPool[x].GetComponent<DuckScript>().isDeath)
            {
                // Animation.Play with no argument plays the component's default clip.
                DuckPool[x].GetComponent<Animation>().Play();
            }   
        }
        StartCoroutine(waitToPause());
    }
}
