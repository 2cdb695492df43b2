/// <summary>
/// 工艺品，射中的反应与玩偶相同
/// </summary>
public class CraftScript : DollScript
{
}
