/*
 * Freezes and resumes three chicken Animators in step with the GameManager's camera change flag.
 * Start takes the first three children, so this object needs at least three. It gives the first
 * two chickens different extra animation layers at full weight. The pause and continue coroutines
 * start each other, setting Animator speed to 0 and back to 1 each time the flag flips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4Controller : MonoBehaviour
{
    GameObject[] Chicken; 
    void Start()
    {
        Chicken = new GameObject[3];
        for (int x = 0; x < Chicken.Length; x++)
        {
            Chicken[x] = transform.GetChild(x).gameObject;
        }
        // Layer 1 goes to the first chicken and layer 2 to the second; the third keeps its default
        // layers.
        Chicken[0].GetComponent<Animator>().SetLayerWeight(1, 1);
        Chicken[1].GetComponent<Animator>().SetLayerWeight(2, 1);
        StartCoroutine(waitToPause());
    }

    IEnumerator waitToPause()
    {
        yield return new WaitUntil(
            () => MonoSingleton<GameManager>.Instance.IsCameraChange
            );
        for (int x = 0; x < Chicken.Length; x++)
        {
            Chicken[x].GetComponent<Animator>().speed = 0;
        }
        StartCoroutine(waitToContinue());
    }
    IEnumerator waitToContinue()
    {
        yield return new WaitUntil(
            () => !MonoSingleton<GameManager>.Instance.IsCameraChange
            );
        for (int x = 0; x < Chicken.Length; x++)
        {
            Chicken[x].GetComponent<Animator>().speed = 1;
        }
        StartCoroutine(waitToPause());
    }
}
