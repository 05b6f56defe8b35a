/*
 * Skill state entered when IBuff.Abort runs; it only records the skill and waits until the buff's
 * teardown moves the skill to cooldown.
 */
using UnityEngine;

namespace XSkill
{
    public class SkillAbort : SkillState
    {
        public SkillInfo skill = null;
        public override SkillStateType Name
        {
            get
            {
                return SkillStateType.Abort;
            }
        }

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
