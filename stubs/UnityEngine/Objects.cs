// Stand-in for the game engine's scene objects (UnityEngine): objects, components, transforms,
// scripts, the art that Resources.Load finds beside the program, and the audio source.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Removes the object, with its children, t scaled seconds later.</summary>
        public static void Destroy(Object obj, float t) => Host.DestroyLater((GameObject)obj, t);

        /// <summary>An active copy of the object and its components, named NAME(Clone).</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (Component c in source.components.Skip(1))
                copy.Attach((Component)c.MemberwiseClone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        /// <summary>The object's own switch; it is active in the scene when its parents are too.</summary>
        public bool active = true;

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.Objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public bool activeInHierarchy =>
            active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            // As the engine's serializer does, every null public GUIStyle field gets a new style.
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
                if (field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle());
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>The object's own components first, then its active descendants' in order.</summary>
        IEnumerable<Component> InChildren() => !activeInHierarchy ? Enumerable.Empty<Component>()
            : components.Concat(transform.children.SelectMany(child => child.gameObject.InChildren()));

        public Component[] GetComponentsInChildren(Type type) => InChildren().Where(type.IsInstanceOfType).ToArray();

        public T[] GetComponentsInChildren<T>() where T : Component => InChildren().OfType<T>().ToArray();

        public static GameObject Find(string name) =>
            Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the method of that name on every script of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Host.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;

        public AudioSource audio => gameObject.GetComponent<AudioSource>();

        public Rigidbody rigidbody => gameObject.rigidbody;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>Place and rotation under an optional parent; world values go through the parents.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Keeps the local place and rotation, now under the new parent.</summary>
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
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.inverse * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public Vector3 InverseTransformPoint(Vector3 point) => rotation.inverse * (point - position);

        public void Rotate(float x, float y, float z, Space relativeTo) =>
            localRotation = localRotation * Quaternion.Euler(x, y, z);

        /// <summary>Turns forward toward the target, keeping the world's up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public static class Resources
    {
        /// <summary>The placeholder under Resources/ beside the program, named by its file; null when there is none.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object art = File.Exists(file + ".png") ? new Texture2D()
                : File.Exists(file + ".wav") ? new AudioClip()
                : File.Exists(file + ".ttf") ? new Font() : null;
            if (art is not null)
                art.name = path;
            return art;
        }
    }

    /// <summary>Plays nothing: Play and PlayOneShot print one line each, so the sounds can be followed.</summary>
    public class AudioSource : Component
    {
        public bool loop;
        public AudioClip clip;
        public float pitch = 1;

        public void Play() => Console.WriteLine($"[sound] {name} plays {clip?.name}{(loop ? " (loop)" : "")}");

        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"[sound] {name} plays {clip?.name} once");
    }
}
