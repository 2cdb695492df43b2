/*
 * Registers itself with BounceMananager in Awake. StartBounce snaps to minangle, then tweens
 * Rotate up to maxangle with OutCubic, and on arrival tweens back down to minangle with InQuart.
 */
using UnityEngine;
using DG.Tweening;
public class BounceRotate : RotateBasic {
    [Header("弹起最大角度")]
    public float maxangle;
    [Header("弹起的最小角度")]
    public float minangle;
    [Header("弹起时间")]
    public float BounceTime;
    float angle;
    float moveangle;
    private Ease m_Ease;
    private void Awake() {
        // This object's Awake must run after BounceMananager's, so that _instance is already set.
        BounceMananager._instance.AddBounceTween(this);
        this.Rotate = minangle;
    }
    private void Start() {
        
    }
    public void StartBounce() {
        this.Rotate = minangle;
        m_Ease = Ease.OutCubic;
        transform.localRotation = Quaternion.Euler(
           new Vector3(0, minangle, 0));
        StartRotate();
        TweenMananger.AddTweenEvent(this);
    }
    public override  void StartRotate() {
        m_Tween = DOTween.To(
            () => this.Rotate, x => this.Rotate = x, moveangle = this.Rotate == maxangle ? minangle : maxangle, BounceTime
           ).SetEase(m_Ease).OnComplete(() => {
               // The chain continues only after the upward leg. After the return leg Rotate equals
               // minangle, so it stops until BounceMananager calls StartBounce again.
               if (this.Rotate == maxangle) {
                   m_Ease = Ease.InQuart;
                    StartRotate();
               }
           });
    }
}
