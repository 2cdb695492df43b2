/// <summary>
/// 调色后处理
/// </summary>
public class ColorAdjustEffect : PostEffectBase
{
}
