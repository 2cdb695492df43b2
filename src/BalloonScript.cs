/*
 * Pops a balloon. BeHit adds `score` (10) once, plays a sound and hides the first two children. It
 * plays a clone of the cached particle system, tinted red when NeedChange is set. waitToDestory
 * removes the clone after 3 s. ChangeMaterial only sets CanAddPoint again, so the next BeHit
 * scores even though the children stay hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BalloonScript : MonoBehaviour
{
    private ParticleSystem particle;
    private ParticleSystem ps;
    private GameObject Child1;//携带材质的子类
    private int score;
    private Color Blue;
    private bool NeedChange;
    /// <summary>
    /// Scoring gate: BeHit clears it and ChangeMaterial sets it.
    /// </summary>
    bool CanAddPoint = true;
    // Start is called before the first frame update
    void Start()
    {
        score = 10;
        particle = transform.Find("气球爆炸").GetComponent<ParticleSystem>();  //每次调用
        Child1 = transform.GetChild(0).gameObject;
        Blue = new Color(0, 150, 255, 255);
    }


    public void BeHit()
    {
        if (!CanAddPoint)
        {
            return;
        }
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(score);
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Ballon);
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);

        // Assigning transform.parent keeps the world pose, so the next three lines overwrite the
        // local pose to match the template.
        ps = Instantiate(particle);
        ps.transform.parent = particle.transform.parent;
        ps.transform.localPosition = particle.transform.localPosition;  //位置重置
        ps.transform.localRotation = particle.transform.localRotation;  //角度重置
        ps.transform.localScale = particle.transform.localScale;//大小重置
        if (NeedChange)
        {
            ps.startColor = Color.red;
        }
        ps.gameObject.SetActive(true);
        ps.Play();
        CanAddPoint = false;
        // The clone is passed in as an argument, so each coroutine destroys its own clone even if
        // a later hit has replaced the ps field.
        StartCoroutine(waitToDestory(ps));
    }

    public void ChangeMaterial()
    {
        CanAddPoint = true;
    }
    IEnumerator waitToDestory(ParticleSystem ps)
    {
        yield return new WaitForSeconds(3);
        if (ps.gameObject.activeSelf)
        {
            Destroy(ps.gameObject);
        }
    }
}
