/// <summary>
/// 菠萝，射中的反应与苹果相同
/// </summary>
public class PineAppleScript : AppleScript
{
}
