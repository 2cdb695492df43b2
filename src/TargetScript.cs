/*
 * Keeps a hidden template particle system on the object, taken from a child named 射击烟尘 or
 * instantiated from Resources, and clones it at a local position on each PlayParticle call,
 * destroying each clone three seconds later. Objects tagged Target also cache their Camera child
 * and pass it to UIStatusView.CloseCamera whenever GameManager.RandomNum is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TargetScript : MonoBehaviour
{
    private ParticleSystem particle;
    private GameObject camera;
    private ParticleSystem ps;
    // Start is called before the first frame update
    void Start()
    {
        if (transform.tag == "Target")
        {
            // A Target with no child named Camera makes Find return null and .gameObject throw.
            camera = transform.Find("Camera").gameObject;
        }
        if (!transform.Find("射击烟尘"))
        {
            var ParticlePrefabs = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Particle/射击烟尘");


            particle = GameManager.InstantiateGameObject(this.gameObject, ParticlePrefabs).GetComponent<ParticleSystem>();
            particle.gameObject.SetActive(false);
        }
        else
        {
            particle = transform.Find("射击烟尘").GetComponent<ParticleSystem>();
        }
    }

    public void PlayParticle(Vector3 pos)
    {
        // Builds the template lazily if PlayParticle runs before Start has set it.
        if (particle == null)
        {
            var ParticlePrefabs = GameManager.AssetRelate.ResourcesLoadCheckNull<GameObject>("Prefabs/Particle/射击烟尘");


            particle = GameManager.InstantiateGameObject(this.gameObject, ParticlePrefabs).GetComponent<ParticleSystem>();
            particle.gameObject.SetActive(false);
        }
        ps = Instantiate(particle, particle.transform.parent);
        ps.transform.SetParent(particle.transform.parent);
        ps.transform.localScale = Vector3.one;
        ps.transform.localRotation = particle.transform.localRotation;
        // pos is in the template parent's local space; clones are siblings of the template.
        ps.transform.localPosition = pos;
        ps.gameObject.SetActive(true);
        ps.Play();
        StartCoroutine(WaitToClosePs(ps));

        if (GameManager.Instance.RandomNum==1 && this.transform.tag == "Target")
        {
            UIManager.Instance.GetUI<UIStatusView>().CloseCamera(camera);
        }

    }
    IEnumerator WaitToClosePs(ParticleSystem target)
    {
        yield return new WaitForSeconds(3.0f);
        // Covers a clone already destroyed during the wait, for instance along with its parent.
        if (target != null && target.gameObject != null)
        {
            Destroy(target.gameObject);
        }
    }

}
