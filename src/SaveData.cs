/*
 * Holds the player's saved settings and progress as one shared object, which is loaded from the
 * save file through IOHelper on first access. SaveManager writes a default file when none exists
 * and later writes Instance back. Because of that, settings changed by AudioManager and
 * GameManager are kept through this object.
 */
using System.Collections.Generic;
using UnityEngine;

[SerializeField]
public class SaveData
{
    private static SaveData instance;
    
    public static SaveData Instance
    {
        get
        {
            if (instance == null)
            {
                // If the stored data is not a SaveData, the cast gives null, and the next access
                // tries the load again.
                instance = IOHelper.GetData(GameDefines.SAVEDATA_FILENAME, typeof(SaveData)) as SaveData;
            }
            return instance;
        }
    }

    public bool MuteBgm { get; set; }
    public bool MuteEffect { get; set; }
    public float BgmVolume { get; set; }
    public float EffectVolume { get; set; }

    public string PlayerName { get; set; }
    
    public int Level { get; set; }

    public int NowLevel { get; set; }
    
    public float Exp { get; set; }

    public int PlayerGold { get; set; }

    public List<int> LevelMedal { get; set; }

    /// <summary>
    /// The defaults are both channels unmuted at full volume 1, level 1, no gold or experience, and
    /// an empty medal list that GameManager pads to 96 entries.
    /// </summary>
    public static SaveData GetDefaultSaveData()
    {
        SaveData sv = new SaveData();

        sv.MuteBgm = false;
        sv.MuteEffect = false;
        sv.BgmVolume = 1f;
        sv.EffectVolume = 1f;

        sv.PlayerName = "None";
        sv.Level = 1;
        sv.NowLevel = 1;
        
        sv.Exp = 0;
        
        sv.PlayerGold = 0;

        sv.LevelMedal = new List<int>();

        return sv;
    }

}
