/*
 * Base for rotating components. Start lets the subclass begin its motion through StartRotate and
 * registers the component with TweenMananger. On every physics step, FixedUpdate turns the current
 * Rotate value into the object's local rotation, so subclasses animate the Rotate number rather
 * than the transform.
 */
using UnityEngine;
using DG.Tweening;

public abstract class RotateBasic : TweenStateBasic
{
    /*自动旋转*/
    [Header("偏移角度")]
    [Range(-360f, 360f)]
    public float RoatateAngle;
    [Header("旋转周期")]
    [Range(0f, 10.0f)]
    public float RotateTime;//自动旋转时间周期
    [Header("旋转轴")]
    public GamEnum.RotateType M_Rotate;
    [Header("运动曲线")]
    public Ease Ease = Ease.InOutQuad;
    [Header("是否回转")]
    public GamEnum.LoopMode IsRotation;
    [HideInInspector]
    public Vector3 vector3;
    [HideInInspector]
    public float Rotate;

    protected float time;//利用DoTween初始化时间
    /*自动旋转*/
    public abstract void StartRotate();

    public void Start()
    {
        StartRotate();
        TweenMananger.AddTweenEvent(this);
    }

    public void FixedUpdate()
    {
        LoadAngle();
        // Overwrites localRotation on each physics step, so any other rotation set on this
        // transform is replaced.
        transform.localRotation = Quaternion.Euler(vector3);

    }
    /// <summary>
    /// 设置旋转角度，需要再update改变
    /// </summary>
    public void LoadAngle()
    {
        // Rotate goes on each chosen axis and the other axes get 0, so Rotate 30 with YZ gives (0,
        // 30, 30). An unlisted value keeps the previous vector3.
        switch (M_Rotate)
        {
            case GamEnum.RotateType.X:
                vector3 = new Vector3(Rotate, 0, 0);
                break;
            case GamEnum.RotateType.Y:
                vector3 = new Vector3(0, Rotate, 0);
                break;
            case GamEnum.RotateType.Z:
                vector3 = new Vector3(0, 0, Rotate);
                break;
            case GamEnum.RotateType.XY:
                vector3 = new Vector3(Rotate, Rotate, 0);
                break;
            case GamEnum.RotateType.XZ:
                vector3 = new Vector3(Rotate, 0, Rotate);
                break;
            case GamEnum.RotateType.YZ:
                vector3 = new Vector3(0, Rotate, Rotate);
                break;
            case GamEnum.RotateType.XYZ:
                vector3 = new Vector3(Rotate, Rotate, Rotate);
                break;
            default:
                break;
        }
    }
}
