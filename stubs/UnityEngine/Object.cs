// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// plain C# objects in one in-memory scene that Engine plays frame by frame. Not Unity.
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
        internal bool destroyed;

        // A destroyed object tests false, as in Unity.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        internal Object Clone() => (Object)MemberwiseClone();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            int before = Engine.objects.Count;
            // The cast means only a GameObject can be cloned here. Unity also accepts a component
            // and returns the clone of that component.
            var copy = ((GameObject)original).Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake(before);
            return copy;
        }

        /// <summary>
        /// Unity destroys at the end of the frame and can remove a single component. This stub
        /// removes the object at once, and passing a component throws an InvalidCastException.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) Engine.Later(obj, t, () => Destroy(obj));
            else ((GameObject)obj).Remove();
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        // A new object is made in the scene; Engine.Prefab takes it out.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This stub only sets the flag; Unity also sends OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            if (!Engine.loading) component.Send("Awake");
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList()) component.Send(methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            foreach (var component in components)
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            destroyed = true;
            foreach (var component in components) component.destroyed = true;
            Engine.objects.Remove(this);
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public GameObject gameObject;
        internal bool started;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Calls the script's own method of that name, public or not, if it has one (the engine's messages).
        internal void Send(string methodName, params object[] args)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !this) return;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);

        // Runs the coroutine up to its first yield now; Engine resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            // Any yielded value other than WaitForSeconds resumes the coroutine on a later frame
            // here. Unity instead waits for a yielded coroutine or IEnumerator to finish.
            if (routine.MoveNext())
                Engine.Later(this, routine.Current is WaitForSeconds wait ? wait.seconds : 0f, () => StartCoroutine(routine));
        }

        public void Invoke(string methodName, float time) => Engine.Later(this, time, () => Send(methodName));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Later(this, time, () => { Send(methodName); InvokeRepeating(methodName, repeatRate, repeatRate); });
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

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

        public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;

        public void Translate(Vector3 translation) => position += translation;
    }
}
