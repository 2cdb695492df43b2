/*
 * An abstract RotateBasic subclass that only adds three inspector-set swing fields and no logic.
 */
using UnityEngine;

/// <summary>
/// 摆动基类
/// </summary>
public abstract class ObjectSwing : RotateBasic
{
    [Header("摆动角度")]
    public float SwingAngle;
    [Header("摆动周期")]
    public float SwingPeriod;
    [Header("顶点停顿时间")]
    public float apexStopTime;
}
