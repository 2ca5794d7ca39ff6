// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): plain objects that the Engine driver calls by name, as Unity calls its scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Gone(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // Copies the whole hierarchy with every component, pointing references into the original at the copies.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone((GameObject)(Object)original, map);
            copy.name += "(Clone)";
            foreach (var pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || t.Assembly == typeof(Object).Assembly)
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            }
            copy.transform.position = position;
            Engine.AwakeTree(copy);
            return (T)(Object)copy;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.active = original.active;
            // The copy keeps the local position but not eulerAngles, while Unity copies the whole
            // transform.
            copy.transform.localPosition = original.transform.localPosition;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.go = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null) && map.ContainsKey(o)) return map[o];
            Array array = value as Array;
            if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
            Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
            for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
            return copy;
        }

        /// <summary>
        /// Destruction happens at once, calling OnDestroy now, and anything but a GameObject is
        /// ignored. Unity destroys components too and puts off the destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null) return;
            go.transform.parent = null;
            Engine.Remove(go);
        }

        /// <summary>
        /// A component throws InvalidCastException here, while Unity keeps the component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, kept, inScene;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// No OnEnable or OnDisable is sent, unlike Unity; only behaviours that were never awoken
        /// get Awake.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T) return (T)c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.go = this;
            components.Add(c);
            if (components.Count > 1) Engine.AwakeTree(this);
            return c;
        }

        // Calls the method on every behaviour of this object; the value is passed when the method takes one.
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } }
        public bool CompareTag(string tag) { return go.CompareTag(tag); }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time); }
        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition, eulerAngles;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// The world position is the parent's position plus the local one, with no rotation or
        /// scale, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }
    }
}
