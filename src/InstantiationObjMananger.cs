/*
 * Reuses BulleyeRoll's fields and InstanceObj but hides its Start and StartInstance. When
 * inversionMananger is set, each spawn waits for ObjectRotate's UnityAction instead of repeating
 * on its own.
 */
using UnityEngine;
using DG.Tweening;

public class InstantiationObjMananger : BulleyeRoll {
    public bool inversionMananger;
    // Use this for initialization
    public void Start() {
        if (inversionMananger) {
            GetComponent<ObjectRotate>().UnityAction += StartInstance;
        } else {
            StartInstance();
        }     
        TweenMananger.AddTweenEvent(this);
    }

    public  void StartInstance() {
            m_Tween = DOTween.To(
            () => time, x => time = x, InstacneTime, _time = (isStart ? 0 : InstacneTime)).SetEase(Ease.Linear).OnComplete(() => {
                isStart = false;
                // Resetting time makes each later triggered tween run from 0 to InstacneTime over
                // InstacneTime.
                time = 0;
                if (InsTanceType == GamEnum.InsTanceType.Random) {//随机加载
                    int index = Random.Range(0, target.Length);
                    InstanceObj(target[index]);
                } else {//全部加载
                    foreach (var tar in target) {
                        InstanceObj(tar);
                    }
                }
                // In triggered mode the timer is not restarted here, so the next spawn needs
                // another UnityAction call.
                if (!inversionMananger) {
                    StartInstance();
                }
            });
    }


}
