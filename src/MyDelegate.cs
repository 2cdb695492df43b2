/*
 * Static hook that passes each log string to every handler attached to LogEvent; with none
 * attached, OnLogEvent does nothing.
 */
using UnityEngine;

public class MyDelegate
{
    public static LogDelegate LogEvent;
    public delegate void LogDelegate(string log);

    public static void OnLogEvent(string log)
    {
        if (LogEvent != null)
        {
            LogEvent(log);
        }
    }
}
