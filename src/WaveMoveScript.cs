/*
 * Moves an object through a list of points with DOTween. For each point it glides there over
 * moveTime with that point's ease, then waits StopTime while an optional turn about Y plays. Each
 * step is a separate tween kept in m_Tween, and its callback starts the next step. At the end of
 * the list the object is destroyed, repeats, or stays at the last point. ResetPos sends it back to
 * its start and resumes the path.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 平移变换
/// </summary>
public class WaveMoveScript : TweenStateBasic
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
    [Header("旋转轴")]
    public GamEnum.RotateType RotateType;
    [Header("开始是否瞬移")]
    public bool Isinitialize = true;
    [Header("运动完是否销毁")]
    public bool MoveOverIsDes = false;

    protected int moveDotIndex;
    protected int period;

    float time;
    Vector3 initPos;

    /// <summary>
    /// 开始游戏时
    /// </summary>
    public void Start()
    {
        initPos = transform.localPosition;
        ObjectMove();
        TweenMananger.AddTweenEvent(this);
    }
    void ObjectMove()
    {
        // With Isinitialize true, the first leg has zero duration, so the object jumps straight to
        // the first point. The flag is cleared when that leg finishes, and later legs take
        // moveTime.
        m_Tween = DOTween.To(() => transform.localPosition, x =>
        {
            transform.localPosition = x;
        }, movePos[moveDotIndex].pos.localPosition, time = Isinitialize ?0: movePos[moveDotIndex].moveTime).SetEase(movePos[moveDotIndex].Ease).OnComplete(() =>
        {
            Isinitialize = false;
            float stoptime = 0;
            m_Tween = DOTween.To(() => stoptime, x =>
            {
                stoptime = x;
            }, movePos[moveDotIndex].StopTime, movePos[moveDotIndex].StopTime).OnComplete(() =>
            {
                moveDotIndex++;
                if (moveDotIndex >= movePos.Count)
                {
                    // Destroy also runs the base OnDestroy, which removes this component from
                    // TweenMananger.
                    if (MoveOverIsDes)
                    {
                        Destroy(gameObject);
                    }
                    else
                    {
                        moveDotIndex = 0;
                        // -1 loops forever; otherwise the path runs MovePeriod times before
                        // stopping, for example 2 for 2.
                        if (MovePeriod == -1)
                        {
                            ObjectMove();

                        }
                        else if (period < MovePeriod - 1)
                        {
                            period++;
                            ObjectMove();
                        }
                        else
                        {
                            // All passes are done: the object stays at the last point, with period
                            // and moveDotIndex back at 0. MovePeriod 0 or 1 ends here after one
                            // pass.
                            period = 0;
                        }
                    }
                }
                else
                {
                    ObjectMove();
                }
            });
            //平台自转
            if (movePos[moveDotIndex].Rotate != 0)
            {
                // Uses the point just reached, because moveDotIndex is only advanced in the wait's
                // callback. This tween is not held in m_Tween.
                transform.DORotate(new Vector3(0, transform.localEulerAngles.y + movePos[moveDotIndex].Rotate, 0), movePos[moveDotIndex].RotateTime, RotateMode.Fast);
            }
        });
    }

    [System.Serializable]
    public struct moveData
    {
        public Transform pos;
        [Header("如果有角度旋转时间的话暂停时不需要写，展厅时间就是旋转时间")]
        [Range(0, 10)]
        public float StopTime;//同时等待时间，允许和渐变时间一起达到最小值
        [Range(0, 10)]
        public float RotateTime;//旋转时间，部分需要旋转的时间
        [Range(-360, 360)]
        public float Rotate;//物体旋转角度
        [Range(0, 10)]
        public float moveTime;//两个点直接渐变时间
        [Header("运动曲线")]
        public Ease Ease;//播放过渡动画

    }
    public void OnDrawGizmos()
    {
        for (int i = 0; i < movePos.Count; i++)
        {
            if (i < movePos.Count - 1)
                Debug.DrawLine((movePos[i].pos).transform.position, movePos[i + 1].pos.transform.position, Color.red);
        }
    }
    //重置当前平台的位置
    public void ResetPos()
    {
        Debug.LogError(123);
        transform.localPosition = initPos;
        // Kill stops the current step without calling its OnComplete, which ends the old chain.
        // ObjectMove then glides from initPos to the point at moveDotIndex, which is not reset.
        m_Tween.Kill();
        ObjectMove();
    }
}
