// Stand-in for the Unity engine, not Unity itself: objects, components and the script lifecycle
// that the game's scripts run in. Engine.cs holds the frame step that the host calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool m_destroyed;

        // A destroyed object equals null and is false, as in Unity.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.m_destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Child objects are not copied and each component is a shallow copy that shares its lists
        /// and dictionaries with the source, unlike Unity, which clones the whole hierarchy with
        /// separate state.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject clone = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            clone.activeSelf = source.activeSelf;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in source.m_components)
            {
                Component copy = (Component)c.MemberwiseClone();
                if (copy is MonoBehaviour m)
                {
                    m.ResetLifecycle();
                }
                clone.Attach(copy);
            }
            return original is GameObject ? (T)(Object)clone : (T)(Object)clone.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.s_destroys.Add((obj, Time.time + t));
        }

        internal virtual void DestroyNow()
        {
            m_destroyed = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.s_objects.Where(g => g.activeSelf).SelectMany(g => g.m_components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        /// <summary>
        /// Only the object's own flag is kept: a child of an inactive parent still runs and is
        /// found here, unlike Unity, which needs the object active in its hierarchy.
        /// </summary>
        public bool activeSelf { get; internal set; } = true;
        /// <summary>
        /// The transform is not in the component list, so GetComponent&lt;Transform&gt;() gives
        /// null here, unlike Unity.
        /// </summary>
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new Transform { m_gameObject = this };
            Engine.s_objects.Add(this);
            foreach (Type type in components)
            {
                Attach((Component)Activator.CreateInstance(type));
            }
        }

        internal void Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
            // After the first frame, a script added to an active object wakes at once.
            if (c is MonoBehaviour m && Engine.s_started && activeSelf)
            {
                // Awake runs before later components of the same constructor or clone are
                // attached, so it cannot find them, unlike Unity.
                m.Wake();
            }
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return m_components.FirstOrDefault(type.IsInstanceOfType);
        }

        internal IEnumerable<MonoBehaviour> Scripts => m_components.OfType<MonoBehaviour>().ToArray();

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (!Engine.s_started)
            {
                return;
            }
            foreach (MonoBehaviour s in Scripts)
            {
                if (value && !s.m_awake)
                {
                    s.Wake();
                }
                else if (value && s.enabled)
                {
                    s.Call("OnEnable");
                }
                else if (!value)
                {
                    s.m_coroutines.Clear();
                    if (s.m_awake && s.enabled)
                    {
                        s.Call("OnDisable");
                    }
                }
            }
        }

        /// <summary>
        /// No error is logged when no script has the method, unlike Unity's default.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (activeSelf && !m_destroyed)
            {
                foreach (MonoBehaviour s in Scripts)
                {
                    s.Call(methodName, value);
                }
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.s_objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to the scripts, unlike Unity.
        /// </summary>
        internal override void DestroyNow()
        {
            base.DestroyNow();
            Engine.s_objects.Remove(this);
            foreach (Component c in m_components)
            {
                c.m_destroyed = true;
            }
            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject.transform;

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return m_gameObject.CompareTag(tag);
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            m_gameObject.m_components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it sends no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake, m_started;
        internal List<(string method, float time)> m_invokes = new List<(string, float)>();
        internal List<(IEnumerator routine, float time)> m_coroutines = new List<(IEnumerator, float)>();

        internal bool Running => enabled && !m_destroyed && gameObject.activeSelf;

        internal void ResetLifecycle()
        {
            m_awake = m_started = false;
            m_invokes = new List<(string, float)>();
            m_coroutines = new List<(IEnumerator, float)>();
        }

        internal void Wake()
        {
            m_awake = true;
            Call("Awake");
            if (enabled)
            {
                Call("OnEnable");
            }
        }

        // Calls a script's own method, private or public, by name, as Unity sends its messages.
        internal object Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        public void Invoke(string methodName, float time)
        {
            m_invokes.Add((methodName, Time.time + time));
        }

        public void CancelInvoke()
        {
            m_invokes.Clear();
        }

        public void StartCoroutine(string methodName)
        {
            // On an inactive object the routine still runs to its first yield, unlike Unity, which
            // refuses to start it.
            Resume((IEnumerator)Call(methodName));
        }

        // Runs a coroutine to its next yield; a WaitForSeconds holds it until that time has passed.
        internal void Resume(IEnumerator routine)
        {
            m_coroutines.RemoveAll(c => c.routine == routine);
            if (routine.MoveNext() && gameObject.activeSelf)
            {
                m_coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.m_seconds ?? 0f)));
            }
        }

        // Invokes and coroutines that are due by now.
        internal void RunDue()
        {
            foreach (var i in m_invokes.Where(i => i.time <= Time.time).ToArray())
            {
                if (m_invokes.Remove(i))
                {
                    Call(i.method);
                }
            }
            foreach (var c in m_coroutines.Where(c => c.time <= Time.time).ToArray())
            {
                if (m_coroutines.Contains(c))
                {
                    Resume(c.routine);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public class Transform : Component
    {
        Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => m_parent;
            set
            {
                // The world pose is kept, as Unity does.
                Vector3 p = position;
                Quaternion r = rotation;
                m_parent?.m_children.Remove(this);
                m_parent = value;
                value?.m_children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.position + m_parent.rotation * localPosition;
            set => localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
        }

        public Quaternion rotation
        {
            get => m_parent == null ? localRotation : m_parent.rotation * localRotation;
            set => localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }
}
