/// <summary>
/// Groups the game's option enums: how objects are instantiated, how a side camera opens, loop
/// mode, move direction and rotation axes. ObjectRotate compares its IsRotation value with
/// LoopMode.Loop to choose between restarting and going back and forth.
/// </summary>
public class GamEnum
{
    /// <summary>
    /// 实例化方式：随机加载一个，加载全部
    /// </summary>
    public enum InsTanceType
    {
        Random,
        All
    }

    /// <summary>
    /// 侧面镜头打开方式
    /// </summary>
    public enum CamearOpneType
    {
        DirectlyOpen,
        DelayToOpen
    }

    /// <summary>
    /// 循环：从头开始 / 回转
    /// </summary>
    public enum LoopMode
    {
        Loop,
        ClockwiseOrAnticlockwise
    }

    public enum MoveType
    {
        Clockwise,
        Anticlockwise
    }

    public enum RotateType
    {
        X,
        Y,
        Z,
        XY,
        XZ,
        YZ,
        XYZ
    }
}
