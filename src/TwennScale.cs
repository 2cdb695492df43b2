/*
 * Scales the object in chained DOTween legs. Each leg tweens localScale to a target over Time, and
 * its callback picks the next target and starts another leg.
 */
using UnityEngine;
using DG.Tweening;

public class TwennScale : TweenStateBasic
{
    [Header("变换的大小")]
    public Vector3 Scale;
    [Header("变换的周期")]
    [Range(0, 10)]
    public float Time;
    [Header("播放形式")]
    public GamEnum.LoopMode loopMode;
    public Ease Ease;

    private Vector3 scale;

    [Range(0, 360)]
    public int LoopCount = -1;

    Vector3 Vector3;
    int loops;

    public void Start()
    {
        scale = transform.localScale;
        Vector3 = Scale;
        StartTween();
        TweenMananger.AddTweenEvent(this);
    }


    public void StartTween()
    {
        // LoopCount 3 gives three legs: loops reaches 1, then 2, then 3, where restarting stops.
        // LoopCount 0 or 1 gives one leg.
        m_Tween = DOTween.To(() => transform.localScale, x =>
        {
            transform.localScale = x;
        }, Vector3, Time).SetEase(Ease).OnComplete(() =>
        {
            // Loop snaps back to the starting scale and grows again. Any other mode alternates
            // between Scale and the starting scale, judging the last target by its x alone.
            if (loopMode == GamEnum.LoopMode.Loop)
            {
                transform.localScale = scale;
                Vector3 = Scale;
            }
            else
            {
                if (Vector3.x == scale.x)
                {
                    Vector3 = Scale;
                }
                else
                {
                    Vector3 = scale;
                }
            }
            // Each leg is one loop; -1 restarts without end.
            if (LoopCount < 0 || ++loops < LoopCount)
                StartTween();
        });
    }
}
