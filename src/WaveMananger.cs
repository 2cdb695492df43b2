/*
 * Loads level prefabs from Resources and places one per request under a parent Transform.
 * GetWaveMananger creates the single manager object on first use. LoadWavePrefab fills the
 * name-to-prefab table and marks the object to survive scene loads. It must run before
 * SetWaveData, which reads that table. SetWaveData instantiates the prefab named by the wave
 * number and attaches that level's controller, and CloseScene removes it.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 关卡管理
/// </summary>
public class WaveMananger:MonoBehaviour{
	private static WaveMananger _instance;
	private Transform zeroPosTran;
	//关卡字典
	private Dictionary<string,GameObject> WaveObjDic;

	private GameObject currentObj;//当前关卡
	public int waveCount=30;//关卡数
	public static WaveMananger GetWaveMananger()
	{
		if (_instance == null) {
			_instance=new GameObject("WaveMananger").AddComponent<WaveMananger>();
		}
		return _instance;
	}
	private void StartGame()
	{
		DontDestroyOnLoad (gameObject);
		if (WaveObjDic == null) {
			WaveObjDic = new Dictionary<string, GameObject>();
		}
	}

	//load all wave prefab
	public void LoadWavePrefab()
	{
		StartGame ();
		GameObject[] prefabs=Resources.LoadAll<GameObject> ("Level");
        Debug.LogError(prefabs.Length + "  length");
		foreach (GameObject item in prefabs) {
			// Prefabs are keyed by name; when two share a name, the first one loaded is kept.
			if(!WaveObjDic.ContainsKey(item.name))
			{
				WaveObjDic.Add(item.name,item);
			}
		}
	}
    /// <summary>
    /// 设置对应的关卡数据
    /// </summary>
    public void SetWaveData(int wave,Transform tran)
    {
        zeroPosTran = tran;
        if(zeroPosTran==null)
        {
            // GameObject.Find only returns active objects, so an inactive ZeroPos also leads to
            // the error below.
            GameObject zeroPosObj = GameObject.Find("Model/TargetPool/ZeroPos");
            if (zeroPosObj != null)
            {
                zeroPosTran = zeroPosObj.transform;
            }
        }
        if (zeroPosTran!=null)
        {
            // The key is the wave number as text, so wave 5 looks up a prefab named "5". A wave
            // with no prefab is skipped without a message.
            if (WaveObjDic.ContainsKey(wave + ""))
            {
                // currentObj is overwritten, so CloseScene reaches only the most recently placed
                // level.
                currentObj = GameObject.Instantiate(WaveObjDic[wave + ""], zeroPosTran);
                currentObj.SetActive(true);
                AddScript(wave, currentObj);
            }
        }
        else
        {
            Debug.LogError("关卡容器获取错误！，请检查");
        }
    }

    public void AddScript(int index, GameObject obj)
    {
        // Only the listed wave numbers get a controller; other levels run with only their prefab's
        // own components.
        switch (index)
        {
            case 3:
                obj.AddComponent<Level3Controller>();
                break;
            case 4:
                obj.AddComponent<Level4Controller>();
                break;
            case 8:
                obj.AddComponent<Level8Controller>();
                break;
            case 11:
                obj.AddComponent<Level11Controller>();
                break;
            case 13:
                obj.AddComponent<Level13Controller>();
                break;
            case 14:
                obj.AddComponent<Level14Controller>();
                break;
            case 15:
                obj.AddComponent<Level15Controller>();
                break;
            case 17:
                obj.AddComponent<Level17Controller>();
                break;
            case 18:
                obj.AddComponent<Level18Controller>();
                break;
            case 20:
                obj.AddComponent<Level20Controller>();
                break;
            case 21:
                obj.AddComponent<Level21Controller>();
                break;
            case 22:
                obj.AddComponent<Level22Controller>();
                break;
            case 23:
                obj.AddComponent<Level23Controller>();
                break;
            case 24:
                obj.AddComponent<Level24Controller>();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 关闭该对应场景
    /// </summary>
    public void CloseScene()
	{
		Destroy (currentObj);
		currentObj = null;
	}
}
