// Stand-in for the Unity engine: the scene of game objects, their components and transforms,
// and Unity's rule that a destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDestroyed, bNull = b is null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        internal virtual bool IsDestroyed => destroyed;

        /// <summary>
        /// Unity delays destruction to the end of the frame; this stub destroys at once. A
        /// component passed here is ignored, while Unity would remove it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject && !gameObject.destroyed)
            {
                gameObject.transform.Detach();
                gameObject.MarkDestroyed();
            }
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return original.Clone(parent);
        }

        /// <summary>
        /// Unity names a clone with a "(Clone)" suffix; this stub keeps the original name.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject clone = original.Clone(parent);
            clone.transform.position = position;
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            roots.Add(this);
        }

        /// <summary>An active object by its path from a root, such as "Objects/Point".</summary>
        public static GameObject Find(string path)
        {
            // A path with no '/' matches only a root here, while Unity searches the whole scene by
            // name.
            string[] names = path.Split('/');
            GameObject found = roots.Find(root => root.name == names[0] && root.activeSelf);
            for (int i = 1; i < names.Length && found is not null; i++)
            {
                Transform child = found.transform.Find(names[i]);
                found = child is null || !child.gameObject.activeSelf ? null : child.gameObject;
            }
            return found;
        }

        internal static IEnumerable<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>(roots);
            for (int i = 0; i < all.Count; i++)
            {
                foreach (Transform child in all[i].transform.children)
                {
                    all.Add(child.gameObject);
                }
            }
            return all;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Unity also calls OnEnable or OnDisable; this stub only sets the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Calls the named method, public or not, on each MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (component is MonoBehaviour && method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { activeSelf = activeSelf };
            clone.transform.SetParent(parent);
            clone.transform.localPosition = transform.localPosition;
            foreach (Component component in components)
            {
                if (component is not Transform)
                {
                    Component copy = component.Copy();
                    copy.gameObject = clone;
                    clone.components.Add(copy);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(clone.transform);
            }
            return clone;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool IsDestroyed => destroyed || gameObject.destroyed;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>Position only: the scripts neither rotate nor scale.</summary>
    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Only direct children match here, while Unity also accepts a path.
        /// </summary>
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);

        /// <summary>Moves this object under the new parent, keeping its world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 kept = position;
            Detach();
            parent = newParent;
            newParent.children.Add(this);
            position = kept;
        }

        internal void Detach()
        {
            if (parent is null)
            {
                GameObject.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
        }
    }
}
