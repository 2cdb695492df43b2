/*
 * Lets other code destroy the game object this component is on.
 */
using UnityEngine;

public class ShootingDestroyObj : MonoBehaviour
{
    [Header("射击完是否销毁物体")]
    public bool isDestroyObj;
    //射击完是否销毁物体
    public void DestroyObj()
    {
        Destroy(gameObject);

    }
}
