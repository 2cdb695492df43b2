/// <summary>
/// 西瓜，射中的反应与苹果相同
/// </summary>
public class WatermelonScript : AppleScript
{
}
