/*
 * Tweens the inherited Rotate value with DOTween over RotateTime. On each completion it calls
 * UnityAction and starts the next pass itself, and this chain continues until OnDestroy kills the
 * tween.
 */
using DG.Tweening;
using UnityEngine.Events;

/// <summary>
/// 自动旋转：Loop 每次从0转到偏移角度，ClockwiseOrAnticlockwise 在0与偏移角度之间往返；每转完一次调用 UnityAction
/// </summary>
public class ObjectRotate : RotateBasic
{
    public UnityAction UnityAction;

    public override void StartRotate()
    {
        if (IsRotation == GamEnum.LoopMode.Loop)
        {
            Rotate = 0;
        }
        // With RoatateAngle 90 in Loop mode, Rotate is reset to 0, so every pass runs from 0 to
        // 90. In the other mode, passes alternate between 0 to 90 and 90 to 0, because the end
        // value left by one pass becomes the next start.
        float target = Rotate == RoatateAngle ? 0 : RoatateAngle;
        m_Tween = DOTween.To(() => Rotate, x => Rotate = x, target, RotateTime).SetEase(Ease).OnComplete(() =>
        {
            if (UnityAction != null)
            {
                UnityAction();
            }
            StartRotate();
        });
    }

    private void OnDestroy()
    {
        // 物体销毁后停止旋转，不再调用 UnityAction
        TweenMananger.DesTween(this);
        m_Tween.Kill();
    }
}
