/// <summary>
/// 音效类型，成员名即 Resources/Audio 下的音频名
/// </summary>
public enum AudioType
{
    MainBgm,
    Bgm1,
    Medal,
    Click,
    Ready,
    Shot,
    Shot2,
    Target,
    HitRuan,
    Metal,
    LaGong,
    Ballon,
    Bomb,
    Goal
}
