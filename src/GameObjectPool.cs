/*
 * Pools instances by prefab. CreateObject first drops destroyed entries from that prefab's idle
 * list, then takes the oldest idle instance or instantiates a new one, recording its prefab in
 * prefabDic, and finally parents and activates it. CloseGameObjectDelay waits, deactivates the
 * instance and appends it to its prefab's idle list. Only objects made by CreateObject can be
 * closed, because the return looks up the prefab in prefabDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：按预设保存闲置的物体，取用时优先拿闲置的，没有再生成
/// </summary>
public class GameObjectPool : MonoSingleton<GameObjectPool>
{
    private Dictionary<GameObject, List<GameObject>> idleDic = new Dictionary<GameObject, List<GameObject>>();
    private Dictionary<GameObject, GameObject> prefabDic = new Dictionary<GameObject, GameObject>();

    public GameObject CreateObject(GameObject prefab, Transform parent)
    {
        if (!idleDic.ContainsKey(prefab))
        {
            idleDic.Add(prefab, new List<GameObject>());
        }
        List<GameObject> idles = idleDic[prefab];
        // 随父物体一起销毁的物体不再取出
        idles.RemoveAll(go => go == null);
        GameObject obj;
        if (idles.Count > 0)
        {
            obj = idles[0];
            idles.RemoveAt(0);
        }
        else
        {
            // Only new instances enter prefabDic, so reused ones are never added twice.
            obj = Instantiate(prefab);
            prefabDic.Add(obj, prefab);
        }
        obj.transform.SetParent(parent);
        obj.SetActive(true);
        return obj;
    }

    public void CloseGameObjectDelay(GameObject go, float delay)
    {
        StartCoroutine(CloseGameObject(go, delay));
    }

    IEnumerator CloseGameObject(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        if (go != null)
        {
            go.SetActive(false);
            // A go that did not come from CreateObject has no prefabDic entry, so this throws
            // KeyNotFoundException.
            idleDic[prefabDic[go]].Add(go);
        }
    }
}
