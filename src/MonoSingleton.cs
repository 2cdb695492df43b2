/*
 * Gives each MonoBehaviour subclass one globally reachable instance. Instance returns the cached
 * component if there is one; otherwise it searches the loaded scenes, logging an error if it finds
 * several, and creates a new GameObject named after the type when it finds none. Awake marks the
 * object to survive scene loads, and OnDestroy clears the cache so the next access searches or
 * creates again.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static object lockItem = new object();
    private static T instance;
    public static T Instance
    {
        get
        {
            lock (lockItem)
            {
                if (instance == null)
                {
                    // The first match found is kept; any extra copies are only reported, not
                    // destroyed.
                    instance = FindObjectOfType<T>();
                    if (FindObjectsOfType<T>().Length > 1)
                    {
                        Debug.LogError(typeof(T).Name + "的实例在当前场景不唯一");
                    }
                    if (instance == null)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }
    }

    public void Awake()
    {
        DontDestroyOnLoad(this);
    }

    public void OnDestroy()
    {
        instance = null;
    }
}
