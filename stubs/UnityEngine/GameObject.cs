// Stand-in for the Unity engine: game objects and the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        // Every object made and not destroyed, in the order made.
        internal static readonly List<GameObject> all = new List<GameObject>();

        public string name;
        public string tag = "Untagged";
        internal bool active = true;
        internal bool kept, prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            all.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // A prefab and its children stay out of the scene: never updated, found or unloaded.
        internal bool inScene
        {
            get { return alive && !root.prefab; }
        }

        internal GameObject root
        {
            get { return transform.parent == null ? this : transform.parent.gameObject.root; }
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Unity runs Awake at once when a component is added to an active object; here Awake waits
        /// for the next awakening pass of Host.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Unity also calls OnDisable and OnEnable here; this stub calls neither and only runs
        /// Awake on activation.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy)
            {
                // Deactivating stops the coroutines of the object and its children.
                foreach (GameObject o in Hierarchy())
                {
                    foreach (Component c in o.components)
                    {
                        (c as MonoBehaviour)?.routines.Clear();
                    }
                }
            }
            else if (!was && activeInHierarchy)
            {
                Host.Awaken(this);
            }
        }

        internal List<GameObject> Hierarchy()
        {
            var list = new List<GameObject> { this };
            foreach (Transform child in transform.children)
            {
                list.AddRange(child.gameObject.Hierarchy());
            }
            return list;
        }

        /// <summary>
        /// Unity reads a '/' in the name as a hierarchy path; this stub matches the whole name
        /// only.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.Find(o => o.name == name && o.inScene && o.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.Find(o => o.tag == tag && o.inScene && o.activeInHierarchy);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            set { rotation = Quaternion.Euler(value); }
        }

        // Moves in local space, so a turned object walks the other way.
        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
