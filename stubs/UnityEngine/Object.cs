// A plain stand-in for the Unity engine, not the engine itself: objects, components and transforms,
// with only the members that the game's scripts call and the engine's own part that Engine.cs runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Removes the object and its children from the scene at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }

        /// <summary>
        /// Puts a copy of the object and its components, with their field values, into the running scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.SetPositionAndRotation(position, rotation);
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    Component clone = (Component)component.MemberwiseClone();
                    clone.gameObject = copy;
                    clone.started = false;
                    copy.components.Add(clone);
                }
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        /// <summary>
        /// A new object, at the origin, in the running scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// The first active object of the scene with that tag, or null.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                if (gameObject.tag == tag && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The first T on this object or, depth first, on its active children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeSelf)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script: Engine.Step calls its Start, Update, LateUpdate and trigger methods by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Puts this transform under another; unlike the engine, it keeps its local position, rotation
        /// and scale, so the child follows its parent from there.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        internal Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                return parent == null ? localPosition
                    : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            }
            set
            {
                localPosition = parent == null ? value
                    : Vector3.Unscale(parent.rotation.Inverse() * (value - parent.position), parent.lossyScale);
            }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
        }

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }

        /// <summary>
        /// Moves along the object's own rotated axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }
    }
}
