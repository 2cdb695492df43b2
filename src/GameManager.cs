/*
 * Holds shared game-session state and does the startup work. Start resets the round flags, loads
 * the Stage and Level tables through DataManager and pads the saved medal list. It then starts the
 * looping main music, sets up wave prefabs, the hint component and the AppsFlyer and Facebook
 * SDKs, and caps the frame rate at 60. Pause is kept in two places, Time.timeScale and isPause,
 * which PauseGame and StartGame change together. OnHideUnity reads isPause, so a paused game stays
 * paused when it is shown again.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class GameManager : MonoSingleton<GameManager>
{
    public int RandomNum;
    public int NowLevel;
    /// <summary>
    /// 箭是否可以射击
    /// </summary>
    public bool CanShot;
    /// <summary>
    /// 箭是否已经射出
    /// </summary>
    public bool IsShoting;
    /// <summary>
    /// 当前arrow数组
    /// </summary>
    public List<GameObject> ArrowList;

    /// <summary>
    /// 是否已经发生摄像机切换
    /// </summary>
    public bool IsCameraChange;
    /// <summary>
    /// 当前分数
    /// </summary>
    public int NowScore;
    /// <summary>
    /// 游戏是否处于暂停状态
    /// </summary>
    public bool isPause;

    /// <summary>
    /// 游戏幅宽
    /// </summary>
    public bool CanBanlance;
    /// <summary>
    /// 是否瞄准了物体
    /// </summary>
    public bool HaveTarget;
    /// <summary>
    /// 当前目标含有标签
    /// </summary>
    public string NowTargetName;
    /// <summary>
    /// 当前目标含有标签
    /// </summary>
    public string NowItemName;

    public bool isDown;

    /// <summary>
    /// 利刃附加伤害
    /// </summary>
    public float weaponAddition
    {
        get { return WeaponAddition; }
        set { WeaponAddition = value; }
    }
    

    private GameObject _ManangerObj;
    public List<Stage> ReadStageList = new List<Stage>();
    public List<Level> ReadLevelList = new List<Level>();
    private float WeaponAddition;

    void Start()
    {
        CanShot = false;
        IsShoting = false;
        ArrowList = new List<GameObject>();
        isPause = false;
        CanBanlance = false;
        IsCameraChange = false;
        isDown = false;
        NowLevel = 1;
        
        MonoSingleton<DataManager>.Instance.CreateData(ReadStageList);
        MonoSingleton<DataManager>.Instance.CreateData(ReadLevelList);
        
        // Pads the saved medal list to 96 entries with zeros. A save holding 10 entries gets 86
        // zeros appended, and a longer list is left as it is.
        if (SaveData.Instance.LevelMedal.Count<96)
        {
            for (int i = SaveData.Instance.LevelMedal.Count; i < 96; i++)
            {
                SaveData.Instance.LevelMedal.Add(0);
            }
        }

        // AudioManager reads SaveData, so if music is muted no track starts here.
        MonoSingleton<AudioManager>.Instance.ChangeBgm(AudioType.MainBgm,true);
        Application.runInBackground = true;
        WaveMananger.GetWaveMananger().LoadWavePrefab();
        // Needs an object named UrlMananager in the loaded scene, because AddComponent is called
        // on whatever Find returns.
        _ManangerObj = GameObject.Find("UrlMananager");
        _ManangerObj.AddComponent<UIHintMananger>();
        
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID ("YOUR_APP_ID");
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");

        //FB
        if (!FB.IsInitialized)
        {
            // InitCallback runs when setup finishes and marks the app active only if the SDK
            // reports that it is initialized. OnHideUnity is called when the SDK hides or shows
            // the game.
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
        
        Application.targetFrameRate = 60;

    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // When the game is hidden, time is frozen whatever the pause state is.
            Time.timeScale = 0;
        }
        else
        {
            // A paused game stays paused.
            Time.timeScale = isPause ? 0 : 1;
        }
    }

    /// <summary>
    /// Instantiates prefab and, when a parent is given, places the copy at the parent's origin with
    /// unit scale and gives it the parent's layer. Without a parent the copy keeps the prefab's own
    /// transform and layer at the scene root.
    /// </summary>
    public static GameObject InstantiateGameObject(GameObject parent, GameObject prefab)
    {
        GameObject go = GameObject.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform transform = go.transform;
            transform.SetParent(parent.transform);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
            RectTransform rt = go.transform as RectTransform;
            if (rt != null)
            {
                rt.anchoredPosition = Vector2.zero;
                rt.localRotation = Quaternion.identity;
                rt.localScale = Vector3.one;
                // Anchors that are spread on both axes mean the element stretches, so zeroing both
                // offsets makes it fill the parent exactly. An element with fixed anchors keeps
                // its prefab size.
                if (rt.anchorMin.x != rt.anchorMax.x && rt.anchorMin.y != rt.anchorMax.y)
                {
                    rt.offsetMin = Vector2.zero;
                    rt.offsetMax = Vector2.zero;
                }
            }
            go.layer = parent.layer;
        }
        return go;
    }
    
    /// <summary>
    /// 统一设置GameObj的父物体、大小、位置和角度
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="scale"></param>
    /// <param name="pos"></param>
    /// <param name="rotate"></param>
    public void SetGameObj(GameObject go,GameObject parent, Vector3 scale, Vector3 pos, Vector3 rotate)
    {
        // scale, pos and rotate are all local to the new parent, and rotate is applied as Euler
        // angles in degrees.
        go.transform.SetParent(parent.transform);
        go.transform.localScale = scale;
        go.transform.localPosition = pos;
        go.transform.localEulerAngles = rotate;
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
        isPause = true;
    }

    public void StartGame()
    {
        Time.timeScale = 1f;
        isPause = false;
    }

    public void RecoverNormalSpeed()
    {
        // Restores normal speed but leaves isPause unchanged, so OnHideUnity can still freeze time
        // on return if isPause is true.
        if (Time.timeScale!=1)
        {
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// 加载场景，在游戏跳转场景的时候调用
    /// </summary>
    /// <param name="name"></param>
    public void LoadScene(string name)
    {
        // Only the color buffer is cleared to black; depth is left alone. The UI name registry is
        // emptied before the load so that names from the old scene do not resolve to panels that
        // no longer exist.
        GL.Clear(false,true,Color.black);
        MonoSingleton<UIManager>.Instance.RemoveUIDic();
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
    }

    public void ShowInterstitialAds()
    {
        // Random.value lies between 0 and 1, so an ad is shown on about half of the calls.
        float rand = UnityEngine.Random.value;
        if(rand>=0.5f)
        {
            GoogleMobileInterstitialAdScript.Instance.ShowInterstitialAd();
        }
    }

    public struct AssetRelate
    {
        /// <summary>
        /// Returns the asset, or returns null and logs the requested path when Resources has
        /// nothing at that path.
        /// </summary>
        public static T ResourcesLoadCheckNull<T>(string name) where T : UnityEngine.Object
        {
            T resource = Resources.Load<T>(name);
            if (resource == null)
            {
                Debug.LogError("AssetBundleManager.Instance().Load [ " + name + " ] is Null !!");
                return null;
            }
            return resource;
        }

        public static Sprite ResourcesLoadSprite(string name)
        {
            // Sprite names are relative to Resources/Sprites, so "icon" loads Sprites/icon.
            return ResourcesLoadCheckNull<Sprite>("Sprites/" + name);
        }
    }
}
