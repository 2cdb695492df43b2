using UnityEngine;
using DG.Tweening;

/// <summary>
/// Alternates bounces between at most two BounceRotate entries, which add themselves through the
/// static _instance. On Start it starts the bounce at the current index and a linear timer of
/// BounceperiodTime. When the timer completes it resets, moves the index on cyclically and starts
/// the next bounce.
/// </summary>
public class BounceMananager : TweenStateBasic {
    public static BounceMananager _instance;
    [Header("弹跳周期时间（弹起+落下）")]
    public float BounceperiodTime;
    private float time;
    BounceRotate BounceRotate;
    public BounceRotate[] tweens = new BounceRotate[2];
    int index = 0;
    private void Awake() {
        _instance = this;
    }
    private void Start() {
        StartBounceMove();
        TweenMananger.AddTweenEvent(this);
    }
    /// <summary>
    /// Fills the first empty slot; once both slots are taken, further registrations are ignored.
    /// </summary>
    public void AddBounceTween(BounceRotate tween) {
        for (int i = 0; i < tweens.Length; i++) {
            if (tweens[i] == null) {
                tweens[i] = tween;
                return;
            }
        }
    }
    public void StartBounceMove() {
        // The slot at index must already be filled when this runs.
        BounceRotate = tweens[index];
        this.BounceRotate.StartBounce();
        m_Tween = DOTween.To(
            () => time, x => time = x, BounceperiodTime, BounceperiodTime).SetEase(Ease.Linear).OnComplete(() => {
                time = 0;
                index++;
                if (index >= tweens.Length) {
                    index = 0;
                }
                StartBounceMove();
            });
    }


}
