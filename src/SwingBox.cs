/*
 * Its Start, Update and trigger handlers are empty, so it adds no behaviour.
 */
using UnityEngine;
using DG.Tweening;

public class SwingBox : MonoBehaviour
{
    Rigidbody Rigidbody;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
    }
}
