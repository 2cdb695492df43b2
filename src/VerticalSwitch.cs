/*
 * Swings the object by tweening Rotate. After a random start delay of up to DeayTime, each cycle
 * waits DeayTime, eases Rotate to a target over SwingPeriod, holds for 0.1 seconds and starts
 * again.
 */
using UnityEngine;
using DG.Tweening;

//级联震动
public class VerticalSwitch : ObjectSwing
{
    [Header("开始延迟时间")]
    [Range(0f, 10.0f)]
    public float DeayTime;//开始延时时间
    [Header("暂停时间")]
    [Range(0f, 10.0f)]
    public float StopTime;

    private float RotateAngle;

    public void Start()
    {
        vector3 = Vector3.zero;
        transform.localRotation = Quaternion.Euler(vector3);
        float startDelay = Random.Range(0, DeayTime);
        DOTween.To(() => startDelay, x => startDelay = x, 0, startDelay).SetEase(Ease.Linear).OnComplete(() =>
        {
            StartRotate();
        });
        TweenMananger.AddTweenEvent(this);

    }

    public override void StartRotate()
    {
        // Only a cycle that starts at 0 picks a new side; the next cycle keeps RotateAngle at 0
        // and swings back. With SwingAngle 30, Rotate goes from 0 to ±30, back to 0, then out to a
        // fresh random side.
        if (Rotate == 0f)
        {
            RandomRotateAngle();
        }
        float time = 0f;
        m_Tween = DOTween.To(() => time, x => time = x, DeayTime, DeayTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            m_Tween = DOTween.To(() => Rotate, x => Rotate = x, RotateAngle, SwingPeriod).SetEase(Ease.InOutQuad).OnComplete(() =>
            {
                m_Tween = DOTween.To(() => apexStopTime, x => apexStopTime = x, 0.1f, 0.1f).OnComplete(() =>
                {
                    RotateAngle = 0;
                    apexStopTime = 0f;
                    StartRotate();
                });
            });
        });
    }
    public void RandomRotateAngle()
    {
        // 满足条件随机设定值
        RotateAngle = Random.Range(0, 2) == 0 ? -SwingAngle : SwingAngle;
    }
}
