/*
 * Turns the object once, on Start, to a fixed local Euler angle: SetAngle puts Angle on the axes
 * that RotateType selects, and a linear DOLocalRotate reaches it over Time seconds.
 */
using UnityEngine;
using DG.Tweening;

public class RotateAangle : TweenStateBasic
{
    [Header("偏转角度")]
    public float Angle;
    [Header("偏转时间")]
    public float Time;
    public GamEnum.RotateType RotateType;
    Vector3 Vector3;

    private void Start()
    {
        StartRotate();
    }

    public void StartRotate()
    {
        SetAngle();
        m_Tween = transform.DOLocalRotate(Vector3, Time).SetEase(Ease.Linear);
    }

    public void SetAngle()
    {
        // The result is an absolute angle, not an offset from the current rotation, and unselected
        // axes go to 0. XY with Angle 45 ends at (45, 45, 0). An unlisted value keeps the last
        // vector, which is zero at first.
        switch (RotateType)
        {
            case GamEnum.RotateType.X:
                Vector3 = new Vector3(Angle, 0, 0);
                break;
            case GamEnum.RotateType.Y:
                Vector3 = new Vector3(0, Angle, 0);
                break;
            case GamEnum.RotateType.Z:
                Vector3 = new Vector3(0, 0, Angle);
                break;
            case GamEnum.RotateType.XY:
                Vector3 = new Vector3(Angle, Angle, 0);
                break;
            case GamEnum.RotateType.XZ:
                Vector3 = new Vector3(Angle, 0, Angle);
                break;
            case GamEnum.RotateType.YZ:
                Vector3 = new Vector3(0, Angle, Angle);
                break;
            case GamEnum.RotateType.XYZ:
                Vector3 = new Vector3(Angle, Angle, Angle);
                break;
            default:
                break;
        }
    }

}
