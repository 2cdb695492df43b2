/*
 * Scores a hit on the chicken: the first BeHit marks it dead, stops the walk animation and adds 10
 * points, while every later hit adds 0.
 */
using UnityEngine;

/// <summary>
/// 小鸡：射中后死亡，停止行走并得10分
/// </summary>
public class ChickenScript : MonoBehaviour
{
    public bool IsDeath;

    public void BeHit()
    {
        if (IsDeath)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);
            return;
        }
        IsDeath = true;
        GetComponent<Animator>().SetBool("CanWalk", false);
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
    }
}
