/*
 * Binds the pause view's close callback to closing the UI registered as PauseView and then calling
 * GameManager.StartGame.
 */
using HK;
using UnityEngine;

/// <summary>
/// 暂停界面事件处理类 
/// </summary>
public class PauseViewHandler : UIHandler
{
    UIPauseView View;
    public PauseViewHandler(UIBase component) : base(component)
    {
        View = (UIPauseView)component;
        View.OnClickClose = CloseView;
    }
    void CloseView()
    {
        MonoSingleton<UIManager>.Instance.CloseUI("PauseView");
        MonoSingleton<GameManager>.Instance.StartGame();
    }
}
