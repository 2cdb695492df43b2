/*
 * Forwards clicks on the close, volume and effect buttons to their OrderCallback fields, which
 * SettingViewHandler assigns; an unassigned callback throws NullReferenceException on click.
 */
using EvmelioGame;
using UnityEngine;
using UnityEngine.UI;

public class UISettingView : UIBase
{
    public Button btn_Close;
    public Button btn_Volume;
    public Button btn_Effect;

    public OrderCallback OnClickClose;
    public OrderCallback OnClickVolume;
    public OrderCallback OnClickEffect;
    void Start()
    {
        btn_Close.onClick.AddListener(CloseView);
        btn_Volume.onClick.AddListener(ChangeVolume);
        btn_Effect.onClick.AddListener(ChangeEffect);
    }

    void CloseView()
    {
        OnClickClose();
    }

    void ChangeVolume()
    {
        OnClickVolume();
    }

    void ChangeEffect()
    {
        OnClickEffect();
    }
}
