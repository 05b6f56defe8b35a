using UnityEngine;
using XSkill;

/// <summary>
/// The game's core. It keeps no delayed calls of its own, so cancelling one only logs its key.
/// </summary>
public class GameCore : ISkillCore
{
    public override void UnCallDelay(string _key)
    {
        Debug.Log("UnCallDelay " + _key);
    }
}
