/// <summary>
/// Table row holding a stage number and three integers named Gold, Sliver and Copper, read from the
/// Stage CSV; Copy returns a shallow member-wise clone.
/// </summary>
public class Stage: DataModel
{
    /// <summary>
    /// DataManager fills these through the public properties, so each property name must match a
    /// CSV header, including the spelling Sliver.
    /// </summary>
    private int num;
    private int gold;
    private int sliver;
    private int copper;

    public int Num
    {
        get { return num; }
        set { num = value; }
    }

    public int Gold
    {
        get { return gold; }
        set { gold = value; }
    }

    public int Sliver
    {
        get { return sliver; }
        set { sliver = value; }
    }

    public int Copper
    {
        get { return copper; }
        set { copper = value; }
    }

    public override T Copy<T>()
    {
        return MemberwiseClone() as T;
    }
}
