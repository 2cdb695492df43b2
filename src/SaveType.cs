/// <summary>
/// Single 只控制当前的 m_Tween，List 控制 tweenList 中的全部 Tween
/// </summary>
public enum SaveType
{
    Single,
    List
}
