/// <summary>
/// Base for table rows filled by DataManager; each row can return a copy of itself as T.
/// </summary>
public abstract class DataModel
{
    public abstract T Copy<T>() where T : DataModel;
}
