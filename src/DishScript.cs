/*
 * Scores a hit on the dish: the first AddGravity adds 10 points and lets its Rigidbody fall, while
 * later calls add 0 and change nothing else.
 */
using UnityEngine;

/// <summary>
/// 碟子：第一次射中得10分并受重力掉落，之后射中只算未中
/// </summary>
public class DishScript : MonoBehaviour
{
    bool CanAddPoint = true;

    public void AddGravity()
    {
        if (!CanAddPoint)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(0);
            return;
        }
        CanAddPoint = false;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
        transform.GetComponent<Rigidbody>().useGravity = true;
    }
}
