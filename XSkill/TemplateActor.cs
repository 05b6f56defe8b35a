using System;
using UnityEngine;

namespace XSkill
{
    /// <summary>
    /// Runner for one cast: owns a child object carrying the effect script and destroys itself when
    /// that script is removed.
    /// </summary>
    public class TemplateActor : MonoBehaviour
    {
        public IBuff MainScript = null;

        // Use this for initialization
        private void Start()
        {
           
        }

        // Update is called once per frame
        private void Update()
        {
        }

        /// <summary>
        /// Builds a child object named after the effect script, attaches the registered type and
        /// starts it in the chant stage. If the name is not registered, MainScript stays null and
        /// the actor center drops this runner.
        /// </summary>
        public void ExcuteEffectCS(UseData param)
        {
            GameObject obj = new GameObject(param.TemplateEsScript);
            obj.transform.SetParent(gameObject.transform);
            obj.transform.localPosition = new Vector3(0, 0.1f, 0);
            obj.transform.localEulerAngles = Vector3.zero;

            Type script = ISkillCore.GetScript(param.TemplateEsScript);

            if (script == null)
            {
                Debug.LogError("未能找到对:"+param.TemplateEsScript+".cs 的实现");
                return;
            }

            IBuff buff = obj.AddComponent(script) as IBuff;
            // The GUID is what the actor center searches by, so it must be set before the runner
            // is looked up.
            buff.GUID = ISkillCore.GuidToLongID();
            MainScript = buff;
            // The skill travels under the key "skill"; IBuff.Enter reads it back by that key.
            buff.Enter(param.main, new EventParam("skill", param.skill));
        }

        /// <summary>
        /// Does nothing while MainScript is null; a runner whose script failed to load is destroyed
        /// by the actor center instead.
        /// </summary>
        public void RemoveThis()
        {
            if (MainScript != null)
            {
                MainScript.Eixt();
                MainScript = null;
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Runner objects are parented under the core object, so destroying the core also destroys
        /// every runner.
        /// </summary>
        public static TemplateActor CreateNewActuator(string tempId)
        {
            GameObject obj = new GameObject(string.Format("Actuator_{0}", tempId));
            TemplateActor actor = obj.AddComponent<TemplateActor>();
            obj.transform.SetParent(ISkillCore.Instance.gameObject.transform);

            return actor;
        }
    }
}
