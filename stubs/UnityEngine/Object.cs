// A stand-in for the Unity engine: the base of every engine object, and the components on a GameObject.
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// Destroys at once: a GameObject runs OnDestroy on its behaviours, then destroys its children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null && EngineLoop.objects.Remove(go))
            {
                go.Kill();
            }
            Component component = obj as Component;
            if (component != null && component.gameObject.components.Remove(component))
            {
                EngineLoop.Send(component, "OnDestroy");
                component.destroyed = true;
            }
        }

        /// <summary>
        /// There are no scenes here, so every object already survives.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }
}
