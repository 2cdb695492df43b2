using UnityEngine;

/// <summary>
/// 界面处理器基类
/// </summary>
public abstract class UIHandler
{
    //构造函数
    public UIHandler(UIBase ViewComponent)
    {
    }
}
