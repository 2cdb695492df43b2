// Stand-in for Unity's UnityEngine.Timeline namespace (engine not available here).
namespace UnityEngine.Timeline
{
    // Declares the namespace the game's scripts import; an empty namespace would not reach them.
    internal static class TimelineNamespace
    {
    }
}
