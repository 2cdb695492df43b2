/*
 * Handles an apple that the player squeezes. PlayParticle awards 10 points and plays a sound. It
 * hides the whole apple and shows the cut half only on levels 2, 3 and 96. It then plays a clone
 * of the cached particle system, which WaitToClosePs destroys 3 s later. CanAddPoint lets each
 * apple score once, except on levels 13, 23 and 34, where the coroutine turns scoring back on.
 * Start must cache the children before PlayParticle runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class AppleScript : MonoBehaviour
{
    GameObject HoleApple;   //完整的
    GameObject HalfApple;   //切开的苹果
    ParticleSystem particle;
    ParticleSystem ps;
    /// <summary>
    /// Scoring gate: PlayParticle clears it, and only WaitToClosePs sets it back.
    /// </summary>
    bool CanAddPoint = true;
    // Start is called before the first frame update
    void Start()
    {
        CanAddPoint = true;
        // If a child with this name is missing, Find returns null and reading .gameObject throws.
        HoleApple = transform.Find("HoleApple").gameObject;
        HalfApple = transform.Find("HalfApple").gameObject;
        particle = transform.Find("苹果爆炸").GetComponent<ParticleSystem>();

    }

    /// <summary>
    /// 捏死
    /// </summary>
    public void PlayParticle()
    {
        if (!CanAddPoint)
        {
            return;
        }
        MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>().AddScore(10);
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.HitRuan);
        // Cleared right after scoring, so a second squeeze during the effect returns at the check
        // above.
        CanAddPoint = false;
        HoleApple.SetActive(false);
        // On all other levels both models end up hidden, so the apple disappears completely.
        if (MonoSingleton<GameManager>.Instance.NowLevel == 2 || MonoSingleton<GameManager>.Instance.NowLevel == 3 ||  MonoSingleton<GameManager>.Instance.NowLevel == 96)
        {
            HalfApple.SetActive(true);
        }
        else
        {
            HalfApple.SetActive(false);
        }
        // The cached particle stays as an inactive template, and each squeeze plays a fresh clone
        // placed at the template's local pose under the same parent.
        ps = Instantiate(particle, particle.transform.parent);
        ps.transform.SetParent(particle.transform.parent);//特效
        ps.transform.localScale = particle.transform.localScale;  //大小重置
        ps.transform.localPosition = particle.transform.localPosition;  //位置重置
        ps.transform.localRotation = particle.transform.localRotation;  //角度重置
        ps.gameObject.SetActive(true);
        ps.Play();
        StartCoroutine(WaitToClosePs());
    }

    IEnumerator WaitToClosePs()
    {
        yield return new WaitForSeconds(3);
        if (ps.gameObject.activeSelf)
        {
            // ps holds only the newest clone, so this destroys that clone if it is still active.
            Destroy(ps.gameObject);
            //特殊关卡
            if (MonoSingleton<GameManager>.Instance.NowLevel == 13 || MonoSingleton<GameManager>.Instance.NowLevel == 23 || MonoSingleton<GameManager>.Instance.NowLevel == 34)
            {
                // After these 3 s, the same apple can score another 10 points on these three
                // levels.
                CanAddPoint = true;
                Debug.LogError(CanAddPoint);
            }
        }
    }
}
