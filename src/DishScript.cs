using UnityEngine;

/// <summary>
/// 碟子：第一次射中得10分并受重力掉落，之后不再反应
/// </summary>
public class DishScript : MonoBehaviour
{
    bool CanAddPoint = true;

    public void AddGrivacy()
    {
        if (!CanAddPoint)
        {
            return;
        }
        CanAddPoint = false;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
        transform.GetComponent<Rigidbody>().useGravity = true;
    }
}
