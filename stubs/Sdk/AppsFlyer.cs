// Stand-in for the AppsFlyer analytics SDK: no network; keeps the key and app id it is given.
public static class AppsFlyer
{
    public static string DevKey { get; private set; }

    public static string AppId { get; private set; }

    public static void setAppsFlyerKey(string key)
    {
        DevKey = key;
    }

    public static void setAppID(string appId)
    {
        AppId = appId;
    }

    public static void init(string key, string callbackObject)
    {
        DevKey = key;
    }
}
