/*
 * Keeps the UILoadSceneView cast from its component and binds no callbacks to it.
 */
using UnityEngine;

/// <summary>
/// 加载界面事件处理类 
/// </summary>
public class LoadSceneViewHandler : UIHandler
{
    public UILoadSceneView View;
    public LoadSceneViewHandler(UIBase component) : base(component)
    {
        View = (UILoadSceneView)component;
     
    }
}
