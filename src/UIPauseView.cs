/*
 * Forwards the close button's click to OnClickClose, which must be assigned before any click.
 */
using EvmelioGame;
using UnityEngine;
using UnityEngine.UI;

public class UIPauseView : UIBase
{
    public Button btn_Close;

    public OrderCallback OnClickClose;
    void Start()
    {
        btn_Close.onClick.AddListener(CloseView);
    }

    void CloseView()
    {
        OnClickClose();
    }
}
