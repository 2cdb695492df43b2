/*
 * A static registry used to pause and resume all animated components at once. Components add
 * themselves when they start and leave through DesTween. RemoveAll drops the list to null; after
 * that, AddTweenEvent or InstanceThis builds a new list, and the other methods just return.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class TweenMananger
{
    public static List<TweenStateBasic> Tweens = new List<TweenStateBasic>();

    public static TweenMananger _instance;

    public static void InstanceThis()
    {
        if (Tweens == null)
        {
            Tweens = new List<TweenStateBasic>();
        }
    }

    public static void AddTweenEvent(TweenStateBasic tween)
    {
        if (Tweens == null)
        {
            Tweens = new List<TweenStateBasic>();
        }
        // Contains keeps each component listed once, however often it registers.
        if (!Tweens.Contains(tween))
        {
            Tweens.Add(tween);
        }
    }

    public static void RemoveAll()
    {
        if(Tweens!=null)
        {
            Tweens.Clear();
            Tweens = null;
        }
    }

    public static void DesTween(TweenStateBasic tween)
    {
        if(Tweens==null)
        {
            return;
        }
        if (Tweens.Contains(tween))
        {
            Tweens.Remove(tween);
        }
    }

    public static void StopTween()
    {
        if(Tweens==null)
        {
            return;
        }
        // Removing a null entry shifts later items down, so the index steps back to take the next
        // one.
        for(int i=0;i<Tweens.Count;i++)
        {
            // Unity's Object equality also treats destroyed components as null, so such stale
            // entries are pruned here.
            if(Tweens[i]!=null)
            {
                Tweens[i].StopTween();

            }
            else
            {
                Tweens.Remove(Tweens[i]);
                i--;
            }
        }
    }

    public static void PlayTween()
    {
        if (Tweens == null)
        {
            return;
        }
        foreach (var item in Tweens)
        {
            item.TweenPlay();
        }
    }
}
