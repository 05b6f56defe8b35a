using System;
using System.Collections.Generic;
using CSkill;
using CSkill.Render;
using UnityEngine;

namespace CSkill
{
    /// <summary>
    /// 技能编辑配置类
    /// </summary>
    public class SkillInfoConfig
    {
        public int id;//id
        public string name;//技能名称
        public string desc;//技能描述
        public string icon;//图标
        public int useType;//智能模式，1自动寻路瞬移，2走路寻路
        public int template;//技能类型模板
    
        /// <summary>
        /// Both stay zero until assigned.
        /// </summary>
        public float length = 0f; 
        public float maxCd = 0f;
    }
    public class SkillKeyConfig
    {
        public int Id;
        public string Name;
    }

    public class SkeyAllTemp
    {
        /// <summary>
        /// Not initialised: null until assigned, so check before iterating.
        /// </summary>
        public System.Collections.Generic.List<SkillKeyConfig> SkillKey;
    }

    public class ClipInfo
    {
        public float Length = 0f;
        public string Name = "";
        public bool Loop = false;
    }
    
    
    /**
     * 尽量分开模块组织好 减少状态时间的冲突依赖
     */
    /// <summary>
    /// 技能射线检测技能动作
    /// </summary>
    /// <param name="data"></param>
    public delegate void SeekFunctionCall(SeekCallInfo data);

    /// <summary>
    /// 技能射线检测盾牌
    /// </summary>
    /// <param name="colider"></param>
    public delegate void SeekToShieldCall(GameObject colider);

    /// <summary>
    /// 释放技能触发打击回调
    /// </summary>
    public delegate void ActionHurtTriggering(int skillId, Int64 playerSrc, Int64 playerRec);

    /// <summary>
    /// 技能结束的回调
    /// </summary>
    public delegate void ActionFinishedDelegate();
    public class ComClass
    {

    }
    /// <summary>
    /// 射线检测信息
    /// </summary>
    public class SeekCallInfo
    {
        /// <summary>
        /// All three fields start non-null; objList starts empty, not null.
        /// </summary>
        public Vector3 collision_Pos=Vector3.zero;//接触的目标点
        public Vector3 collision_Forward=Vector3.zero;//技能出手方向
        public List<GameObject> objList=new List<GameObject>();//检测到的目标玩家
    }

    public enum ItemType
    {
        None = 0,
        Root=1,//根节点
        SkillEvent=2,//一级技能事件
        SkillAction=3,//技能动作事件

    }
    /// <summary>
    /// 出生点 人物，迎击点，释放点
    /// </summary>
    public enum BirthPoint
    {
        Noen=0,
        /// <summary>
        /// Implicit values: HitPoint is 1, ActonPoint is 2.
        /// </summary>
        HitPoint,
        ActonPoint,
      
    }
    /// <summary>
    /// 枚举技能事件类型 可能分开两个技能类型
    /// </summary>
    public enum SkillEventType
    {
        /// <summary>
        /// 技能主动类型
        /// </summary>
        ActiveEvent=0,
        /// <summary>
        /// 技能被动类型
        /// </summary>
        AnimaEvent,
       
    }
    /// <summary>
    /// 新手技能 蓄力节点排斥 发起节点追击节点倒飞节点受击节点
    /// </summary>
    public enum CStageType
    {
        None = 0,
        Chant = 1,//蓄力阶段
        Launch = 2,//发起阶段
        Pursuit = 3,//追逐阶段
        Blow = 4,//击飞阶段     
        Hurt = 5,//受击阶段
        Rear = 6,//后摇阶段

    }
    /// <summary>
    /// 技能动作事件类型
    /// </summary>
    public enum XSkillEventType
    {
        NoEditor = 0,
        Animator=1,//动画事件
        Effect=2,//特效事件
        MissileEffect=3,//撞击特效
        PlayMove=4,//镜头运动事件
        HideRole = 5,//隐藏角色事件
        TriggerPursuit = 6,//触发追击
        TriggerHit = 7,//触发动作打击
        TriggerHurt = 8,//触发动作受伤
        /// <summary>
        /// TriggerSpecialControl is 9, the value the stage enums reuse.
        /// </summary>
        TriggerSpecialControl=9
    }
    /// <summary>
    /// 发起蓄力动作
    /// </summary>
    public enum CChantEventType
    {
        /// <summary>
        /// Numbers match XSkillEventType: Animator 1, and Effect implicitly 2, so a value reads the
        /// same in either enum.
        /// </summary>
        Animator = 1,//动画事件
        Effect,
    }
    /// <summary>
    /// 发起阶段
    /// </summary>
    public enum CLaunchEventType
    {
        Animator = 1,//动画事件
        Effect,
        /// <summary>
        /// Values jump to 6 and 9 to keep the XSkillEventType numbers; 3 to 5 are unused here.
        /// </summary>
        TriggerPursuit = 6,//Start Point触发追击
        TriggerSpecialControl = 9,//相机震动
        
    }
    /// <summary>
    /// 追击阶段
    /// </summary>
    public enum CPursuitEventType
    {
        Animator = 1,//动画事件
        Effect,
        /// <summary>
        /// Implicitly 3, the same number as XSkillEventType.MissileEffect.
        /// </summary>
        MissileEffect,//法球飞行特效
        TriggerSpecialControl = 9,//相机震动
    }
    /// <summary>
    /// 倒飞打击阶段
    /// </summary>
    public enum CBlowEventType
    {
        Animator = 1,//动画事件
        Effect,
    }
    /// <summary>
    /// 受击压入
    /// </summary>
    public enum CHurtEventType
    {
        Animator = 1,//动画事件
        Effect,
    }
    /// <summary>
    /// 受击倒飞
    /// </summary>
    public enum CRearEventType
    {
        Animator = 1,//动画事件
        Effect,
        TriggerSpecialControl = 9, //相机震动
    }
}
