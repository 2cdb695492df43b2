/*
 * Builds a curve from five control transforms into vecList while drawing gizmos, then at runtime
 * moves moveTarget along the saved points. A tween drives the integer index from 0 to the last
 * point over moveTime, and FixedUpdate snaps moveTarget to vecList[index]. When a pass ends,
 * ClockwiseOrAnticlockwise mode runs the next pass in reverse; any other mode destroys the object.
 * The tween is registered with TweenMananger on Start and removed on destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BezierCurve : TweenStateBasic {
    [Header("修改点之后点击开始刷新")]
    public bool IsReset;
    [Header("曲线经过的点")]
    public List<Transform> moveTran;
    [Header("移动的时间")]
    public float moveTime;
    [Header("运动结束是回访/还是直接关闭 从头开始")]
    public GamEnum.LoopMode m_LoopMode;
    public Transform moveTarget;
    public List<Vector3> vecList;
    int index;
    int count;
    [Header("曲线系数*100"), Range(0, 10)]
    public float currcoefficient = 1f;
    [Header("曲线形式")]
    public Ease Ease = Ease.Linear;
    private void Start() {
        // vecList must already hold at least two points when play starts, because it is only
        // filled by Info in the gizmo pass.
        transform.localPosition = vecList[1];
        index = 0;
        count = vecList.Count -1;
        StartMove();
        TweenMananger.AddTweenEvent(this);
    }
    void StartMove() {
        m_Tween = DOTween.To(
            () => index, x => index = x, count, moveTime).OnComplete(() => {
                if (m_LoopMode == GamEnum.LoopMode.ClockwiseOrAnticlockwise) {
                    // The target flips between 0 and the last index. With 100 points the passes
                    // run 0→99, 99→0, 0→99 and so on.
                    count = index == vecList.Count-1 ? 0: vecList.Count-1;
                    StartMove();
                } else {
                    Destroy(gameObject);
                }
            }).
            SetEase(
                   Ease
               );
    }
    private void FixedUpdate() {
        moveTarget.transform.position = vecList[index];
    }

    private void OnDestroy() {
        TweenMananger.DesTween(this);
    }
    void Info() {
        vecList = new List<Vector3>();//重置集合
        //固定这五个点
        for (int i = 0; i < currcoefficient * 100; i++) {
            // Four levels of pairwise lerps reduce the five control points to one point on the
            // curve at t.
            Vector3 target01 = Vector3.Lerp(moveTran[0].transform.position, moveTran[1].transform.position, i / 100f);
            Vector3 target02 = Vector3.Lerp(moveTran[1].transform.position, moveTran[2].transform.position, i / 100f);
            Vector3 target03 = Vector3.Lerp(moveTran[2].transform.position, moveTran[3].transform.position, i / 100f);
            Vector3 target04 = Vector3.Lerp(moveTran[3].transform.position, moveTran[4].transform.position, i / 100f);
            Vector3 target11 = Vector3.Lerp(target01, target02, i / 100f);
            Vector3 target12 = Vector3.Lerp(target02, target03, i / 100f);
            Vector3 target13 = Vector3.Lerp(target03, target04, i / 100f);

            Vector3 target21 = Vector3.Lerp(target11, target12, i / 100f);
            Vector3 target22 = Vector3.Lerp(target12, target13, i / 100f);
            Vector3 target = Vector3.Lerp(target21, target22, i / 100f);
            vecList.Add(target);
        }
    }
    private void OnDrawGizmos() {
        if (IsReset) {
            Info();
        }
        Gizmos.color = Color.red;
        for (int i = 0; i < vecList.Count - 1; i++) {
            Gizmos.DrawLine(vecList[i], vecList[i + 1]);
        }
    }
}
