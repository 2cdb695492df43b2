/*
 * Spawns two chickens and a duck under this object and walks each one back and forth along local Z
 * between 36 and -36 with DOTween. Each leg runs through waitToChangeMove, a waitToChange
 * coroutine and SetAni. SetAni's completion callback turns the actor around and starts the next
 * leg, so the chain repeats until the actor dies. Index i links gPool, tPool and factor for the
 * same actor. Other coroutines pause and resume everything while the GameManager reports a camera
 * change, and kill an actor's tween once it is marked dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Level24Controller : MonoBehaviour
{
    GameObject Duck;
    GameObject Chicken, Chicken1;

    Animation ani;
    float MoveTime;
    GameObject[] gPool = new GameObject[3];
    Tween[] tPool = new Tween[3];
    /// <summary>
    /// Sign of the next target Z for each actor. The chickens start at z 36 with 1, so they head to
    /// -36 first; the duck starts at -36 with -1, so it heads to 36.
    /// </summary>
    float[] factor = new float[] { 1, 1, -1 };
    void Start()
    {
        Chicken = Instantiate(Resources.Load<GameObject>("Prefabs/Model/Chicken"));
        MonoSingleton<GameManager>.Instance.SetGameObj(Chicken, this.gameObject, new Vector3(15, 15, 15), new Vector3(-6, -31, 36), new Vector3(180f, 0, 90f));

        Chicken1 = Instantiate(Chicken, this.transform);
        Chicken1.transform.localPosition = new Vector3(10, -31, 36);
        Chicken.GetComponent<Animator>().SetBool("CanWalk", true);
        Chicken1.GetComponent<Animator>().SetBool("CanWalk", true);

        Duck = Instantiate(Resources.Load<GameObject>("Prefabs/Model/DUCK"));
        MonoSingleton<GameManager>.Instance.SetGameObj(Duck, this.gameObject, new Vector3(15, 15, 15), new Vector3(1.8f, -31, -36), new Vector3(0, 0, 90f));
        ani = Duck.GetComponent<Animation>();
        ani.clip = ani.GetClip("walk");
        ani.Play();
        gPool[0] = Chicken;
        gPool[1] = Chicken1;
        gPool[2] = Duck;

        // Leg duration in seconds; on levels other than 26 or 80 it stays at 0.
        if (MonoSingleton<GameManager>.Instance.NowLevel == 26)
        {
            MoveTime = 10f;
        }
        else if (MonoSingleton<GameManager>.Instance.NowLevel == 80)
        {
            MoveTime = 3f;
        }

        for (int x = 0; x < 3; x++)
        {
            waitToChangeMove(x);
        }

        StartCoroutine(waitToPause());
        StartCoroutine(waitObjDeath1());
        StartCoroutine(waitObjDeath2());
        StartCoroutine(waitObjDeath3());
    }

    void SetAni(int i, GameObject go)
    {
        // The target is read from factor before the caller flips it, so with factor 1 this leg
        // goes to -36 and the next goes to 36. Each leg waits 1 second before moving.
        tPool[i] = go.transform.DOLocalMoveZ(-36 * factor[i], MoveTime).SetDelay(1).SetEase(Ease.Linear).OnComplete(
           delegate
           {
               // Subtracting 180 on X turns the model to face the new direction.
               go.transform.localEulerAngles = go.transform.localEulerAngles - new Vector3(180f, 0, 0);
               waitToChangeMove(i);
           });
    }

    void waitToChangeMove(int i)
    {
        switch (i)
        {
            case 0:
                StartCoroutine(waitToChange1());
                break;
            case 1:
                StartCoroutine(waitToChange2());
                break;
            case 2:
                StartCoroutine(waitToChange3());
                break;
            default:
                break;
        }
    }
    IEnumerator waitToChange1()
    {
        if (!Chicken.GetComponent<ChickenScript>().IsDeath)
        {
            SetAni(0, Chicken);
            // Flipped after SetAni has read it, which sets up the following leg. A dead actor gets
            // no new leg, so its chain stops.
            factor[0] *= -1;
        }
        yield return null;
    }
    IEnumerator waitToChange2()
    {
        if (!Chicken1.GetComponent<ChickenScript>().IsDeath)
        {
            SetAni(1, Chicken1);
            factor[1] *= -1;
        }
        yield return null;
    }
    IEnumerator waitToChange3()
    {
        if (!Duck.GetComponent<DuckScript>().isDeath)
        {
            SetAni(2, Duck);
            factor[2] *= -1;
        }

        yield return null;
    }

    IEnumerator waitToPause()
    {
        yield return new WaitUntil(
            () => MonoSingleton<GameManager>.Instance.IsCameraChange
            );

        // Index 2 is the duck, which uses legacy Animation and is stopped; the chickens use an
        // Animator, which is frozen with speed 0.
        for (int x = 0; x < tPool.Length; x++)
        {
            if (tPool[x].IsPlaying() && tPool[x].IsActive())
            {
                tPool[x].Pause();
                if (x == 2)
                {
                    gPool[x].GetComponent<Animation>().Stop();
                }
                else
                {
                    gPool[x].GetComponent<Animator>().speed = 0;
                }
            }
        }
        // Pause and continue start each other, so this cycle runs for the controller's lifetime.
        StartCoroutine(waitToContinue());
    }
    IEnumerator waitToContinue()
    {
        yield return new WaitUntil(
            () => !MonoSingleton<GameManager>.Instance.IsCameraChange
            );

        for (int x = 0; x < tPool.Length; x++)
        {
            // Only tweens that are still alive and paused are resumed, so the killed tweens of
            // dead actors stay stopped.
            if (!tPool[x].IsPlaying() && tPool[x].IsActive())
            {
                tPool[x].PlayForward();
                if (x == 2)
                {
                    gPool[x].GetComponent<Animation>().Play();
                }
                else
                {
                    gPool[x].GetComponent<Animator>().speed = 1;
                }
            }
        }
        StartCoroutine(waitToPause());
    }

    IEnumerator waitObjDeath1()
    {
        yield return new WaitUntil(
            () => gPool[0].GetComponent<ChickenScript>().IsDeath
            );
        // Kill does not fire OnComplete, so no further leg is scheduled.
        tPool[0].Kill();
    }
    IEnumerator waitObjDeath2()
    {
        yield return new WaitUntil(
            () => gPool[1].GetComponent<ChickenScript>().IsDeath
            );
        tPool[1].Kill();
    }
    IEnumerator waitObjDeath3()
    {
        yield return new WaitUntil(
            () => gPool[2].GetComponent<DuckScript>().isDeath
            );
        tPool[2].Kill();
    }
}
