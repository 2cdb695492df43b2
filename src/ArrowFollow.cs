/*
 * Sways a camera named Camera1 sideways after an arrow is fired. A tween moves it out and back on
 * x, and for a shot without a target FixedUpdate also swings it between ±0.06 on x and y until the
 * parent arrow stops firing.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowFollow : MonoBehaviour
{
    private bool CanGo;
    private int num;
    private float x;
    int firstDirection = 1;
    int secondDirection = -1;
    // Use this for initialization
    void Start()
    {
        // Only the object named Camera1 reacts. On a shot with a target, num stays 0, so the tween
        // starts toward negative x.
        if (transform.name == "Camera1")
        {

            if (!GameManager.Instance.HaveTarget)
            {
                CanGo = true;
                StartCoroutine(WaitToChangeStatus());
                num = Random.Range(0, 2);
            }
            if (num == 0)
            {
                transform.DOLocalMoveX(-0.05f, 0.4f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    transform.DOLocalMoveX(0.05f, 0.6f).SetEase(Ease.Linear);
                });
            }
            else
            {
                transform.DOLocalMoveX(0.05f, 0.4f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    transform.DOLocalMoveX(-0.05f, 0.6f).SetEase(Ease.Linear);
                });
            }
        }
    }

    IEnumerator WaitToChangeStatus()
    {
        // Waits until the parent's Arrow stops firing, then ends the drift.
        yield return new WaitUntil(() => !transform.parent.GetComponent<Arrow>()._isFiring);
        Debug.LogError(transform.parent.localPosition);
        CanGo = false;
    }
    private void FixedUpdate()
    {
        if (CanGo)
        {
            // num picks the first drift direction, rising for 0 and falling for 1. Each step is
            // 0.0016, so crossing from one side to the other takes about 75 steps.
            if (num == 0)
            {
                x += firstDirection * (float)(0.8 / 500);
                if (x >= 0.06f)
                {
                    firstDirection = -1;
                }
                if (x <= -0.06f)
                {
                    firstDirection = 1;
                }
            }
            else
            {
                x += secondDirection * (float)(0.8 / 500);
                if (x >= 0.06f)
                {
                    secondDirection = -1;
                }
                if (x <= -0.06f)
                {
                    secondDirection = 1;
                }
            }

            // z is fixed at -1, keeping the camera one unit back along the parent's z axis.
            transform.localPosition = new Vector3(x, x, -1);
        }
    }
}
