/*
 * Drives a bow's legacy animation clip "Take 001" through three coroutines. They are the draw
 * (normalized 0 to 0.23), the release (0.23 to 0.55), and the cancel, which plays backward at
 * speed -2 to 0. Each coroutine starts the clip and then counts its own progress value each tick
 * until it reaches the end point, where it stops the clip. CanShot and CanShou block a new draw or
 * release while one is running. GameManager.IsShoting is true from a release or cancel until it
 * finishes. The coroutines are started by name so StopCoroutine can stop them by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterControl : MonoBehaviour
{
    //打活靶的那种装置

    private Vector3 thispos;
    /// <summary>
    /// Static Instance is set in Awake, so the most recently awakened object is the one returned.
    /// </summary>
    private static CharacterControl instance;
    public static CharacterControl Instance
    {
        get { return instance; }
    }

    Animation ani;

    float totalTime;
    int min, max;
    /// <summary>
    /// minn is the running counter and drops to 0 at the end of each coroutine. minTaget copies it
    /// each tick and stays at the last value, so a cancel after a full draw starts from about 0.23.
    /// </summary>
    float minn, minTaget;
    /// <summary>
    /// canPlayaudio makes the draw sound play once per draw; a release or cancel sets it again.
    /// </summary>
    bool CanShot, CanShou, canPlayaudio = true;
    // Start is called before the first frame update
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        ani = transform.GetComponent<Animation>();
        totalTime = ani.clip.length;
        CanShot = true;
        CanShou = true;
        thispos = transform.localPosition;
    }

    /// <summary>
    /// 拉弓等待箭头
    /// </summary>
    public void LaGongDengDai()
    {
        //绑定在箭头按下
        if (CanShot)
        {
            min = 0;
            max = 23;
            StartCoroutine("StartPlayAni");
        }

    }
    /// <summary>
    /// 射出箭头
    /// </summary>
    public void NextStep()
    {
        if (CanShou)
        {
            //绑定在箭头离开
            min = 23;
            max = 55;
            StartCoroutine("StopPlayAni");
            MonoSingleton<GameManager>.Instance.IsShoting = true;  //防止继续点击引起问题
        }

    }

    /// <summary>
    /// 拉弓后屏幕单机取消射击
    /// </summary>
    public void CancelBack()
    {
        // minTaget is a normalized time (at most 0.55), so it is always under 23: this cancels
        // whenever a draw has started.
        if (minTaget < 23 && !CanShot)
        {
            StartCoroutine("IeCancelBack");
            MonoSingleton<GameManager>.Instance.IsShoting = true;
        }

    }

    /// <summary>
    /// 射出去后取消射击
    /// </summary>
    public void OnClickCancel()
    {
        StartCoroutine("IeCancelBack");
        MonoSingleton<GameManager>.Instance.IsShoting = true;
    }

    IEnumerator StartPlayAni()
    {
        CanShot = false;
        minn = min / 100f;
        float maxx = max / 100f;

        ani["Take 001"].speed = 0.75f;
        ani["Take 001"].normalizedTime = minn;
        ani.Play();

        while (true)
        {
            if (minn < maxx)
            {
                // With a fixedDeltaTime of 0.02, each tick adds 0.0075, so 0 to 0.23 takes about
                // 31 ticks, roughly 0.62 s.
                minn += Time.fixedDeltaTime * 50 * 0.0075f;
                minTaget = minn;
                // With a fixedDeltaTime of 0.02 the limit is 0.09, so the draw sound starts about
                // 12 ticks in.
                if (minTaget >= Time.fixedDeltaTime * 50 * 0.09 && canPlayaudio)    //一开始就拉拽
                {
                    MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.LaGong);
                    canPlayaudio = false;
                }
            }
            else
            {
                minn = maxx;
                Debug.LogError("结束播放");
                ani.Stop();
                minn = maxx = 0;
                Debug.LogError(ani["Take 001"].normalizedTime);
                StopCoroutine("StartPlayAni");
            }

            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }

    }


    IEnumerator StopPlayAni()
    {
        CanShou = false;
        // CanShot stays false through the release and is set again only at the end, so
        // LaGongDengDai ignores presses until then.
        CanShot = false;
        minn = min / 100f;
        float maxx = max / 100f;

        ani["Take 001"].speed = 1f;
        ani["Take 001"].normalizedTime = minn;
        ani.Play();
        canPlayaudio = true;

        while (true)
        {
            if (minn < maxx)
            {
                // With a fixedDeltaTime of 0.02, 0.23 to 0.55 takes 32 ticks, about 0.64 s, at
                // animation speed 1.
                minn += Time.fixedDeltaTime * 50 * 0.01f;
                minTaget = minn;
            }
            else
            {
                minn = maxx;
                Debug.LogError("结束播放");
                ani.Stop();
                minn = maxx = 0;
                CanShou = true;
                CanShot = true;
                MonoSingleton<GameManager>.Instance.IsShoting = false;
                Debug.LogError(ani["Take 001"].normalizedTime);
                StopCoroutine("StopPlayAni");
            }

            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }

    }

    IEnumerator IeCancelBack()
    {
        ani.Stop();
        // Stopping the draw coroutine first keeps it from raising minTaget while the cancel lowers
        // it.
        StopCoroutine("StartPlayAni"); 

        ani["Take 001"].normalizedTime = minTaget;
        ani["Take 001"].speed = -2f;  //倒放回初始状态
        ani.Play();
        canPlayaudio = true;

        while (true)
        {
            if (minTaget > 0)
            {
                minTaget -= Time.fixedDeltaTime * 50 * 0.01f;
            }
            else
            {
                minTaget = 0;
                ani.Stop();
                ani["Take 001"].speed = 1f;//播放完恢复正常
                CanShot = true;
                MonoSingleton<GameManager>.Instance.IsShoting = false;
                // A finished cancel always leaves the game running at normal time scale.
                Time.timeScale = 1;
                StopCoroutine("IeCancelBack");
            }

            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }
    }



    /// <summary>
    /// 1为目标，2为最后一个目标,改变状态同时变换位置
    /// </summary>
    /// <param name="index"></param>
    public void SetObjState(int index)
    {
        // Only index 1 moves the object far off to (1000, 1000, 1000). Every other value,
        // including 2, puts it back at the position saved in Start.
        if (index != 1)
        {
            transform.localPosition = thispos;
        }
        else
        {
            transform.localPosition = new Vector3(1000, 1000, 1000);
        }
    }

    private void OnDestroy()
    {
        TweenMananger.RemoveAll();
    }

    private void OnEnable()
    {
        TweenMananger.InstanceThis();
    }
}
