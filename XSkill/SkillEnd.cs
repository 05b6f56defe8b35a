/*
 * Pass-through state reached when cooldown finishes; entering it switches the skill to Idle at
 * once, so End never stays current.
 */
using UnityEngine;

namespace XSkill
{
    public class SkillEnd : SkillState
    {
        public SkillInfo skill = null;
        public override SkillStateType Name
        {
            get
            {
                return SkillStateType.End;
            }
        }

        public override void Enter(SkillInfo _skill, EventParam _data)
        {
            skill = _skill;
            skill.SetState(SkillStateType.Idle);
        }

        public override void OnUpdate()
        {
           
        }

        public override void OnExit()
        {
        }

    }

}
