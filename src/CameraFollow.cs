/*
 * Animates a camera that follows an arrow, with the role chosen by the object's name.
 * "FollowCamera1" starts at a fixed pose and turns its yaw from 355 to 365 while moving to (-0.1,
 * 0, -0.8) over 0.76 s. Any other camera starts tilted 45° down, levels out, and moves on z to -2
 * and then to -1.4. After a 0.3 s pause it glides for 1 s to the local pose of its FollowObj
 * sibling. tPool keeps the four opening tweens so WaitToChangeStatus can kill any still playing
 * once the parent Arrow stops firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CameraFollow : MonoBehaviour
{
    private GameObject followObj;
    Tween[] tPool = new Tween[4];
    void Start()
    {
        if (transform.name == "FollowCamera1")
        {
            //箭重置相机位置
            transform.localEulerAngles = new Vector3(0, 355, 0);
            transform.localPosition = new Vector3(0.2f, 0.2f, -2.5f);
            // The tween changes the three angle values directly through a getter and setter, so
            // yaw goes from 355 to 365 as a steady 10° turn across 0.
            tPool[0] = DOTween.To(delegate { return transform.localEulerAngles; }, (a) => transform.localEulerAngles = a, new Vector3(0, 365, 0), 0.76f).SetEase(Ease.Linear);
            tPool[1] = transform.DOLocalMoveX(-0.1f, 0.76f).SetEase(Ease.Linear);
            tPool[2] = transform.DOLocalMoveZ(-0.8f, 0.76f).SetEase(Ease.Linear);
            tPool[3] = transform.DOLocalMoveY(0, 0.76f).SetEase(Ease.Linear);
        }
        else
        {
            followObj = transform.parent.Find("FollowObj").gameObject;
            //目标相机
            transform.localEulerAngles = new Vector3(45, 0, 0);
            transform.localPosition = new Vector3(0, 0.666f, -0.5f);
            tPool[0] = DOTween.To(delegate { return transform.localEulerAngles; }, (a) => transform.localEulerAngles = a, Vector3.zero, 0.76f).SetEase(Ease.OutSine);
            tPool[1] = transform.DOLocalMoveX(-0.1f, 0.76f).SetEase(Ease.Linear);
            tPool[2] = transform.DOLocalMoveY(0, 0.76f).SetEase(Ease.Linear);
            // The z move is split into two halves of 0.38 s each, 0.76 s in total like the other
            // tweens. It goes past the target to -2 and comes back to -1.4, and only after the
            // second half does the glide to FollowObj start.
            tPool[3] = transform.DOLocalMoveZ(-2f, 0.38f).SetEase(Ease.Linear).OnComplete(() => { transform.DOLocalMoveZ(-1.4f, 0.38f).SetEase(Ease.Linear).OnComplete(() => { StartCoroutine(waitToChangeObjPos()); }); });
        }
    }
    void Update()
    {
    }
    IEnumerator waitToChangeObjPos()
    {
        yield return new WaitForSeconds(0.3f);
        // FollowObj is a sibling found through the parent, so its local pose is in the same space
        // as this camera's.
        transform.DOLocalMove(followObj.transform.localPosition, 1f).SetEase(Ease.Linear);
        DOTween.To(delegate { return transform.localEulerAngles; }, (a) => transform.localEulerAngles = a, followObj.transform.localEulerAngles, 1f).SetEase(Ease.Linear);
    }

    IEnumerator WaitToChangeStatus()
    {
        // Only the four tweens stored in tPool are checked; the glide tweens started above are not
        // stored and keep running.
        yield return new WaitUntil(() => !transform.parent.GetComponent<Arrow>()._isFiring);
        for (int i = 0; i < tPool.Length; i++)
        {
            if (tPool[i].IsPlaying())
            {
                tPool[i].Kill();
            }
        }
    }
}
