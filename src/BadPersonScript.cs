/*
 * Knocks down a target made of seven pieces. AddGravity scores 5 points once, plays a sound and
 * passes the cached Camera child to the status view's CloseCamera. It then turns every piece into
 * a solid falling rigidbody and pushes it with an explosion force. Half a second later,
 * WaitToCloseCollider moves the pieces under ArrowController's pool and changes their layer and
 * tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BadPersonScript : MonoBehaviour
{
    GameObject camera;
    /// <summary>
    /// Start fills this from GetChild(0) to GetChild(6), so the object needs at least seven
    /// children or GetChild throws.
    /// </summary>
    GameObject[] BadPersonPool = new GameObject[7];
    bool CanAddPoint = true;
    // Start is called before the first frame update
    void Start()
    {
        camera = transform.Find("Camera").gameObject;
        for (int i = 0; i < 7; i++)
        {
            BadPersonPool[i] = transform.GetChild(i).gameObject;
        }
    }

    public void AddGravity()
    {
        // CanAddPoint is never set back, so AddGravity acts only once per object.
        if (!CanAddPoint)
        {
            return;
        }
        CanAddPoint = false;
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(5);
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Target);
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().CloseCamera(camera);
        for (int i = 0; i < BadPersonPool.Length; i++)
        {
            // Turning off the trigger lets the pieces collide, and gravity makes them fall.
            // AddExplosionForce uses the negated local position of this object as a world-space
            // origin, with force 10000 and radius 230.
            BadPersonPool[i].GetComponent<MeshCollider>().isTrigger = false;
            BadPersonPool[i].GetComponent<Rigidbody>().useGravity = true;
            BadPersonPool[i].GetComponent<Rigidbody>().AddExplosionForce(10000, -transform.localPosition, 230);
        }
        StartCoroutine(WaitToCloseCollider());
    }

    IEnumerator WaitToCloseCollider()
    {
        // The 0.5 s delay lets the explosion act on the pieces while they are still children of
        // this object.
        yield return new WaitForSeconds(0.5f);
        for(int i=0;i< BadPersonPool.Length;i++)
        {
            BadPersonPool[i].transform.SetParent(ArrowController.Instance.ArrowPool.transform);
            BadPersonPool[i].layer = LayerMask.NameToLayer("BottleLayer");
            BadPersonPool[i].tag = "Far";
        }
    }
}
