/*
 * Base view that registers with UIManager under ViewName in Awake. Show activates it and makes it
 * the last sibling so it draws above the others; Close deactivates it; ChangeUI shows another
 * named view and closes this one only when asked.
 */
using HK;
using UnityEngine;

/// <summary>
/// 界面基类
/// </summary>
[RequireComponent(typeof(HandlerCreator))]
public class UIBase : MonoBehaviour
{
    public string ViewName;

    public void Awake()
    {
        MonoSingleton<UIManager>.Instance.RegisterUI(ViewName, this);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public virtual void Show()
    {
        this.gameObject.SetActive(true);
        this.transform.SetAsLastSibling();
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public virtual void Close()
    {
        this.gameObject.SetActive(false);
    }

    public void ChangeUI(string name, bool closeSelf = false)
    {
        MonoSingleton<UIManager>.Instance.ShowUI(name);
        if (closeSelf)
        {
            Close();
        }
    }
}
