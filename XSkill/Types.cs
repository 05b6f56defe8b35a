namespace XSkill
{
    /// <summary>
    /// The current stage of an ability; UseSkill only accepts an ability in Idle.
    /// </summary>
    public enum SkillStateType
    {
        /// <summary>
        /// 无状态
        /// </summary>
        None,
        /// <summary>
        /// 空闲状态
        /// </summary>
        Idle,
        /// <summary>
        /// 引导技能
        /// </summary>
        Chant,
        /// <summary>
        /// 使用中
        /// </summary>
        Useing,
        /// <summary>
        /// 冷却中
        /// </summary>
        CD,
        /// <summary>
        /// 后摇结束
        /// </summary>
        Rear,
        /// <summary>
        /// 主动打断
        /// </summary>
        Abort,
        /// <summary>
        /// 结束（被动）
        /// </summary>
        End
    }

    /// <summary>
    /// The stages an ability moves through, a subset of SkillStateType.
    /// </summary>
    public enum StageType
    {
        None,
        Chant,
        Useing,
        Abort
    }

    public enum ShadowType
    {
        None,
        Pos,
        PosAndRotation,

    }
}
