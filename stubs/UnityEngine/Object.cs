// Stand-in for the Unity engine, written for this project: objects, components and SendMessage.
// No rendering or physics: a GameObject holds its components, its tag, its active state and its place in the loaded scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) SceneManager.kept.Add(go);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        /// <summary>
        /// Only flips the flag, unlike Unity, where activating or deactivating sends OnEnable or
        /// OnDisable to the object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // As the engine's deserialization does for a scene object: no serialized public field is left null.
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here, unlike Unity's AddComponent on an active object, so
            // the host must send those messages itself.
            var component = new T { gameObject = this };
            FillSerialized(component, 0);
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>
        /// A message that no behaviour defines is skipped silently here, whereas Unity by default
        /// logs an error that it has no receiver.
        /// </summary>
        public void SendMessage(string methodName) => Send(methodName, false, null);

        public void SendMessage(string methodName, object value) => Send(methodName, true, value);

        public void SendMessageUpwards(string methodName, object value)
        {
            for (var t = transform; t != null; t = t.parent) t.gameObject.Send(methodName, true, value);
        }

        void Send(string methodName, bool hasValue, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                var method = FindMethod(behaviour.GetType(), methodName);
                if (method == null) continue;
                var args = method.GetParameters().Length == 0 ? null : new[] { hasValue ? value : null };
                try { method.Invoke(behaviour, args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

        static MethodInfo FindMethod(Type type, string methodName)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method != null) return method;
            }
            return null;
        }

        static void FillSerialized(object target, int depth)
        {
            if (depth > 8) return;
            foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                var type = field.FieldType;
                var value = field.GetValue(target);
                if (type == typeof(string))
                {
                    if (value == null) field.SetValue(target, "");
                }
                else if (type.IsArray)
                {
                    var array = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
                    if (IsSerializable(type.GetElementType()))
                        for (var i = 0; i < array.Length; i++)
                        {
                            var element = array.GetValue(i) ?? Activator.CreateInstance(type.GetElementType());
                            FillSerialized(element, depth + 1);
                            array.SetValue(element, i);
                        }
                    field.SetValue(target, array);
                }
                else if (IsSerializable(type))
                {
                    value ??= Activator.CreateInstance(type);
                    FillSerialized(value, depth + 1);
                    field.SetValue(target, value);
                }
            }
        }

        static bool IsSerializable(Type type) =>
            type.IsDefined(typeof(SerializableAttribute), false) && !type.IsEnum && !type.IsPrimitive
            && type.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(type);

        public static GameObject Find(string name) => Loaded().FirstOrDefault(o => o.name == name);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        /// <summary>
        /// A tag carried by no active object gives null, as in Unity, but Unity also throws for a
        /// tag not defined in the project, which this never does.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Loaded().FirstOrDefault(o => o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Loaded().Where(o => o.tag == tag).ToArray();

        static IEnumerable<GameObject> Loaded() => SceneManager.objects.Where(o => o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Adds only the parent's position and ignores its rotation and scale, unlike Unity's
            // world position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Nothing here rotates a transform, so it always faces world forward.
        public Vector3 forward => new Vector3(0, 0, 1);
    }
}
