/*
 * Reads and writes save files as JSON with Newtonsoft.Json. SetData serialises any object, GetData
 * deserialises a file as the given type, and CreateDirectory creates a folder only when it is
 * missing.
 */
using System;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// 存档文件读写，数据以 JSON 保存
/// </summary>
public static class IOHelper
{
    public static void CreateDirectory(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public static void SetData(string fileName, object data)
    {
        // WriteAllText replaces any existing file and does not create missing folders.
        File.WriteAllText(fileName, JsonConvert.SerializeObject(data));
    }

    public static object GetData(string fileName, Type type)
    {
        return JsonConvert.DeserializeObject(File.ReadAllText(fileName), type);
    }
}
