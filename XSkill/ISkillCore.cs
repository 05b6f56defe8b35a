/*
 * Singleton service behind the skill system: Register builds its object, finds the project's core
 * subclass by reflection and maps effect script names to the IBuff types they attach. It keeps the
 * list of skill users and a TemplateActorCenter of running effects, and its instance methods route
 * play, abort, removal and notification calls to that center through the static Instance.
 * Subclasses provide UnCallDelay to cancel delayed calls by key. The routing methods and the
 * script lookups test Instance first and do nothing, or return null or false, without a core.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace XSkill
{
    public abstract class ISkillCore : MonoBehaviour
    {

        /// <summary>
        /// Assigned in Register; Unity's null check makes it compare equal to null once Clear has
        /// destroyed its object.
        /// </summary>
        public static ISkillCore Instance = null;
        /// <summary>
        /// Skill users add themselves in Awake and leave in OnDestroy.
        /// </summary>
        private List<ISkillControl> allContrlList = new List<ISkillControl>();
        /// <summary>
        /// Maps a short type name to its type; of types with the same name in different namespaces,
        /// the first one scanned is kept.
        /// </summary>
        public Dictionary<string, Type> ESScriptMap = new Dictionary<string, Type>();
        public TemplateActorCenter actorCenter = new TemplateActorCenter();

        /// <summary>
        /// Called by IBuff.ClearDelay for each key the buff added with AddTimeKey.
        /// </summary>
        public abstract void UnCallDelay(string _key);
        // Use this for initialization
        private void Start()
        {
           
        }
        // Update is called once per frame
        private void Update()
        {
        }

        public TemplateActor PlayActor(UseData _data)
        {
            TemplateActor actor = null;
            if (Instance != null)
            {
                actor = Instance.actorCenter.PlaySkill(_data);
            }

            return actor;
        }
        /// <summary>
        /// 从列表中删除此模版的实例
        /// </summary>
        public void RemoveES(long esguid)
        {
            if (Instance != null)
            {
                // Finds the runner by its buff's GUID, runs the buff's teardown and destroys the
                // runner.
                Instance.actorCenter.DeleteESActuator(esguid);
            }
        }

        /// <summary>
        /// 中断指定实例
        /// </summary>
        public void AbortActor(long skillcontrolGuid,string scripteName)
        {
            if (Instance != null)
            {
                Instance.actorCenter.AbortESActuator(skillcontrolGuid,scripteName);
            }
        }

        /// <summary>
        /// 发通知到指定实例
        /// </summary>
        public void SendLocalNotify(long skillcontrolGuid, string _note,EventParam _param)
        {
            if(Instance!=null)
            {
                var ret= Instance.actorCenter.GetESActorByCtrlGuid(skillcontrolGuid);
                if(ret!=null)
                {
                    // Only the first runner started by that controller is notified.
                    ret.MainScript.Notify(_note, _param);
                }
            }
        }
  

        //（广播型）
        public void SendGlobalNotify(string _note, EventParam _param)
        {
            if (Instance != null)
            {
                List<TemplateActor> list= Instance.actorCenter.GetESActors();
                for (int i=0;i<list.Count;i++)
                {
                    if (list[i] != null)
                    {
                        list[i].MainScript.Notify(_note, _param);
                    }
                }
            }
        }

        public List<ISkillControl> GetAllCtrl()
        {
            // Returns the live list, so a caller's changes affect the registry.
            return allContrlList;
        }

        public ISkillControl GetSkillControl(long guid)
        {
            // Returns null when no registered user has that id.
            var ret = allContrlList.Find((o) => o.guid == guid);
            return ret;
        }

        public void AddPlayerContrl(ISkillControl _ctrl)
        {
            allContrlList.Add(_ctrl);
        }

        public void DeletePlayerContrl(long guid)
        {
            int index = allContrlList.FindIndex((o) => o.guid == guid);
            if(index>-1)
            {
                allContrlList.RemoveAt(index);
            }
        }

        /// <summary>
        /// 析构
        /// </summary>
        public static void Clear()
        {
            if (Instance != null )
            {
                // Destroying the object destroys the core component with it, after which Register
                // can build a new core.
                GameObject.Destroy(Instance.gameObject);
            }
        }

        /// <summary>
        /// True only for names in ESScriptMap: short class names of IBuff subclasses plus types
        /// passed to Register.
        /// </summary>
        public static bool IsExist(string _name)
        {
            bool ret = false;
            if(Instance!=null)
            {
                ret = Instance.ESScriptMap.ContainsKey(_name);
            }
            return ret;
        }

        public static Type GetScript(string _name)
        {
            if (Instance != null)
            {
                return Instance.ESScriptMap.ContainsKey(_name) ? Instance.ESScriptMap[_name] : null;
            }
            return null;
        }
        /// <summary>
        /// 加载程序集
        /// _type 基类类型
        /// </summary>
        public Dictionary<string, Type> LoadScript(Type _type)
        {
            Dictionary<string, Type> ret = new Dictionary<string, Type>();
            List<Type> typeList = new List<Type>();
            Assembly[] arr = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in arr)
            {
                // Only the project's main script assembly is scanned.
                if (assembly.GetName().Name == "Assembly-CSharp")
                {
                    Type[] types = assembly.GetTypes();
                    for (int j = 0; j < types.Length; j++)
                    {
                        typeList.Add(types[j]);
                    }
                }
            }

            foreach (var item in typeList)
            {
                Type bt = item.BaseType;
                if (bt == null) continue;
            
                // Matches on the direct base type's short name only: Fireball : IBuff is added as
                // "Fireball", but BigFireball : Fireball is not, since its base is Fireball.
                if (item.BaseType.Name == _type.Name && !ret.ContainsKey(item.Name))
                {
                    ret.Add(item.Name, item);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first type in the named assembly whose direct base type has the same short
        /// name as _type, or null when that assembly is not loaded or has no such type.
        /// </summary>
        public static Type LoadSingleScript(string assembly, Type _type)
        {
            Assembly[] arr = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var _assembly in arr)
            {
                if (_assembly.GetName().Name == assembly)
                {
                    Type[] types = _assembly.GetTypes();

                    for (int j = 0; j < types.Length; j++)
                    {
                        Type bt = types[j].BaseType;
                        if (bt == null) continue;

                        if (types[j].BaseType.Name == _type.Name)
                        {
                            return types[j];
                        }
                    }
                    break;
                }
            }
            return null;
        }

        public static long GuidToLongID()
        {
            // Reads the first 8 of a new random Guid's 16 bytes as a long, so ids can be negative
            // and are not guaranteed unique.
            byte[] buffer = Guid.NewGuid().ToByteArray();
            return BitConverter.ToInt64(buffer, 0);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public static void Register(params Type[] args_)
        {
            // Does nothing once a core exists, so only the first call's extra types are added.
            if (Instance == null)
            {
                GameObject core = new GameObject("[XSkillCore]");
                // The core object survives scene loads; runners and shadows are parented under it.
                DontDestroyOnLoad(core);

                Type controlScript= ISkillCore.LoadSingleScript("Assembly-CSharp", typeof(ISkillCore));
                if(controlScript==null)
                {
                    Debug.LogError("XSkill模块初始化失败.错误消息=>未能找到对ISkillCore的实现.");
                    Destroy(core);
                    return;
                }

                // AddComponent runs the subclass's Awake at once, while Instance is still null and
                // ESScriptMap is empty.
                Instance= core.AddComponent(controlScript) as ISkillCore;
                Instance.ESScriptMap = Instance.LoadScript(typeof(IBuff));
                for (int i = 0; i < args_.Length; i++)
                {
                    // Extra types are keyed by Name; one whose name the scan already mapped is
                    // skipped.
                    if (Instance.ESScriptMap.ContainsKey(args_[i].Name))
                    continue;
                    Instance.ESScriptMap.Add(args_[i].Name, args_[i]);
                }

            }
        }
    }

}
