/*
 * Drives a duck target: PlayRandomAni starts one clip of its Animation component, picked at
 * random, and the first BeHit marks the duck dead, stops the animation and adds 10 points, while
 * every later hit adds 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 鸭子：随机播放一个动画，射中后死亡，停止动画并得10分
/// </summary>
public class DuckScript : MonoBehaviour
{
    public bool isDeath;

    public void BeHit()
    {
        if (isDeath)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);
            return;
        }
        isDeath = true;
        GetComponent<Animation>().Stop();
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
    }

    public void PlayRandomAni()
    {
        Animation ani = GetComponent<Animation>();
        List<string> names = new List<string>();
        foreach (AnimationState state in ani)
        {
            names.Add(state.name);
        }
        // Random.Range with int bounds excludes the upper bound, so with 3 clips the index is 0, 1
        // or 2. With no clips, names[0] throws.
        ani.Play(names[Random.Range(0, names.Count)]);
    }
}
