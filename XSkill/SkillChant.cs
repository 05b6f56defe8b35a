/*
 * Skill state that starts a cast: it resets chant progress, begins the user's special control and
 * asks the object's ISkillControl to play the skill's effect script.
 */
using UnityEngine;

namespace XSkill
{
    public class SkillChant : SkillState
    {
        public SkillInfo skill = null;
        private float chantTime = 0;
        public override SkillStateType Name
        {
            get
            {
                return SkillStateType.Chant;
            }
        }

        public override void Enter(SkillInfo _skill, EventParam _data)
        {
  
            this.skill = _skill;
           
            skill.progressChant = 0;
            chantTime = 0;

            skill.UseCtrl.SpecialControlBegin();

            // A missing piece, whether no ISkillControl, no script name or a script name the core
            // has not registered, logs an error and sends the skill straight to cooldown instead
            // of playing.
            ISkillControl control= skill.UseCtrl.gameObject.GetComponent<ISkillControl>();
            //触发吟唱效果
            if (control == null)//不存在控制技能的脚本
            {     
                Debug.LogError(string.Format("{0} 没有挂载可以使用的技能演示控制器！", skill.UseCtrl.gameObject.name));
                skill.SetState(SkillStateType.CD);
                return;
            }
            if (skill.script==null||skill.script.Length==0)
            {
                Debug.LogError(string.Format("{0} 技能编号:{1}没有实现技能脚本！", skill.UseCtrl.gameObject.name,skill.Id));
                skill.SetState(SkillStateType.CD);
                return;
            }
            if(!ISkillCore.IsExist(skill.script))
            {
                Debug.LogError(string.Format("{0} 技能脚本:{1}.cs 没有实现技能脚本！", skill.UseCtrl.gameObject.name, skill.script));
                skill.SetState(SkillStateType.CD);
                return;
            }
            // The chant timing itself runs in the buff's ESChant stage, so this state has no
            // per-frame work.
            control.Play(skill);
        }

        public override void OnUpdate()
        {
        }

        public override void OnExit()
        {
           
        }   
    }

}
