/*
 * Builds a UIHandler for the attached view at Awake by reflection, registers it with UIManager
 * under HandlerName, and removes that entry on destroy.
 */
using System;
using UnityEngine;

/// <summary>
/// Handler挂载到GameObject上并自动创建示例
/// </summary>
public class HandlerCreator : MonoBehaviour
{

    /// <summary>
    /// 处理器名字
    /// </summary>
    public string HandlerName;
    /// <summary>
    /// 界面组件
    /// </summary>
    public UIBase ViewComponent;

    void Awake()
    {
        if (!string.IsNullOrEmpty(HandlerName))
        {
            // E.g. HandlerName "MainView" resolves MainViewHandler, which needs a constructor
            // taking one UIBase; an unknown name gives null and CreateInstance then throws.
            Type type = Type.GetType(this.HandlerName + "Handler");
            UIHandler handler = Activator.CreateInstance(type, new object[] { ViewComponent }) as UIHandler;
            MonoSingleton<UIManager>.Instance.RegisterHandler(this.HandlerName, handler);
        }
    }
    private void OnDestroy()
    {
        MonoSingleton<UIManager>.Instance.RemoveHandler(this.HandlerName);
    }

}
