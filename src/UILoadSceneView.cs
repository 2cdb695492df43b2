/*
 * Drives a loading bar while a scene loads asynchronously with activation held back. Until the
 * load starts, Update creeps the bar forward. Afterwards it steps toward the load's progress one
 * percent per frame and allows activation at 100.
 */
using EvmelioGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UILoadSceneView : UIBase
{

    public Slider processBar;
    // 异步对象
    private AsyncOperation _async = null;
    //目前进度条读到的值
    private int displayProgress = 0;
    //真正的资源加载读取的进度值
    private int toProgress = 0;
    private string path;
    int nowProcess = 0;
    float value = 0;

    void Awake()
    {

    }

    IEnumerator LoadAssets()
    {
        yield return _async;
    }

    IEnumerator Start()
    {
        yield return StartCoroutine(LoadScene());
    }

    /// <summary>  
    /// 每帧间隔设置进度条进度  
    /// </summary>  
    /// <param name="progress">加载进度值</param>  
    private void SetLoadingPercentage(float progress)
    {
        processBar.value = progress / 100;
    }


    void Update()
    {

        if (_async == null)
        {
            // The value reached here becomes the floor above which real progress is mapped.
            processBar.value += 0.005f;
            value = processBar.value;
            return;
        }
        else
        {
            int target;
            // While activation is held back, Unity's progress stops at 0.9, so that point counts
            // as complete.
            if (_async.progress < 0.9f)
            {
                target = (int)(_async.progress * 100);
            }
            else
            {
                target = 100;
            }
            if (nowProcess < target)
            {
                nowProcess++;
            }
            // Maps 0–100 onto the rest of the bar: if value was 0.3, nowProcess 50 gives 0.5 × 0.7
            // + 0.3 = 0.65.
            processBar.value = nowProcess / 100f * (1 - value) + value;
            if (nowProcess == 100)
            {
                _async.allowSceneActivation = true;
            }
        }
    }

    /// <summary>
    /// 异步加载
    /// </summary>
    IEnumerator LoadScene()
    {
        // One load a view: a later call finds it running.
        if (_async != null) yield break;
        _async = SceneManager.LoadSceneAsync("工地");
        _async.allowSceneActivation = false;
        yield return _async;
    }

    public void ShowProgressBar(int id)
    {
        // Once Start has begun the load, this call returns at the guard in LoadScene.
        StartCoroutine("LoadScene");
    }

}
