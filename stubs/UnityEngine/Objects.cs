// Stand-in for the Unity engine (UnityEngine), not the engine: the scene's objects, their components
// and transforms, and coroutines. Engine.cs runs the frame loop that calls the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Clones a GameObject and its children, each component copied field by field, into the scene,
        /// named "name(Clone)", and calls Awake on the clone's scripts. References are copied as they
        /// are, not remapped into the clone.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject clone = ((GameObject)original).Clone(null);
            clone.name = original.name + "(Clone)";
            foreach (MonoBehaviour script in clone.Tree().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                Engine.Send(script, "Awake");
            return clone;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = (GameObject)Instantiate(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>A GameObject leaves the scene at the end of the frame; a component is removed at once.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject) Engine.toDestroy.Add((GameObject)obj);
            else if (obj is Component) Engine.Detach((Component)obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject) Engine.Remove((GameObject)obj);
            else if (obj is Component) Engine.Detach((Component)obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
        }
    }

    /// <summary>What GameObject and Component share: the component look-ups and their shortcuts.</summary>
    public abstract class SceneObject : Object
    {
        public abstract GameObject gameObject { get; }
        public Transform transform { get { return (Transform)gameObject.components[0]; } }
        public string tag { get { return gameObject.tagName; } set { gameObject.tagName = value; } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return gameObject.components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>The components of this object and its children, active ones only.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return gameObject.Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : SceneObject
    {
        internal readonly List<Component> components = new List<Component>();
        internal string tagName = "Untagged";
        internal bool destroyed;

        /// <summary>A new GameObject joins the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Engine.objects.Add(this);
        }

        public override GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>Adds the component and calls its Awake at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            if (component is MonoBehaviour) Engine.Send(component as MonoBehaviour, "Awake");
            return component;
        }

        void Add(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tagName = tagName, activeSelf = activeSelf };
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.rotation = transform.rotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1)) clone.Add(component.Duplicate());
            foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
            return clone;
        }

        /// <summary>The first active object of that name; "a/b" is an object b whose parent is named a.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && Matches(o.transform, path, path.Length - 1));
        }

        static bool Matches(Transform t, string[] path, int i)
        {
            return t != null && t.name == path[i] && (i == 0 || Matches(t.parent, path, i - 1));
        }
    }

    public class Component : SceneObject
    {
        internal GameObject owner;

        public override GameObject gameObject { get { return owner; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        internal virtual Component Duplicate() { return (Component)Copy(); }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        /// <summary>Stops this script's running coroutines of that method.</summary>
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

        /// <summary>Stops all of this script's running coroutines.</summary>
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
    }

    /// <summary>
    /// position is the parent's position plus localPosition; rotation and localScale are the object's own.
    /// </summary>
    public sealed class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Setting the parent keeps the world position.</summary>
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

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(p, localScale); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute { }
}
