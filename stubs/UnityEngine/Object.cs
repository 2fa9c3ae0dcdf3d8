// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// ScriptableObject): just enough of it for the game's scripts to run their messages under .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool m_bDestroyed;

        public virtual string name { get; set; } = string.Empty;

        public static bool operator ==(Object a, Object b)
        {
            bool bNullA = (object)a == null || a.m_bDestroyed;
            bool bNullB = (object)b == null || b.m_bDestroyed;
            return bNullA || bNullB ? bNullA && bNullB : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys at the end of the frame and sends OnDestroy, the object
            // compares equal to null at once here (RunFrame drops it from the hierarchy
            // afterwards), no OnDestroy is sent, and a component argument throws on the cast
            // instead of removing just that component.
            if (obj == null)
            {
                return;
            }
            List<GameObject> listTree = ((GameObject)obj).Tree();
            foreach (GameObject each in listTree)
            {
                if (each.activeInHierarchy)
                {
                    each.Deactivate();
                }
            }
            foreach (GameObject each in listTree)
            {
                each.m_bDestroyed = true;
                each.m_listComponents.ForEach(c => c.m_bDestroyed = true);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            ((GameObject)obj).m_bKeepOnLoad = true;
        }

        /// <summary>
        /// Copies the GameObject, its components field by field and its children. References into the
        /// original's hierarchy point at the copies; UnityEvents start empty.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, where Unity also takes a component; every
            // instance field is copied, private and unserialised ones too, where Unity copies
            // serialised fields only and keeps a UnityEvent's persistent listeners.
            GameObject go = (GameObject)(Object)original;
            var dicCopies = new Dictionary<Object, Object>();
            GameObject copy = go.CloneTree(dicCopies);
            copy.name = go.name + "(Clone)";
            foreach (var pair in dicCopies)
            {
                if (pair.Key is Transform || !(pair.Key is Component))
                {
                    continue;
                }
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        if (value is UnityEvent)
                        {
                            value = new UnityEvent();
                        }
                        else if (value is Object && dicCopies.ContainsKey((Object)value))
                        {
                            value = dicCopies[(Object)value];
                        }
                        f.SetValue(pair.Value, value);
                    }
                }
                if (pair.Key is Behaviour)
                {
                    ((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
                }
            }
            foreach (GameObject each in copy.Tree())
            {
                if (each.activeInHierarchy)
                {
                    each.Activate();
                }
            }
            return (T)dicCopies[original];
        }
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        internal static List<GameObject> s_listObjects = new List<GameObject>();

        internal List<Component> m_listComponents = new List<Component>();
        internal bool m_bActiveSelf = true;
        internal bool m_bKeepOnLoad;

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_bActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_bActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where a new GameObject in Unity gets a plain
            // Transform.
            transform = new RectTransform();
            transform.m_gameObject = this;
            m_listComponents.Add(transform);
            s_listObjects.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity also takes a path with '/' separators.
            return s_listObjects.Find(go => !go.m_bDestroyed && go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            if (m_bActiveSelf == value)
            {
                return;
            }
            List<GameObject> listTree = Tree();
            List<bool> listWasActive = listTree.ConvertAll(go => go.activeInHierarchy);
            m_bActiveSelf = value;
            for (int i = 0; i < listTree.Count; i++)
            {
                if (listWasActive[i] != listTree[i].activeInHierarchy)
                {
                    if (value)
                    {
                        listTree[i].Activate();
                    }
                    else
                    {
                        listTree[i].Deactivate();
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.m_gameObject = this;
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType == typeof(UnityEvent) && f.GetValue(component) == null)
                {
                    f.SetValue(component, new UnityEvent());
                }
            }
            m_listComponents.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
            {
                ((MonoBehaviour)(object)component).Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_listComponents)
            {
                if (c is T && !c.m_bDestroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        /// <summary>
        /// This object and all below it, parents before their children.
        /// </summary>
        internal List<GameObject> Tree()
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.m_listChildren)
            {
                list.AddRange(child.gameObject.Tree());
            }
            return list;
        }

        internal void Activate()
        {
            foreach (Component c in m_listComponents.ToArray())
            {
                (c as MonoBehaviour)?.Wake();
            }
        }

        internal void Deactivate()
        {
            foreach (Component c in m_listComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.m_bAwoken && mb.enabled)
                {
                    mb.Send("OnDisable");
                }
            }
        }

        internal GameObject CloneTree(Dictionary<Object, Object> dicCopies)
        {
            var copy = new GameObject(name);
            copy.m_bActiveSelf = m_bActiveSelf;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.localRotation = transform.localRotation;
            ((RectTransform)copy.transform).rect = ((RectTransform)transform).rect;
            dicCopies[this] = copy;
            dicCopies[transform] = copy.transform;
            foreach (Component c in m_listComponents)
            {
                if (!(c is Transform) && !c.m_bDestroyed)
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType());
                    cc.m_gameObject = copy;
                    copy.m_listComponents.Add(cc);
                    dicCopies[c] = cc;
                }
            }
            foreach (Transform child in transform.m_listChildren)
            {
                Transform childCopy = child.gameObject.CloneTree(dicCopies).transform;
                childCopy.m_parent = copy.transform;
                copy.transform.m_listChildren.Add(childCopy);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_gameObject.m_listComponents)
            {
                if (c is T && !c.m_bDestroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// This object's components and those of the active objects below it.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            foreach (GameObject go in m_gameObject.Tree())
            {
                if (go.activeInHierarchy)
                {
                    list.AddRange(go.transform.GetComponents<T>());
                }
            }
            return list.ToArray();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting this sends no OnEnable or OnDisable here, as Unity does.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal double m_dResumeTime;
        internal int m_nFrame;

        /// <summary>
        /// Runs to the next yield; false once the routine has ended.
        /// </summary>
        internal bool Step()
        {
            if (!m_routine.MoveNext())
            {
                return false;
            }
            // Only WaitForSeconds delays here; any other yielded value, a Coroutine included,
            // resumes next frame, while Unity waits for a yielded Coroutine to finish and honours
            // its other yield instructions.
            WaitForSeconds wait = m_routine.Current as WaitForSeconds;
            m_dResumeTime = wait != null ? Time.s_dTime + wait.m_fSeconds : 0;
            m_nFrame = Time.s_nFrame;
            return true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static Dictionary<(Type, string), MethodInfo> s_dicMessages = new Dictionary<(Type, string), MethodInfo>();
        internal static List<Coroutine> s_listCoroutines = new List<Coroutine>();

        internal bool m_bAwoken;
        internal bool m_bStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { m_owner = this, m_routine = routine };
            if (coroutine.Step())
            {
                s_listCoroutines.Add(coroutine);
            }
            return coroutine;
        }

        internal void Wake()
        {
            if (!m_bAwoken)
            {
                m_bAwoken = true;
                Send("Awake");
            }
            if (enabled && !m_bDestroyed)
            {
                Send("OnEnable");
            }
        }

        /// <summary>
        /// Calls the message method of that name, private or not, along the base classes too.
        /// </summary>
        internal void Send(string sMessage)
        {
            MethodInfo method;
            if (!s_dicMessages.TryGetValue((GetType(), sMessage), out method))
            {
                for (Type t = GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(sMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_dicMessages[(GetType(), sMessage)] = method;
            }
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            // Neither Awake nor OnEnable runs here, though Unity calls both on a new
            // ScriptableObject.
            return new T();
        }
    }
}
