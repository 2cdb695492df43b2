/*
 * Connects the main view's play callback to a click sound followed by loading the Select scene
 * through GameManager.
 */
using HK;
using UnityEngine;

/// <summary>
/// 开始界面事件处理类 
/// </summary>
public class MainViewHandler : UIHandler
{
    public UIMainView View;
    public MainViewHandler(UIBase component) : base(component)
    {
        View = (UIMainView)component;
        View.OnClickPlay = ClickPlay;
    }


    void ClickPlay()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        MonoSingleton<GameManager>.Instance.LoadScene("Select");
    }
}
