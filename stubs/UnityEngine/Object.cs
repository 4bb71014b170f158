// A stand-in for the Unity engine: its objects, the scene that holds them, and their components.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Unlike Unity, which calls Awake on the active clones at once, this stub sends no message
        /// to the copy, and it accepts only a GameObject.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var clone = ((GameObject)(Object)original).CloneInto(parent);
            return (T)(Object)clone;
        }

        /// <summary>
        /// Unity delays destruction to the end of the frame; this stub detaches and removes the
        /// objects and sends OnDestroy at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            foreach (var t in gameObject.GetComponentsInChildren<Transform>(true))
            {
                GameObject.scene.Remove(t.gameObject);
            }
            // Sends OnDestroy to every script of the destroyed objects, as the engine does.
            foreach (var script in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
            {
                script.GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(script, null);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform; here every object gets a
            // RectTransform.
            transform = AddComponent<RectTransform>();
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return Descendants(false).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Descendants(includeInactive).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.FirstOrDefault(o => o.activeSelf && o.CompareTag(tag));
        }

        private IEnumerable<GameObject> Descendants(bool includeInactive)
        {
            if (!includeInactive && !activeSelf)
                yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
            {
                foreach (var o in child.gameObject.Descendants(includeInactive))
                    yield return o;
            }
        }

        internal GameObject CloneInto(Transform parent)
        {
            var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.transform.localScale = transform.localScale;
            ((RectTransform)clone.transform).rect = ((RectTransform)transform).rect;
            clone.transform.parent = parent;
            foreach (var component in components.Skip(1))
            {
                clone.components.Add(component.CopyFor(clone));
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.CloneInto(clone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Unity's Find also takes a path with slashes; this stub matches one child name only.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(t => t.gameObject.name == name);
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;
    }
}
