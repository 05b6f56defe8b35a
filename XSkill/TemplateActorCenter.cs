/*
 * Starts and tracks effect runners: PlaySkill creates a runner under the core and has it attach
 * and start the named buff, and the lookups find runners by buff GUID or by caster id so the core
 * can remove, abort or notify them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace XSkill
{
    /// <summary>
    /// Keeps every live runner. The lookups here read MainScript on each entry, so a runner whose
    /// script did not load is not kept.
    /// </summary>
    public class TemplateActorCenter
    {
        public List<TemplateActor> AllActuator_Map = new List<TemplateActor>();
        List<IBuff> buffList = new List<IBuff>();

        /// <summary>
        /// 播放表演
        /// </summary>
        public TemplateActor PlaySkill(UseData param)
        {
            TemplateActor actor = TemplateActor.CreateNewActuator(param.TemplateEsScript);
            AllActuator_Map.Add(actor);
            actor.ExcuteEffectCS(param);
            // A script name that is not registered leaves MainScript null; that runner is dropped.
            if (actor.MainScript == null && AllActuator_Map.Remove(actor))
                Object.Destroy(actor.gameObject);

            return actor;
        }


        public void OnUpdate()
        {

        }

        public TemplateActor GetESActor(long esguid)
        {
            TemplateActor template = null;
            int index = AllActuator_Map.FindIndex((TemplateActor o) => o.MainScript.GUID == esguid);
            if (index > -1)
            {
                template = AllActuator_Map[index];
            }

            return template;
        }

        public List<TemplateActor> GetESActors()
        {
            // Returns the live list, not a copy.
            return AllActuator_Map;
        }

        public TemplateActor GetESActorByCtrlGuid(long ctrlguid)
        {
            TemplateActor template = null;
            // Returns the first runner whose buff that controller cast, so with two effects
            // running only the earlier one is found.
            int index = AllActuator_Map.FindIndex((TemplateActor o) => (o.MainScript.main.guid == ctrlguid));
            if (index > -1)
            {
                template = AllActuator_Map[index];
            }

            return template;
        }

        /// <summary>
        /// 从列表中删除此模版的实例
        /// </summary>
        public void DeleteESActuator(long esguid)
        {
            int index = AllActuator_Map.FindIndex((TemplateActor o) => (o.MainScript.GUID == esguid));
            if (index > -1)
            {
                // RemoveThis tears the buff down and destroys the runner object without touching
                // the list, so index still points at it for RemoveAt.
                AllActuator_Map[index].RemoveThis();
                AllActuator_Map.RemoveAt(index);
            }
        }
        /// <summary>
        /// 取消技能释放
        /// </summary>
        public void AbortESActuator(long skillcontrlGuid,string scriptName)
        {
            // Matches both the caster id and the buff's _Name; only the first such runner is
            // aborted, and one already in its abort stage is left alone.
            int index = AllActuator_Map.FindIndex((TemplateActor o) => (o.MainScript.main.guid == skillcontrlGuid&&o.MainScript._Name==scriptName));
            if (index > -1)
            {
                if(!AllActuator_Map[index].MainScript.IsAbortIng)
                AllActuator_Map[index].MainScript.Abort();
            }
        }
    } 

}
