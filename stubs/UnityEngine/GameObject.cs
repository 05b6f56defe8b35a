// A stand-in for the Unity engine: a GameObject with its Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            EngineLoop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Awake runs before this returns.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            components.Add(component);
            EngineLoop.Send(component, "Awake");
            return component;
        }

        /// <summary>
        /// The first component that is a T, subclasses included, or null.
        /// </summary>
        public T GetComponent<T>()
        {
            // Only the components list is searched, and the Transform is not in it, so
            // GetComponent<Transform>() gives null in this stub, unlike Unity, which returns the
            // Transform.
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        internal void Kill()
        {
            foreach (Component component in components.ToArray())
            {
                EngineLoop.Send(component, "OnDestroy");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            transform.SetParent(null);
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            transform.destroyed = true;
            destroyed = true;
        }
    }
}
