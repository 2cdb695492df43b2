/*
 * Handles a bomb being hit. BeHit turns off the bomb's box collider, plays a clone of the cached
 * explosion particles with a bomb sound, and hides the bomb model. On level 19 it tips WallParent
 * over with a DOTween rotation; on other levels it hides the wall. waitToDestory removes the
 * particle clone after 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BombScript : MonoBehaviour
{
    private GameObject WallParent;
    private GameObject BombObj;
    private ParticleSystem particle;
    private ParticleSystem ps;
    void Start()
    {
        // Assumes WallParent is a child of this object's great-grandparent; if it is missing, Find
        // returns null and .gameObject throws.
        WallParent = transform.parent.parent.parent.Find("WallParent").gameObject;  //节省Find开销
        particle = transform.Find("小爆炸").GetComponent<ParticleSystem>();  //每次调用
        BombObj = transform.Find("炸弹").gameObject;
    }

    public void BeHit()
    {
        // Disabling the collider first means physics reports no further hits, so BeHit is not
        // repeated.
        transform.GetComponent<BoxCollider>().enabled = false;
        PlayParticle();
        if (MonoSingleton<GameManager>.Instance.NowLevel == 19)
        {
            // Rotates to -90° on z over 1.5 s, starting slowly and speeding up.
            WallParent.transform.DOLocalRotate(new Vector3(0, 0, -90), 1.5f).SetEase(Ease.InQuad);
        }
        else
        {
            WallParent.SetActive(false);
        }
        BombObj.SetActive(false);
    }

    private void PlayParticle()
    {
        // A clone plays so the template keeps its inactive state. Its local pose is copied after
        // reparenting because the parent is set through transform.parent.
        ps = Instantiate(particle);
        ps.transform.parent = particle.transform.parent;
        ps.transform.localPosition = particle.transform.localPosition;  //位置重置
        ps.transform.localRotation = particle.transform.localRotation;  //角度重置
        ps.transform.localScale = particle.transform.localScale;//大小重置
        ps.gameObject.SetActive(true);
        ps.Play();
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Bomb);
        StartCoroutine(waitToDestory());
    }


    IEnumerator waitToDestory()
    {
        yield return new WaitForSeconds(3);
        if (ps.gameObject.activeSelf)
        {
            Destroy(ps.gameObject);
        }
    }
}
