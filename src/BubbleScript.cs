/// <summary>
/// 泡泡，射中的反应与碟子相同
/// </summary>
public class BubbleScript : DishScript
{
}
