/// <summary>
/// 瓶子，射中的反应与碟子相同
/// </summary>
public class BottleScript : DishScript
{
}
