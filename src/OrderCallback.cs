/// <summary>
/// 界面按钮回调
/// </summary>
public delegate void OrderCallback();
