/// <summary>
/// 消息回调，参数可为空
/// </summary>
public delegate void Notification(object param);
