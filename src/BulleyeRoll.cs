/*
 * Spawns active child copies of the target prefabs on a repeating timer. The first spawn comes at
 * once, then every InstacneTime; Random mode picks one prefab and other modes spawn all of them.
 */
using UnityEngine;
using DG.Tweening;

public class BulleyeRoll : TweenStateBasic {
    [Range(0, 20),Header("实例化时间")]
    public float InstacneTime;
    [Header("实例化对象")]
    public GameObject[] target;
    [Header("实例化类型，随机加载一个，加载全部 但是有一个时间随机参数")]
    public GamEnum.InsTanceType InsTanceType;
    [Header("同时加载全部的随机参数")]
    public float AllRandomTime;
    protected float time;
    protected float _time;
    protected bool  isStart=true;
    // Use this for initialization
    public void Start() {
        StartInstance();
        TweenMananger.AddTweenEvent(this);
    }

    public void StartInstance() {
        m_Tween = DOTween.To(
           () => time, x => time = x, InstacneTime, _time = (isStart ? 0: InstacneTime) ).SetEase(Ease.Linear).OnComplete(() => {
               isStart = false;
               if (InsTanceType== GamEnum.InsTanceType.Random) {//随机加载
                  // The integer Random.Range excludes its upper bound, giving an index from 0 to
                  // Length-1.
                  int index=  Random.Range(0, target.Length);
                  InstanceObj(target[index]);
               } else {//全部加载
                   foreach (var tar in target) {
                       InstanceObj(tar);
                   }
               }
               StartInstance();
           });
    }

    public void InstanceObj(GameObject obj) {
        //实例化预设
        var newObj = GameObject.Instantiate(obj, transform);
        newObj.SetActive(true);
    }
}
