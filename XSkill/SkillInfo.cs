/*
 * Holds one skill's data, cooldown and progress figures, and its own state machine of Idle, Chant,
 * Useing, CD, Abort and End objects. TryStart enters Chant; the running buff then moves it to
 * Useing, Abort or CD, cooldown ends in End, and End returns it to Idle. OnUpdate forwards each
 * frame to the current state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace XSkill
{
    /// <summary>
    /// 技能信息类
    /// </summary>
    public class SkillInfo
    {
        public int Id;
        public int Lv;
        public int ConfigId;
        public int ConfigDataId;
        public int TemplateId;//释放模版Id
        public string script;

        public UpParam _updata = null;

        /// <summary>
        /// Each instance builds its own six state objects, since the states keep a reference to the
        /// skill they run.
        /// </summary>
        public Dictionary<SkillStateType, SkillState> stateMap = new Dictionary<SkillStateType, SkillState>();

        public UseSkillControl UseCtrl = null;
        public SkillState State = null;

        public float progressChant = 0;//0-1
        public float progressUse = 0;//0-1
        public float cdMax = 1;
        public float cd = 0;
        public float progressCD = 0;//0-1

        /// <summary>
        /// Both constructors fill the same map; this one leaves script null, which SkillChant
        /// treats as a missing script.
        /// </summary>
        public SkillInfo()
        {
            stateMap.Add(SkillStateType.Idle, new SkillIdle());
            stateMap.Add(SkillStateType.Chant, new SkillChant());
            stateMap.Add(SkillStateType.Useing, new SkillUseing());
            stateMap.Add(SkillStateType.CD, new SkillCD());
            stateMap.Add(SkillStateType.Abort, new SkillAbort());
            stateMap.Add(SkillStateType.End, new SkillEnd());
        }

        public SkillInfo( int id,int lv,int configid,int configdataid,string _script)
        {
            this.Id = id;
            this.Lv = lv;
            this.ConfigId = configid;
            this.ConfigDataId = configdataid;
            this.script = _script;

            stateMap.Add(SkillStateType.Idle, new SkillIdle());
            stateMap.Add(SkillStateType.Chant, new SkillChant());
            stateMap.Add(SkillStateType.Useing, new SkillUseing());
            stateMap.Add(SkillStateType.CD, new SkillCD());
            stateMap.Add(SkillStateType.Abort, new SkillAbort());
            stateMap.Add(SkillStateType.End, new SkillEnd());
        }
        /// <summary>
        /// 吟唱进度
        /// </summary>
        public float ProgressChant
        {
            get
            {
                return progressChant / 1.0f;
            }
        }
        /// <summary>
        /// 冷却进度
        /// </summary>
        public float ProgressCD
        {
            get
            {
                return progressCD ;
            }
        }

        /// <summary>
        /// 释放进度
        /// </summary>
        public float ProgressUse
        {
            get
            {
                return progressUse;
            }
        }

        /// <summary>
        /// Needs a state to have been set first; a new SkillInfo has none.
        /// </summary>
        public bool IsIdle { get { return State.Name == SkillStateType.Idle; } }

        public bool IsUnLock
        {
            get
            {
                return Lv > 0;
            }
        }


        public bool IsNormal
        {
            get
            {
                return Id == 1;
            }
        }


        public void OnUpdate()
        {
            if (State != null)
            {
                State.OnUpdate();
            }
        }

        /// <summary>
        /// Switching to the current state does nothing, so e.g. SetState(CD) during cooldown does
        /// not reset cd; otherwise the old state exits before the new one enters.
        /// </summary>
        private void SetState(SkillState _action)
        {
            if (State != null)
            {
                if (State.Name == _action.Name)
                {
                    return;
                }
                State.OnExit();
                State = null;
            }

            // State is set before Enter, so a state that switches again from Enter, as SkillEnd
            // does, leaves the newer state current.
            State = _action;
            State.Enter(this, null);
        }

        public void TryStart()
        {
            SetState(SkillStateType.Chant);
        }

        public void GotoChant()
        {

        }

        public void SetState(SkillStateType _Name)
        {
            // Throws KeyNotFoundException for a type missing from stateMap.
            SetState(stateMap[_Name]);
        }
    }

}
