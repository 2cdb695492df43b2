/*
 * Binds the three UIBalanceView button callbacks to scene loads through GameManager: one more
 * always reloads LoadScene, back returns to Select, and start chooses between the two by NowLevel.
 */
using DG.Tweening;
using HK;
using Newtonsoft.Json;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using static UIBalanceView;

/// <summary>
/// 结束界面事件处理类 
/// </summary>
public class BalanceViewHandler : UIHandler
{
    public UIBalanceView View;
    public BalanceViewHandler(UIBase component) : base(component)
    {
        View = (UIBalanceView)component;
        View.OnClickStart = StartGame;
        View.OnClickOneMore = OneMoreTime;
        View.OnClickBack = Back;
    }

    void StartGame()
    {
        // Inclusive threshold: NowLevel 80 loads LoadScene, while 81 or higher goes to Select.
        if (MonoSingleton<GameManager>.Instance.NowLevel >= 81)
        {
            MonoSingleton<GameManager>.Instance.LoadScene("Select");
        }
        else
        {
            MonoSingleton<GameManager>.Instance.LoadScene("LoadScene");
        }
    }
    void OneMoreTime()
    {
        MonoSingleton<GameManager>.Instance.LoadScene("LoadScene");
    }
    void Back()
    {
        MonoSingleton<GameManager>.Instance.LoadScene("Select");
    }
}
