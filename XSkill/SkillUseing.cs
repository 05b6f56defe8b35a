/*
 * Resets a skill's use progress when ESUseIng moves the skill into its in-use state. ESUseIng then
 * raises progressUse each frame, while this state's own update and exit do nothing.
 */
using UnityEngine;

namespace XSkill
{
    /// <summary>
    /// Marker for the in-use state; the timing is handled by the effect's ESUseIng.
    /// </summary>
    public class SkillUseing : SkillState
    {
        float useingTimeMax = 0;
        float useingTime = 0;
        public SkillInfo skill = null;
        public override SkillStateType Name
        {
            get
            {
                return SkillStateType.Useing;
            }
        }

        public override void Enter(SkillInfo _skill, EventParam _data)
        {
            this.skill = _skill; 
            // SkillInfo.SetState skips re-entering the current state, so this reset runs only on a
            // real switch into use.
            skill.progressUse = 0;
                      
        }

        public override void OnUpdate()
        {
            
        }

        public override void OnExit()
        {
           
        }

        private void OnUseingEnd()
        {
        }
    }

}
