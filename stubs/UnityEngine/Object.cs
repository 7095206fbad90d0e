// Stand-in for the Unity engine's object model, written from what the scripts call: objects live
// in one scene list, components hang on game objects, and transforms add up their parents' positions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, unlike Unity, which destroys the object at
            // the end of the current frame.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Engine.scene.Remove(go);
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
            }
        }

        /// <summary>Copies a game object with its components into the scene and wakes the copies.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            // Only the root's components are copied, not its children, unlike Unity, which clones
            // the whole hierarchy.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                copy.components.Add(component.CopyFor(copy));
            Engine.Wake(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>Finds an active object by name, or by a "Parent/child" path.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            return Engine.scene.FirstOrDefault(go => go.activeInHierarchy && Matches(go.transform, parts, parts.Length - 1));
        }

        static bool Matches(Transform t, string[] parts, int last)
        {
            if (t == null || t.gameObject.name != parts[last])
                return false;
            return last == 0 || Matches(t.parent, parts, last - 1);
        }

        /// <summary>Calls the named method on every script of this object, as the engine's messages do.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => transform.Descendants().SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        internal virtual Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        internal override Component CopyFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>The world position: the parent's position plus this one's own.</summary>
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity, whose world position
            // includes them.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation) => position = position + translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        internal IEnumerable<Transform> Descendants()
        {
            yield return this;
            foreach (Transform child in children.Where(c => c.gameObject.activeSelf))
                foreach (Transform t in child.Descendants())
                    yield return t;
        }
    }
}
