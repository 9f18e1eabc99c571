// Stand-in for the Unity engine: objects, their components and the scripts on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // `if (obj)` is true for a live object; nothing here is ever destroyed.
        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null);
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal IEnumerable<Component> Components => components;

        /// <summary>
        /// Unlike Unity, this stub calls no OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            PlayerLoop.Show((value ? "show " : "hide ") + name);
        }

        /// <summary>
        /// Unity runs Awake on a new script as soon as it is added to an active object. This stub
        /// runs none; Awake comes later from PlayerLoop.Begin.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Scenes here build no deeper hierarchy, so the children are the object itself.
        public T GetComponentInChildren<T>() => GetComponent<T>();

        public void SendMessage(string methodName) => Send(methodName, new object[0]);

        public void SendMessage(string methodName, object value) => Send(methodName, new[] { value });

        private void Send(string methodName, object[] arguments)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                received |= PlayerLoop.Call(script, methodName, arguments);
            }
            if (!received)
            {
                PlayerLoop.Error("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public static GameObject Find(string name) =>
            PlayerLoop.objects.FirstOrDefault(found => found.activeSelf && found.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing, unlike Unity, which gives back a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
    }
}
