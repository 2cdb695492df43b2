/*
 * Only holds a TheParent reference set in the Inspector; Start does nothing.
 */
using UnityEngine;

public class MakeSureParent : MonoBehaviour
{
    public GameObject TheParent;
    void Start()
    {
    }
}
