/*
 * Repeatedly clones a hidden template object. Every waittime seconds, counted only while
 * GameManager is not changing cameras, it copies NeedCloneObj under the same parent with the same
 * local pose and adds the copy to ClonePool. When ClonePool holds length copies it stops. If
 * NeedContinueClone is set, it waits for ClonePool to become empty and then starts over.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CloneScript : MonoBehaviour
{
    //克隆器，用来克隆旋转太阳

    public int length;  //克隆几个
    public float waittime;  //克隆一个等待的时间
    public GameObject NeedCloneObj;
    public List<GameObject> ClonePool;
    public bool NeedContinueClone;  //是否需要再一次克隆
    private float time;
    void Start()
    {
        if (NeedCloneObj.activeSelf)
        {
            NeedCloneObj.SetActive(false);
        }
        ClonePool = new List<GameObject>();
        // Starting the timer at waittime makes the first clone appear on the first frame.
        time = waittime;
        StartCoroutine("WaitToClone");
    }

    IEnumerator WaitToClone()
    {
        while (true)
        {
            if (!MonoSingleton<GameManager>.Instance.IsCameraChange)
            {
                time += Time.deltaTime;
                if (time >= waittime)
                {
                    time = 0;
                    var obj = Instantiate(NeedCloneObj, NeedCloneObj.transform.parent);
                    obj.transform.localPosition = NeedCloneObj.transform.localPosition;
                    obj.transform.localEulerAngles = NeedCloneObj.transform.localEulerAngles;
                    obj.transform.localScale = NeedCloneObj.transform.localScale;
                    obj.SetActive(true);
                    ClonePool.Add(obj);
                }

                // The count is checked after a clone is added, so a length of 1 or less gives
                // exactly one clone per round.
                if (ClonePool.Count >= length)
                {
                    StopCoroutine("WaitToClone");
                    if (NeedContinueClone)
                    {
                        // This script never removes entries from ClonePool, so the next round
                        // starts only when other code empties this public list.
                        StartCoroutine(waitToContinueClone());
                    }
                    break;
                }
            }
            yield return null;
        }
    }

    IEnumerator waitToContinueClone()
    {
        // time was reset to 0 at the last clone, so the first clone of the next round comes a full
        // waittime after the restart.
        yield return new WaitUntil(() => ClonePool.Count == 0);
        StartCoroutine("WaitToClone");
    }
}
