/*
 * Builds the save paths under Application.persistentDataPath: a Save folder and SaveData.json
 * inside it. Both are rebuilt on each read.
 */
using UnityEngine;

/// <summary>
/// 存档路径
/// </summary>
public static class GameDefines
{
    public static string SAVEDATA_DIRECTORY
    {
        get { return Application.persistentDataPath + "/Save"; }
    }

    public static string SAVEDATA_FILENAME
    {
        get { return SAVEDATA_DIRECTORY + "/SaveData.json"; }
    }
}
