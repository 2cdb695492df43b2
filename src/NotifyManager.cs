using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 消息注册中心辅助类
/// 传送站提供消息注册服务功能
/// </summary>
public class NotifyManager : MonoBehaviour {

    void Start()
    {
    }

    /// <summary>
    /// 消息注册中心
    /// </summary>
    /// <param name="message">消息名</param>
    /// <param name="method">需要被执行的回调</param>
    public static void RegisterNotification(string message, Notification method)
    {
        //如果回调字典里有这种类型的回调的键
        if (callbacks.ContainsKey(message))
        {
            //在当前键的委托上再添加一个新的委托
            callbacks[message] += method;
        }
        else
        {
            callbacks.Add(message, method);
        }
    }

    /// <summary>
    /// 传送站
    /// 管理注册事件的传送
    /// </summary>
    /// <param name="message">回调名字</param>
    public static void SendNotification(string message)
    {
        //如果回调字典里有这种类型的回调的键
        if (callbacks.ContainsKey(message))
        {
            //调用这个键对应的委托
            callbacks[message](null);
        }
    }

    /// <summary>
    /// 带参数的消息传送
    /// </summary>
    /// <param name="message">消息名</param>
    /// <param name="param">参数</param>
    public static void SendNotification(string message, object param)
    {
        //如果回调字典里有这种类型的回调的键
        if (callbacks.ContainsKey(message))
        {
            //调用这个键对应的委托
            callbacks[message](param);
        }
    }

    static Dictionary<string, Notification> callbacks = new Dictionary<string, Notification>();

}
