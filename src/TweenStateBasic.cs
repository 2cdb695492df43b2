/*
 * Gives animated components a common pause and resume. TweenMananger calls StopTween and TweenPlay
 * on each registered instance, and OnDestroy takes the instance out of that registry.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base for pausable motion: either one current m_Tween or, with SaveType.List, every tween in
/// tweenList.
/// </summary>
public abstract  class TweenStateBasic : MonoBehaviour
{
    protected Tween m_Tween;
    protected List<Tween> tweenList = new List<Tween>();
    public  SaveType saveType;
    public void TweenPlay()
    {
        if(saveType==SaveType.List)
        {
            foreach (var item in tweenList)
            {
                if(item!=null)
                {
                    item.PlayForward();
                }
            }
        }
        else
        {
            // Subclasses replace m_Tween at each step of a chain, so only the step now running is
            // resumed; its callback starts the next step.
            m_Tween.PlayForward();
        }
    }

    public void StopTween()
    {
        if (saveType == SaveType.List)
        {
            foreach (var item in tweenList)
            {
                item.Pause();
            }
        }
        else
        {
            m_Tween.Pause();
        }
    }

    private void OnDestroy()
    {
        TweenMananger.DesTween(this);
        if(tweenList!=null)
        {
            tweenList.Clear();
            tweenList = null;
        }
    }

}
