/*
 * Moves an object through a list of points with DOTween. For each point it waits StopTime seconds,
 * glides there over moveTime, then waits StopTime again while an optional turn about Y plays. Each
 * step is its own tween, and that tween's completion callback starts the next step. m_Tween holds
 * the current wait or move so TweenMananger can pause and resume it. After the last point the path
 * repeats or the object is destroyed, as MovePeriod decides.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 平移
/// </summary>
public class PathRoll : TweenStateBasic
{
    [Header("循环方式(Clockwise 顺时针)")]
    public GamEnum.MoveType m_MoveType;
    [Header("移动的坐标点集合(从上往下)")]
    [Header("Rotaet=旋转角度")]
    [Header("moveTime=移动时间")]
    public List<moveData> movePos;

    [Header("2 是否需要面向移动点")]
    public bool IsLookAtMoveDot;
    [Header("移动过程中面向的点(和二的类型选择其一，两者都不选都为空和false)")]
    public Transform LookAtTargte;
    [Header("移动周期--1一直循环，>1 循环周期")]
    public int MovePeriod;

    /// <summary>
    /// Index into movePos of the point being served; it is advanced only after the second wait.
    /// </summary>
    private int moveDotIndex;
    private int period;
    private float mm_Time;

    /// <summary>
    /// 开始游戏时
    /// </summary>
    void Start()
    {
        ObjectMove();
        TweenMananger.AddTweenEvent(this);
    }

    void ObjectMove()
    {
        // mm_Time is reset to 0 when this wait completes, so each point's first pause counts up
        // from zero.
        m_Tween = DOTween.To(() => mm_Time, x =>
        {
            mm_Time = x;
        }, movePos[moveDotIndex].StopTime, movePos[moveDotIndex].StopTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            mm_Time = 0;
            m_Tween = DOTween.To(() => transform.localPosition, x =>
            {
                transform.localPosition = x;
            }, movePos[moveDotIndex].pos.localPosition, movePos[moveDotIndex].moveTime).SetEase(Ease.Linear).OnComplete(() =>
            {
                float stoptime = 0;
                m_Tween = DOTween.To(() => stoptime, x =>
                {
                    stoptime = x;
                }, movePos[moveDotIndex].StopTime, movePos[moveDotIndex].StopTime).OnComplete(() =>
                {
                    moveDotIndex++;
                    // After the last point the path runs again while MovePeriod asks for more
                    // periods (-1: for ever); after the last period the object is unregistered and
                    // destroyed.
                    if (moveDotIndex >= movePos.Count)
                    {
                        // With MovePeriod 2, the first end makes period 1, which is below 2, so
                        // the path repeats. The second end makes it 2, and the object is removed.
                        // MovePeriod 0 and 1 both give a single pass.
                        if (MovePeriod == -1 || ++period < MovePeriod)
                        {
                            moveDotIndex = 0;
                            ObjectMove();
                            return;
                        }
                        TweenMananger.DesTween(this);
                        Destroy(gameObject);
                    }
                    else
                    {
                        ObjectMove();
                    }
                });
                //平台自转
                if (movePos[moveDotIndex].Rotate != 0)
                {
                    // Runs alongside the second wait and uses the point just reached, since
                    // moveDotIndex is only advanced in that wait's callback. This rotation tween
                    // is not kept in m_Tween.
                    transform.DORotate(new Vector3(0, transform.localEulerAngles.y + movePos[moveDotIndex].Rotate, 0), movePos[moveDotIndex].RotateTime, RotateMode.Fast);
                }
            });
        });
    }


    [System.Serializable]
    public struct moveData
    {
        public Transform pos;
        [Range(0, 10)]
        public float StopTime;//同时等待时间，允许和渐变时间一起达到最小值
        [Range(0, 10)]
        public float RotateTime;//旋转时间，部分需要旋转的时间
        [Range(0, 10)]
        public float Rotate;//物体旋转角度
        [Range(0, 10)]
        public float moveTime;//两个点直接渐变时间

    }
    public void OnDrawGizmos()
    {
        for (int i = 0; i < movePos.Count; i++)
        {
            if (i < movePos.Count - 1)
                Debug.DrawLine((movePos[i].pos).transform.position, movePos[i + 1].pos.transform.position, Color.red);
        }
    }
}
