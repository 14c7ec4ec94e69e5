// Stand-in for the Unity engine, not a rebuild of it: the objects, components and transforms that
// the scripts use. Engine.cs runs their lifecycle and frames for a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object: a name, and false as a bool once destroyed.
    /// </summary>
    public class Object
    {
        private string _name;
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj._destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original);
        }

        /// <summary>
        /// Deferred to the end of the frame, as in the engine.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.DestroyLater(obj);
        }
    }

    /// <summary>
    /// An object of the scene: its transform and components. It is made at the scene's root, active.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active = true;

        public Transform transform { get; private set; }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Naming typeof(RectTransform) makes a RectTransform its transform.
        /// </summary>
        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Engine._roots.Add(transform);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy
        {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Scripts that become active in the hierarchy for the first time wake here.
        /// </summary>
        public void SetActive(bool value)
        {
            _active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!_components.Any(c => required.Type.IsInstanceOfType(c)))
                    AddComponent(required.Type);

            var component = Attach(type);
            Engine.Wake(this);
            return component;
        }

        internal Component Attach(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object's and its children's, in hierarchy order.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Engine.Walk(this, includeInactive).SelectMany(g => g._components.OfType<T>()).ToArray();
        }
    }

    /// <summary>
    /// A part of a GameObject; its name is the object's.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && !_destroyed && gameObject.activeInHierarchy; } }
    }

    /// <summary>
    /// A script. Engine calls its Awake, Start, Update, OnDestroy and application messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;
    }

    /// <summary>
    /// Local position, rotation and scale, the parent and the children in order. There is no world
    /// space in this stand-in: reparenting keeps the local values.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [SerializeField] private Vector3 _localPosition, _localEulerAngles, _localScale = Vector3.one;
        private Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Vector3 localEulerAngles { get { return _localEulerAngles; } set { _localEulerAngles = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Transform parent { get { return _parent; } }

        public int childCount { get { return _children.Count; } }

        internal List<Transform> Siblings { get { return _parent != null ? _parent._children : Engine._roots; } }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Siblings.Remove(this);
            _parent = parent;
            Siblings.Add(this);
            Engine.Wake(gameObject);
        }

        public int GetSiblingIndex()
        {
            return Siblings.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            Siblings.Remove(this);
            Siblings.Insert(Math.Clamp(index, 0, Siblings.Count), this);
        }

        public IEnumerator GetEnumerator()
        {
            return _children.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// A UI transform: its size, and an anchored position that is the local position's x and y.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// AddComponent adds the required component first where the object lacks it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type Type;

        public RequireComponent(Type type)
        {
            Type = type;
        }
    }
}
