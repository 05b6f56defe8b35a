// A stand-in for the Unity engine: its part of the work. The engine sends its messages (Awake, Start,
// Update, LateUpdate, OnDestroy) to behaviours; here Frame advances one frame, and the caller decides
// when and by how much.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Start once before a behaviour's first Update, then Update on every enabled behaviour, then
        /// LateUpdate. Behaviours added during the frame wait for the next one; destroyed ones are skipped.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.destroyed || !behaviour.enabled)
                    continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Send(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.destroyed && behaviour.enabled)
                {
                    Send(behaviour, "LateUpdate");
                }
            }
        }

        /// <summary>
        /// Destroys every object and sets the clock back to 0.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            Time.deltaTime = 0;
            Time.time = 0;
        }

        /// <summary>
        /// Calls the behaviour's method of that name with no parameters, private ones and those
        /// declared in a base class included; the most derived one wins.
        /// </summary>
        internal static void Send(Component target, string message)
        {
            if (!(target is MonoBehaviour))
                return;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, flags, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    ((Action)Delegate.CreateDelegate(typeof(Action), target, method))();
                    return;
                }
            }
        }
    }
}
