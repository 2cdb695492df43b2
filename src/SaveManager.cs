using System.IO;
using UnityEngine;

/// <summary>
///   <para>
/// 本类管理游戏的存储数据，在应用启动时，如果
/// 没有存档数据则会生成默认数据，并创建Save文件夹.
/// </para>
/// </summary>
public class SaveManager : MonoBehaviour {

	void Awake()
	{
		// Step 1 - Create SaveGame directory
		string saveDir = GameDefines.SAVEDATA_DIRECTORY;
		IOHelper.CreateDirectory(saveDir);
		
		// Step 2 - Save data are created if they don't already exist in link with directory
		string sPreference = GameDefines.SAVEDATA_FILENAME;
		var fi = new FileInfo(sPreference);
		if(!fi.Exists)
		{
			// save data does not exist, create one from default value
			IOHelper.SetData(sPreference,SaveData.GetDefaultSaveData());
		}
	}

	void OnApplicationQuit()
	{
		Save();
	}
	
	void OnApplicationPause(bool state)
	{
		Save();
	}
	
	/// <summary>
	/// 储存游戏数据
	/// </summary>
	public static void Save(){
		IOHelper.SetData(GameDefines.SAVEDATA_FILENAME, SaveData.Instance);
	}
}
