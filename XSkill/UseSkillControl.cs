/*
 * Manages a fixed set of skill slots for one game object: it decides which skill runs, holds at
 * most one waiting skill, and ticks every slotted skill each frame. Create attaches the component,
 * builds the slots through Init, and ensures an ISkillControl component exists. Add then places
 * skills into slots and sets them Idle. UseSkill starts an idle skill at once, or queues a
 * non-normal one while another runs. After OnShakeBackEnd clears the running skill, OnUpdate
 * starts the queued one on a later frame.
 */
namespace XSkill
{
    using System.Collections.Generic;
    using UnityEngine;
    public class UseSkillControl : MonoBehaviour
    {
        /// <summary>
        /// Each slot's index field equals its list position when Init builds the list, which
        /// GetSolt relies on.
        /// </summary>
        private List<SkillSlot> m_Solts = new List<SkillSlot>();
        /// <summary>
        /// Holds one waiting skill at most; a newer queued skill overwrites an older one.
        /// </summary>
        SkillInfo skill_Queue = null;
        /// <summary>
        /// Cleared only by OnShakeBackEnd with a matching Id, so IsUsing stays true until the skill
        /// reports its end.
        /// </summary>
        SkillInfo skill_Using = null;
        public bool IsSpecialControl = false;

        public void Init(GameObject _player,int soltCount)
        {
            // Re-initialising drops every previously loaded skill along with its slot.
            m_Solts.Clear();
            for (int i = 0; i < soltCount; i++)
            {
                m_Solts.Add(new SkillSlot() {index = i });
            }
        }

        public SkillInfo Useing
        {
            get { return skill_Using; }
        }
        public bool IsUsing
        {
            get { return skill_Using != null; }
        }
        public bool IsQueue
        {
            get { return skill_Queue != null; }
        }

        // Update is called once per frame
        void Update()
        {
            OnUpdate();
        }

        /// <summary>
        /// 每帧调用
        /// </summary>
        public void OnUpdate()
        {
            // Once the running ability has ended, the queued one leaves the queue and starts.
            if (skill_Using == null && skill_Queue != null)
            {
                SkillInfo queued = skill_Queue;
                // Clearing the queue before the call means a queued skill that is no longer Idle
                // is discarded, not retried every frame.
                skill_Queue = null;
                UseSkill(queued.Id, queued._updata);
            }
            for (int i = 0; i < m_Solts.Count; i++)
            {
                SkillSlot solt = m_Solts[i];
                if (solt.IsNull)
                    continue;
                solt.skill.OnUpdate();
            }
           
        }

        /// <summary>
        /// solt 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SkillSlot GetSolt(int index)
        {
            SkillSlot result = null;
            // An index at or past the count returns null without searching; with 3 slots, index 3
            // gives null. A negative index passes this check but Find matches nothing, so it also
            // gives null.
            if (m_Solts.Count > index)
            {
                result = m_Solts.Find(o => o.index == index);
            }
            return result;
        }
        /// <summary>
        /// 获取技能
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SkillInfo GetSkill(int id)
        {
            //1.搜索技能槽
            for (int i = 0; i < m_Solts.Count; i++)
            {
                if (m_Solts[i].IsNull)
                    continue;
                if (m_Solts[i].skill.Id == id)
                {
                    return m_Solts[i].skill;
                }
            }
            return null;
        }

        void SkillActorStart(SkillInfo _skill)
        {
            skill_Using = _skill;
            _skill.TryStart();
        }

        /// <summary>
        /// 使用技能
        /// </summary>
        /// <param name="id"></param>
        /// <param name="_data"></param>
        public void UseSkill(int id, UpParam _data = null)
        {
            SkillInfo skill = GetSkill(id);
            if (skill == null)
            {
                Debug.Log(string.Format("角色{0}不存在的技能{1}", "", id));
                return;
            }
            // Skills in any other state, such as CD or Chant, ignore the request.
            if (skill.State.Name != SkillStateType.Idle)
                return;
            if (IsUsing)
            {
                Debug.Log(string.Format("技能 {0} 正在使用中...", skill_Using.Id));
                //被当前技能打断
                if (skill.IsNormal)
                    return;
                else
                {
                    skill._updata = _data;
                    skill_Queue = skill;
                    return;
                }
            }
            skill._updata = _data;
            skill_Using = skill;
            SkillActorStart(skill_Using);

        }
        /// <summary>
        /// 技能移动打断
        /// </summary>
        public void Abort()
        {
            if (skill_Using == null)
                return;
            // Hands the running skill's script to ISkillControl; skill_Using itself is left set
            // here.
            ISkillControl control = gameObject.GetComponent<ISkillControl>();
            if (control != null)
            {
                control.Abort(skill_Using.script);
            }

        }

        /// <summary>
        /// 加载技能
        /// </summary>
        /// <param name="_skill"></param>
        public void Add(SkillInfo _skill,int soltIndex)
        {
            // UseCtrl is assigned even when the slot index is invalid, in which case the skill is
            // not stored or set Idle.
            _skill.UseCtrl = this;
            SkillSlot solt = GetSolt(soltIndex);
            if (solt != null)
            {
                solt.skill = _skill;
                _skill.SetState(SkillStateType.Idle);
            }
        }
        /// <summary>
        /// 开始摇杆控制
        /// </summary>
        public void SpecialControlBegin()
        {
            IsSpecialControl = true;
        }
        /// <summary>
        /// 结束摇杆控制
        /// </summary>
        public void SpecialControlEnd()
        {
            IsSpecialControl = false;
        }

        /// <summary>
        /// 技能正向结束。
        /// </summary>
        public void OnShakeBackEnd(SkillInfo _skill)
        {
            if (skill_Using == null)
                return;
            // Matching by Id keeps an end report from some other skill from clearing the running
            // one.
            if (skill_Using.Id == _skill.Id)
            {
                skill_Using = null;
            }

        }

        public static UseSkillControl Create(GameObject obj,int soltCount)
        {
            UseSkillControl result = obj.GetComponent<UseSkillControl>();
            if (result == null)
            {
                result = obj.AddComponent<UseSkillControl>();
            }
            if (result != null)
            {
                result.Init(obj,soltCount);
            }
            // Makes sure Abort later finds an ISkillControl on the same object.
            ISkillControl control = obj.GetComponent<ISkillControl>();
            if (control == null)
            {
                control = obj.AddComponent<ISkillControl>();
            }
            return result;
        }
    }
}
