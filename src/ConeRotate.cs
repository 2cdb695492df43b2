/*
 * Tilts the object by ExcursionAngle on Z and sweeps rotateX from 0 to 360 linearly every
 * RoatatePeriod, looping forever. FixedUpdate rebuilds the rotation from both values.
 */
using UnityEngine;
using DG.Tweening;

public class ConeRotate : TweenStateBasic {
    [Header("锥型旋转"),Header( "偏移角度(垂直角度开始计算)"), Range(0, 90)]
    public float ExcursionAngle;
    [Header("旋转周期")]
    public float RoatatePeriod;
    private float rotateX;
   
    private void Start() {
       OpStart();
    }
    /// <summary>
    /// Returns this so a caller can chain calls after restarting the rotation.
    /// </summary>
    public ConeRotate OpStart() {
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0,ExcursionAngle));
       
        StartRotate();
        TweenMananger.AddTweenEvent(this);
        return this;
    }

    private void FixedUpdate() {
        transform.localRotation =Quaternion.Euler(new Vector3(rotateX, 0, ExcursionAngle));
    }
    public Tween GetTween() {
        return m_Tween;
    }
    public void StartRotate() {
      m_Tween=  DOTween.To(
        () => rotateX,x=> rotateX = x, 360, RoatatePeriod).SetEase(Ease.Linear).SetLoops(-1).OnComplete(()=> {
            m_Tween=   DOTween.To(
        () => rotateX, x => rotateX = x, 0, RoatatePeriod).SetEase(Ease.Linear);
        });
    }
}
