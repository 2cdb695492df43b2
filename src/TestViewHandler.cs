/*
 * Wires the test view's click callback so a click closes the view; Print only writes a debug log
 * line.
 */
using EvmelioGame;
using UnityEngine;
using UnityEngine.UI;

public class TestViewHandler : UIHandler
{
    public UITestView View;
    public TestViewHandler(UIBase component) : base(component)
    {
        View = (UITestView)component;
        View.CallBackOnclick = Test;
    }

    void Test()
    {
        View.Close();
    }

    public void Print()
    {
        Debug.Log("TestView");
    }
}
