/*
 * BeHit passes the hit's local position to the inherited PlayParticle.
 */
using UnityEngine;

/// <summary>
/// 人形靶，射中的反应与靶子相同
/// </summary>
public class HumanTargetScript : TargetScript
{
    public void BeHit(Vector3 localPos)
    {
        PlayParticle(localPos);
    }
}
