/*
 * BeHit lets the doll fall through Rigidbody gravity and adds no score.
 */
using UnityEngine;

/// <summary>
/// 玩偶：射中后掉落，分数由箭加
/// </summary>
public class DollScript : MonoBehaviour
{
    public void BeHit()
    {
        transform.GetComponent<Rigidbody>().useGravity = true;
    }
}
