/*
 * Forwards clicks on btn to CallBackOnclick, which must be assigned before the first click.
 */
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UITestView : UIBase
{
    public Button btn;
    public OrderCallback CallBackOnclick;
    void Start()
    {
        btn.onClick.AddListener(Test);
    }
    private void Test()
    {
        CallBackOnclick();
    }
}
