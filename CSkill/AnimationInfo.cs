/*
 * Plain data record for an animation: name, length, start time and attached sounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationInfo
{
    public string Name;

    public float Length = 0f;
    public float startTime = 0f;

    public List<SoundInfo> soundList = new List<SoundInfo>();

    public AnimationInfo()
    {
        Name = "";
        // Length is 1 after construction, not the field default of 0.
        Length = 1f;
        startTime = 0f;
    }
}
