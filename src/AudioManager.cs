/*
 * Plays pooled one-shot sound effects, effect sounds attached to a caller's object, and a single
 * background-music source. Every clip is preloaded from Resources into a dictionary keyed by
 * AudioType. Awake must run before any play call, because it loads the two source prefabs and
 * fills clipDic. Volume and mute settings live in SaveData: play calls read them, and the change
 * and mute methods write them and push the new level onto the live sources. Pooled effect sources
 * are remembered in effects so that later volume changes reach them, while the music source is
 * created once and reused.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

public class AudioManager : MonoSingleton<AudioManager>
{
    /// <summary>
    /// Holds one entry per AudioType member, loaded from "Audio/" plus the member's name, so the
    /// member MainBgm maps to Audio/MainBgm.
    /// </summary>
    private Dictionary<AudioType, AudioClip> clipDic = new Dictionary<AudioType, AudioClip>();
    private GameObject effectClip;
    private GameObject bgmClip;
    private AudioSource bgm;
    /// <summary>
    /// Holds sources created by the pooled PlaySound only. The overload that attaches to a caller's
    /// object does not add to this list, so volume and mute changes skip those sources.
    /// </summary>
    private List<AudioSource> effects;
    private void Awake()
    {
        effects = new List<AudioSource>();
        effectClip = Resources.Load<GameObject>("Prefabs/Sound/EffectClip");
        bgmClip = Resources.Load<GameObject>("Prefabs/Sound/BgmClip");
        string[] clipNames = Enum.GetNames(typeof(AudioType));
        foreach (string clipName in clipNames)
        {
            clipDic.Add((AudioType)Enum.Parse(typeof(AudioType),clipName),Resources.Load<AudioClip>("Audio/"+clipName));
        }
    }

    void Start()
    {
    
    }

    public void PlaySound(AudioType type)
    {
        // When effects are muted nothing is created at all, so unmuting later does not bring back
        // sounds that were skipped in the meantime.
        if (SaveData.Instance.MuteEffect) return;
        GameObject go =
            MonoSingleton<GameObjectPool>.Instance.CreateObject(effectClip, transform);
        AudioSource source = go.GetComponent<AudioSource>();
        source.clip = clipDic[type];
        source.volume = SaveData.Instance.EffectVolume;
        source.Play();
        // The pool hands the same sources back; each is listed once.
        if (!effects.Contains(source))
            effects.Add(source);
        // The pooled object is handed back after the clip's length in seconds, so a 1.5 s clip
        // frees its source 1.5 s after it starts.
        MonoSingleton<GameObjectPool>.Instance.CloseGameObjectDelay(go,clipDic[type].length);
    }
    
    /// <summary>
    /// Plays under the given object with the given loop flag and name. The object is not pooled,
    /// not tracked in effects and not closed here, so a looping sound keeps running until its
    /// object is removed elsewhere.
    /// </summary>
    public void PlaySound(AudioType type,bool loop,GameObject obj,string name)
    {
        if (SaveData.Instance.MuteEffect) return;
        GameObject go = GameManager.InstantiateGameObject(obj, effectClip);
        AudioSource source = go.GetComponent<AudioSource>();
        source.clip = clipDic[type];
        source.volume = SaveData.Instance.EffectVolume;
        source.loop = loop;
        source.Play();
        go.name = name;
    }

    public void ChangeBgm(AudioType type)
    {
        // With music muted the call returns before the clip is set, so a track requested while
        // muted is not remembered.
        if(SaveData.Instance.MuteBgm)return;
        // The music source is made on the first unmuted call and reused afterwards, so one track
        // plays at a time and each call replaces the clip.
        if(!bgm)
            bgm =MonoSingleton<GameObjectPool>.Instance.CreateObject(bgmClip, transform).GetComponent<AudioSource>();
        bgm.clip = clipDic[type];
        bgm.volume = SaveData.Instance.BgmVolume;
        bgm.Play();
        
    }
    
    public void ChangeBgm(AudioType type,bool loop)
    {
        if(SaveData.Instance.MuteBgm)return;
        if(!bgm)
            bgm =MonoSingleton<GameObjectPool>.Instance.CreateObject(bgmClip, transform).GetComponent<AudioSource>();
        bgm.clip = clipDic[type];
        bgm.volume = SaveData.Instance.BgmVolume;
        bgm.loop = loop;
        bgm.Play();
        
    }

    public void ChangeEffectVolume(float vol)
    {
        SaveData.Instance.EffectVolume = vol;
        foreach (AudioSource effect in effects)
        {
            // While effects are muted the sources stay silent but the stored volume still changes,
            // so unmuting uses the new value.
            effect.volume = SaveData.Instance.MuteEffect?0:vol;
        }
    }
    
    public void ChangeBgmVolume(float vol)
    {
        SaveData.Instance.BgmVolume = vol;
        if(bgm!=null)
            bgm.volume = SaveData.Instance.MuteBgm?0:vol;
    }

    public void MuteEffect(bool mute)
    {
        SaveData.Instance.MuteEffect = mute;
        foreach (AudioSource effect in effects)
        {
            // Unmuting restores each source to the stored effect volume, not to the level it had
            // before.
            effect.volume = mute?0:SaveData.Instance.EffectVolume;
        }
    }
    
    public void MuteBgm(bool mute)
    {
        SaveData.Instance.MuteBgm = mute;
        if(bgm!=null)
            bgm.volume = mute?0:SaveData.Instance.BgmVolume;
    }

    /// <summary>
    /// Silences the music for a moment without touching SaveData; AddBGM puts the stored volume
    /// back.
    /// </summary>
    public void ReduceBGM()
    {
        if(bgm != null)
        {
            bgm.volume = 0;
        }
    }

    public void AddBGM()
    {
        if (bgm != null)
        {
            bgm.volume = SaveData.Instance.BgmVolume;
        }
    }
}
