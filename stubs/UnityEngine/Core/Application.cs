// Stand-in for Unity's UnityEngine.Application, Screen, Random, Debug and LayerMask (engine not available here).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // The host or a test sets the save folder.
        public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "persistent");
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed until the host sets it, whereas Unity reports the size of the actual display.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) => s_Random = new System.Random(seed);

        // The maximum is excluded.
        public static int Range(int min, int max) => max > min ? s_Random.Next(min, max) : min;

        public static float Range(float min, float max) => min + (float)s_Random.NextDouble() * (max - min);

        public static float value => (float)s_Random.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);

        public static void LogError(object message) => Console.Out.WriteLine("[Error] " + message);

        public static void LogWarning(object message) => Console.Out.WriteLine("[Warning] " + message);

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only these two names resolve; any other name gives -1, as Unity gives for a layer that
        /// is not defined.
        /// </summary>
        public static int NameToLayer(string layerName) => layerName == "Arrow" ? 8 : layerName == "BottleLayer" ? 9 : -1;
    }
}
