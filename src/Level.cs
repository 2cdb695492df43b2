/// <summary>
/// Table row for one level, filled by DataManager from the Level CSV; Copy returns a shallow
/// member-wise clone.
/// </summary>
public class Level :DataModel
{
    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }

    /// <summary>
    /// DataManager sets the properties Num, NowLevel and Target by name, so each must match a CSV
    /// header.
    /// </summary>
    private int num;
    /// <summary>
    ///  等级ID
    /// </summary>
    public int Num
    {
        get { return num; }
        set { num = value; }
    }

    private int nowLevel;
    /// <summary>
    /// 等级
    /// </summary>
    public int NowLevel
    {
        get { return nowLevel; }
        set { nowLevel = value; }
    }

    private int target;
    public int Target
    {
        get { return target; }
        set { target = value; }
    }
}
