// Stands in for the Unity engine, which does not run here: the members of UnityEngine that the
// quiz scripts, the console player and the tests call, doing their work on plain objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool destroyed;

        // A destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y) => x is null || x.destroyed ? y is null || y.destroyed : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.transform.Detach();
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
                foreach (Transform child in gameObject.transform.children.ToArray())
                    Destroy(child.gameObject);
            }
        }

        // Given a component, it keeps that component's GameObject.
        public static void DontDestroyOnLoad(Object target) => (target is Component component ? component.gameObject : (GameObject)target).keep = true;

        // An active, separate copy of the template under the parent; the copy's fields that point into
        // the template point at the copy's own objects.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach ((Object from, Object to) in copies)
                foreach (FieldInfo field in from.GetType().GetFields(Fields).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    object value = field.GetValue(from);
                    field.SetValue(to, value is Object reference && copies.TryGetValue(reference, out Object own) ? own : value);
                }
            copy.name += "(Clone)";
            copy.transform.parent = parent;
            copy.SetActive(true);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
                copies[component] = copy.Add(component.GetType());
            foreach (Transform child in original.transform)
                Copy(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        // Runs the script's own Awake or Start, when it has one.
        internal void Send(string message) => GetType().GetMethod(message, Fields)?.Invoke(this, null);
    }

    public sealed class GameObject : Object
    {
        // The objects without a parent, in the order they were made.
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public string name;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            roots.Add(this);
            // Every object's transform is a RectTransform, as on a UI canvas.
            transform = (Transform)Add(typeof(RectTransform));
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Add(typeof(T));
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        internal Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // An inactive object hides its children too.
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Detach();
                parentTransform = value;
                if (value is null) GameObject.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        internal void Detach()
        {
            if (parentTransform is null) GameObject.roots.Remove(gameObject);
            else parentTransform.children.Remove(this);
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Transform { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // The game's own folder under the user's config folder ($XDG_CONFIG_HOME, else ~/.config).
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "Unity_Quiz")).FullName;
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        public static void FromJsonOverwrite(string json, object objectToOverwrite) =>
            JsonConvert.PopulateObject(json, objectToOverwrite, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
    }
}
