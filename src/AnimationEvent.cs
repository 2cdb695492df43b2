/*
 * Receives animation events: DebugCamearAnimationEvent logs its index and passes it to
 * CharacterControl.Instance.SetObjState, and SetTimeLocalTime sets the global Time.timeScale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Timeline;

public class AnimationEvent : MonoBehaviour
{
    Animation Animation;
    public List<AnimationClip> animationClips;
    string animationPath = "Assets/test/Animation";
    bool trueOrFalse=true;
    void Start()
    {
          
        AniAddEventData();
    }
    public void AniAddEventData()
    {
    }
    public void SetTimeLocalTime(float time)
    {
        // This is a global setting: 0 pauses every scaled-time system and 1 restores normal speed.
        Time.timeScale = time;
    }
    public void DebugCamearAnimationEvent(int index)
    {
        Debug.LogError(index + "   333");
        CharacterControl.Instance.SetObjState(index);
    }
    public void GteAnimationClip()
    {
    }
}
