using UnityEngine;

namespace XSkill
{
    /// <summary>
    /// Bundles what a runner needs to start: caster, skill, effect script name and skill id.
    /// </summary>
    public class UseData
    {
        public ISkillControl main;
        public SkillInfo skill;
        public string TemplateEsScript = string.Empty;
        public int SkillId = 0;
    }

}
