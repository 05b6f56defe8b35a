/*
 * Marks a game object as a skill user: on Awake it takes a random id, registers with the core and
 * gets a shadow object that follows its position and rotation. Play packs the caller, skill and
 * effect script name into UseData for the core to start a runner; Abort, EventNotify and OnDestroy
 * go back through the core using this id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace XSkill
{
    public class ISkillControl:MonoBehaviour
    {
        public long guid = 0;
        public string kTag = string.Empty;
        /// <summary>
        /// IsHostile compares only these keys, never their values.
        /// </summary>
        public Dictionary<string, string> campkey = new Dictionary<string, string>();
        public GameObject obj;
        public GameObject ShadowObj;
        public void Awake()
        {
            obj = this.gameObject;
            guid = ISkillCore.GuidToLongID(); 
            // The core must already be registered, since Instance is used here and by
            // ShadowControl.Create.
            ISkillCore.Instance.AddPlayerContrl(this);
            ShadowObj = ShadowControl.Create(gameObject, ShadowType.PosAndRotation).gameObject;
        }
        // Use this for initialization
        public void Start()
        {

        }

        /// <summary>
        /// The skill is the one of that id held by the UseSkillControl on this object.
        /// </summary>
        public TemplateActor Play(string templateEsName,int skillId)
        {
            TemplateActor actor = null;
            UseData param = new UseData();
            param.main = this;
            param.TemplateEsScript = templateEsName;
            param.SkillId = skillId;
            // Needs a UseSkillControl on the same object.
            param.skill = gameObject.GetComponent<UseSkillControl>().GetSkill(skillId);
            if (ISkillCore.Instance != null)
            {
                actor = ISkillCore.Instance.PlayActor(param);
            }

            return actor;
        }

        public TemplateActor Play(SkillInfo _skill )
        {
            TemplateActor actor = null;
            UseData param = new UseData();
            param.main = this;
            param.skill = _skill;
            // The skill's script name picks the effect type the runner attaches.
            param.TemplateEsScript = _skill.script;
            param.SkillId = _skill.Id;
            if (ISkillCore.Instance != null)
            {
                actor = ISkillCore.Instance.PlayActor(param);
            }

            return actor;
        }

        public void Abort(string templateEsName)
        {
            if (ISkillCore.Instance != null)
            {
                // Matched against each runner's caster id and its buff's _Name.
                ISkillCore.Instance.AbortActor(guid, templateEsName);
            }
        }

        public void OnDestroy()
        {
            GameObject.Destroy(ShadowObj);
            ISkillCore.Instance.DeletePlayerContrl(guid);
        }

        public bool IsHostile(ISkillControl _player)
        {
            // Hostile unless the two share a camp key: keys {a, b} against {b} are friendly, and
            // an empty key set is hostile to everyone, itself included.
            bool ret = true;
            foreach (var item in campkey)
            {
                if(_player.campkey.ContainsKey(item.Key))
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        public virtual void AcceptHurt(ISkillControl src,int skillId, System.Object _Attribute)
        {
            Debug.Log(string.Format("{0}接受了伤害请求，技能ID为:{1}", src.obj.name,skillId));
        }

        public void EventNotify(string _note,EventParam _param)
        {
            if (ISkillCore.Instance != null)
            {
                ISkillCore.Instance.SendLocalNotify(guid, _note, _param);
            }
        }

        public virtual void SpecialControlBegin(ISkillControl src)
        {
        }
        public virtual void SpecialControlEnd(ISkillControl src)
        {
        }
    }

}
