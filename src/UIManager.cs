/*
 * Keeps registries, keyed by name, of live UI panels and their handlers. ShowUI reuses a
 * registered panel or instantiates the prefab Prefabs/UI/UI_<name> under the first Canvas found,
 * then calls its Show; CloseUI and RemoveUI act only on registered names. RegisterUI and
 * RegisterHandler keep the first entry under a name and ignore later ones. GetUI and GetHandler
 * work out the lookup name from the requested type's name.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager :MonoSingleton<UIManager>
{
    private Dictionary<string, UIBase> UIDic = new Dictionary<string, UIBase>();
    private Dictionary<string,UIHandler> HandlerDic = new Dictionary<string, UIHandler>();

    /// <summary>
    /// 注册UI
    /// </summary>
    /// <param name="name">UI的名字</param>
    /// <param name="ui">UI</param>
    public void RegisterUI(string name, UIBase ui)
    {
        if (!UIDic.ContainsKey(name))
        {
            UIDic.Add(name, ui);
        }
    }

    public void RegisterHandler(string name,UIHandler handler)
    {
        if (!HandlerDic.ContainsKey(name))
        {
            HandlerDic.Add(name,handler);
        }
    }
    
    //--------------------------------
    //UI一般有两个状态
    //关闭时引擎内移除，同时从字典中移除
    public void RemoveUI(string name)
    {
        if (UIDic.ContainsKey(name))
        {
            // Destroys the panel's GameObject as well as removing it from the registry.
            Object.Destroy(UIDic[name].gameObject);
            UIDic.Remove(name);
        }
    }

    public void RemoveUIDic()
    {
        if (UIDic.Count!=0)
        {
            UIDic.Clear();
        }
    }

    public void ShowDicCount()
    {
        Debug.LogError("当前字典个数为："+UIDic.Count);
    }

    public void RemoveHandler(string name)
    {
        if (HandlerDic.ContainsKey(name))
        {
            HandlerDic.Remove(name);
        }
    }
    
    

    /// <summary>
    /// Show一个UI
    /// 需要UI提供预设的名字来定位预设
    /// 需要名字来定位是否已经存在
    /// </summary>
    /// <param name="name">UI的名字</param>
    public void ShowUI(string name)
    {
        UIBase go;
        // Needs a Canvas in the scene; with none, reading its transform throws.
        Transform canvas = Object.FindObjectOfType<Canvas>().transform;
        if (UIDic.ContainsKey(name))
        {
            go = UIDic[name];
        }
        else
        {
            // ShowUI does not register the new panel itself. Until RegisterUI is called with this
            // name, the next ShowUI instantiates another copy.
            Transform temp = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/UI_" + name), canvas).transform;
            //生成时候需要将其命名设置为提供的名字
            temp.name = temp.name.Replace("(Clone)", string.Empty);
            go = temp.GetComponent<UIBase>();
        }
        //引擎的显示和内建的动画效果
        go.Show();
    }

    public void CloseUI(string name)
    {
        //引擎的隐藏和内建的动画效果
        if (UIDic.ContainsKey(name))
        {
            UIDic[name].Close();
        }
    }


    public T GetUI<T>() where T : UIBase
    {
        // Drops the first two characters of the type name, so the type UIMenu looks up "Menu", the
        // same name passed to ShowUI for the prefab UI_Menu.
        string name = typeof(T).Name.Remove(0, 2);
        if (UIDic.ContainsKey(name))
        {
            return UIDic[name] as T;
        }
        return null;
    }

    public T GetHandler<T>() where T : UIHandler
    {
        // Removes every "Handler" in the type name, so MenuHandler looks up "Menu".
        string name = typeof(T).Name.Replace("Handler", string.Empty);
        if (HandlerDic.ContainsKey(name)) {
            return HandlerDic[name] as T;
        }
        return null;
    }

}
