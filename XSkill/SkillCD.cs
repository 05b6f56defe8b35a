/*
 * Cooldown state: on entry it resets cd to cdMax and ends the user's special control, then counts
 * cd down by frame time, reporting cd/cdMax as progressCD, and moves to End once cd reaches zero.
 */
using UnityEngine;

namespace XSkill
{
    public class SkillCD : SkillState
    {
        private float beginTime = 0;

        public SkillInfo skill = null;
        public override SkillStateType Name
        {
            get
            {
                return SkillStateType.CD;
            }
        }
        public override void Enter(SkillInfo _skill, EventParam _data)
        {
            Debug.Log("进入CD状态=================");
            skill = _skill;
            beginTime = Time.time;
            //设置cd
            skill.cd = skill.cdMax;
            skill.UseCtrl.OnShakeBackEnd(skill);
            skill.UseCtrl.SpecialControlEnd();
        }

        public override void OnUpdate()
        {
            Debug.Log("CD状态中...");
            // With cdMax 0 this branch is taken on the first update, so the division below never
            // sees zero; with cdMax 2, progressCD runs from 1 toward 0.
            if (skill.cd<=0)
            {
                OnFinished();
            }
            else
            {
                skill.cd -= Time.deltaTime;
                skill.progressCD = skill.cd/ skill.cdMax;
            }
        }
        /// <summary>
        /// 离开冷却状态
        /// </summary>
        public override void OnExit()
        {
            Debug.Log("退出CD状态-------------------");
        }

        //冷却结束
        private void OnFinished()
        {
            skill.SetState(SkillStateType.End);
        }

    }
}
