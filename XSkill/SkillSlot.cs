using UnityEngine;

namespace XSkill
{
    /// <summary>
    /// Holds one skill; IsNull is true while no skill is assigned.
    /// </summary>
    public class SkillSlot
    {
        /// <summary>
        /// true表示此槽是vip专属槽
        /// </summary>
        public bool IsVIPSlot {get{ return false;} }

        /// <summary>
        /// 为空
        /// </summary>
        public bool IsNull { get { return skill == null; } }

        /// <summary>
        /// 加锁中
        /// </summary>
        public bool isLocked;

        /// <summary>
        /// 技能
        /// </summary>
        public SkillInfo skill = null;

        public bool isBorn = false;
        public int index = 0;


    }

}
