/*
 * Binds the setting view's button callbacks to actions. Closing asks UIManager to close the view
 * registered as "SettingView". The volume and effect buttons each flip one mute flag in SaveData.
 */
using EvmelioGame;
using UnityEngine;
using UnityEngine.UI;

public class SettingViewHandler : UIHandler
{
    private UISettingView View;
    public SettingViewHandler(UIBase component) : base(component)
    {
        // The cast throws InvalidCastException unless the component is a UISettingView.
        View = (UISettingView)component;
        View.OnClickClose = CloseView;
        View.OnClickVolume = ChangeVolume;
        View.OnClickEffect = ChangeEffect;
    }
    private void CloseView()
    {
        MonoSingleton<UIManager>.Instance.CloseUI("SettingView");
    }

    private void ChangeVolume()
    {
        if(SaveData.Instance.MuteBgm)
        {
            SaveData.Instance.MuteBgm = false;
        }
        else
        {
            SaveData.Instance.MuteBgm = true;
        }
    }

    private void ChangeEffect()
    {
        if (SaveData.Instance.MuteEffect)
        {
            SaveData.Instance.MuteEffect = false;
        }
        else
        {
            SaveData.Instance.MuteEffect = true;
        }
    }
}
