/*
 * Base for a skill's effect script: a component on its own object that moves through chant, use
 * and abort stages, keeps spawned objects and delayed-call keys, and tears all of it down on exit.
 * Enter stores the caster, parameters and skill, runs EnterAwakeImpl and starts the chant stage;
 * Unity's Update then drives the current stage each frame. Subclasses supply the abstract timings
 * and may override the empty hooks the stages call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace XSkill
{
    public abstract class IBuff : MonoBehaviour
    {
        /// <summary>
        /// Built in Awake, which Unity runs inside AddComponent, so it exists before Enter is
        /// called.
        /// </summary>
        public ESStateControl state = null;
        public long GUID;
        public ISkillControl main;
        public SkillInfo skill;
        public EventParam _paramData;
        public Dictionary<long, GameObject> objlist = new Dictionary<long, GameObject>() ;
        List<string> timekeyList = new List<string>();
        public abstract string _Name { get; }
        public abstract bool IsLong { get; }
        public abstract bool IsMult { get; }
        public abstract float ChantTime { get; }
        public abstract float LifeTime { get; }
        /// <summary>
        /// Reads the current stage, so a stage must already have been set by Enter.
        /// </summary>
        public bool IsAbortIng { get     {  return (StageType)state.State.Name == StageType.Abort;    }}
        
        float dtime = 0;
        public abstract void EnterAwakeImpl(ISkillControl _ctrl, EventParam data);

        public abstract void AbortImpl();

        private void Awake()
        {
            state = ESStateControl.Create(this);
            // AddStateMap disables each stage component; their _Update is driven from this
            // object's Update through the state control, not by Unity.
            state.AddStateMap(StageType.Chant, gameObject.AddComponent<ESChant>());
            state.AddStateMap(StageType.Useing, gameObject.AddComponent<ESUseIng>());
            state.AddStateMap(StageType.Abort, gameObject.AddComponent<ESAbort>());
            
        }

        // Use this for initialization
        private void Start()
        {
          
        }

        void Update()
        {
            if (state!=null)
            {
                state.Update();
            }
            if (dtime>=LifeTime)
            {
                dtime = 0;
            }
        }

        public void Enter(ISkillControl _ctrl, EventParam data)
        {
            main = _ctrl;
            _paramData = data;
            // Expects a SkillInfo under "skill"; any other value leaves skill null.
            skill = data["skill"] as SkillInfo;
            EnterAwakeImpl(_ctrl, data);
            // Stages start only after EnterAwakeImpl, so the subclass already sees main,
            // _paramData and skill.
            state.SetState(StageType.Chant, data);
        }

        /// <summary>
        /// 彻底移除
        /// </summary>
        public void Eixt()
        {
            // Teardown order: use-exit hook, cancel registered delayed calls, destroy kept
            // objects, put the skill into cooldown, then destroy this object.
            UseEixtImpl();
            ClearDelay();
            DelAll();
            skill.SetState(SkillStateType.CD);
            if (gameObject!=null)
            {
                Destroy(gameObject);
            }
        }
        /// <summary>
        /// 中断
        /// </summary>
        public void Abort()
        {
            // Repeat aborts are ignored; otherwise the current stage is exited, so its exit hook
            // runs before ESAbort enters and calls UseEnterImpl.
            if ((StageType)state.State.Name == StageType.Abort) return;
            state.SetState(StageType.Abort);
            skill.SetState(SkillStateType.Abort);        
            AbortImpl();
        }

        public virtual void Refresh(ISkillControl _ctrl, EventParam data)
        {
           
        }

        public virtual void ChantEnterImpl()
        {

        }

        public virtual void ChantUpdateImpl()
        {

        }

        public virtual void ChantEixtImpl()
        {

        }

        public virtual void UseEnterImpl()
        {

        }

        public virtual void UseUpdateImpl()
        {

        }

        public virtual void UseEixtImpl()
        {

        }

        public virtual void Notify(string note,EventParam data)
        {

        }

        public long AddObj( string _name, GameObject eff)
        {
            // Both overloads store the object under a new random id and return that id; the name
            // argument plays no part in the key.
            long guid = ISkillCore.GuidToLongID();
            objlist.Add(guid, eff);
            return guid;
        }

        public long AddObj(GameObject eff)
        {
            long guid = ISkillCore.GuidToLongID();
            objlist.Add(guid, eff);
            return guid;
        }
        public GameObject GetObj(long _name)
        {
            if (objlist.ContainsKey(_name))
            {
                return objlist[_name];
            }
            else
                return null;
        }
        public void Del(long _name)
        {
            if (objlist.ContainsKey(_name))
            {
                 if(objlist[_name]!=null)  GameObject.Destroy(objlist[_name]);
            }
        }

        protected void AddTimeKey(string _key)
        {
            timekeyList.Add(_key);
        }

        public void ClearDelay()
        {
            for(int i=0;i<timekeyList.Count;i++)
            {
                // Each key added by AddTimeKey is handed to the core to cancel its pending delayed
                // call.
                ISkillCore.Instance.UnCallDelay(timekeyList[i]);
            }
        }

        public void DelAll()
        {
            foreach (var item in objlist)
            {
                if (item.Value!=null) GameObject.Destroy(item.Value);
            }
            objlist.Clear();
        }

        
    }
}
