/*
 * Caches every legacy Animation component under this object on Start. Each frame it stops all
 * playing ones while the GameManager singleton reports IsCameraChange, and otherwise calls
 * StartAni to resume them.
 */
using DG.Tweening;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Facebook.Unity;

public class AnimationMananger : MonoBehaviour {//动画管理器
    Animation[] animations;

    private void Start() {
        animations = transform.GetComponentsInChildren<Animation>();
    }
    public void StartAni() {
        foreach (var anim in animations) {
            // Each component is checked for a clip named after its own GameObject's name, and only
            // that clip is played.
            if (!anim.IsPlaying(anim.name)) {
                anim.Play(anim.name);
            }
        }
    }

    private void Update() {
        if (MonoSingleton<GameManager>.Instance.IsCameraChange) {
            foreach (var anim in animations) {
                if (anim.isPlaying) {
                    anim.Stop();
                }
            }
        } else {
            StartAni();
        }
    }
}
