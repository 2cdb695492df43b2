/*
 * Makes the bulb fall by switching on its Rigidbody's gravity.
 */
using UnityEngine;

/// <summary>
/// 灯泡：射中后掉落，分数由箭加
/// </summary>
public class BulbScript : MonoBehaviour
{
    public void AddGravity()
    {
        transform.GetComponent<Rigidbody>().useGravity = true;
    }
}
