using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base for pausable motion: either one current m_Tween or, with SaveType.List, every tween in nn.
/// </summary>
public abstract  class TweenStateBasic : MonoBehaviour
{
    protected Tween m_Tween;
    protected List<Tween> nn = new List<Tween>();
    public  SaveType saveType;
    public void TweenPaly()
    {
        if(saveType==SaveType.List)
        {
            foreach (var item in nn)
            {
                if(item!=null)
                {
                    item.PlayForward();
                }
            }
        }
        else
        {
            // m_Tween must be set before resume or pause is called in single mode.
            m_Tween.PlayForward();
        }
    }

    public void StopTween()
    {
        if (saveType == SaveType.List)
        {
            foreach (var item in nn)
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
        // Unregisters so the registry holds no destroyed component.
        TweenMananger.DesTween(this);
        if(nn!=null)
        {
            nn.Clear();
            nn = null;
        }
    }

}
