/*
 * Base for the per-skill states that SkillInfo enters, updates each frame and exits.
 */
using UnityEngine;

namespace XSkill
{
    public abstract class SkillState
    {
        public abstract SkillStateType Name { get; }

        public abstract void Enter(SkillInfo _skill, EventParam _data);
        public abstract void OnUpdate();
        public abstract void OnExit();


    }

}
