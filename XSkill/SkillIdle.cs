/*
 * Resting skill state with no per-frame work; TryStart leaves it by moving to Chant.
 */
using UnityEngine;

namespace XSkill
{
    public class SkillIdle : SkillState
    {
        public override SkillStateType Name
        {
            get
            {
                return SkillStateType.Idle;
            }
        }

        public SkillInfo skill=null;

        public override void Enter(SkillInfo _skill, EventParam _data)
        {
            this.skill = _skill;
        }

        public override void OnUpdate()
        {
        }

        public override void OnExit()
        {
        }
    }

}
