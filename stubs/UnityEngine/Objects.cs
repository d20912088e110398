// Stand-in for the Unity engine: objects, components, transforms and the small engine services
// that the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a game object and its children at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.objects.RemoveAll(g => g.transform.IsChildOf(((GameObject)obj).transform));
        }

        /// <summary>
        /// Keeps a root game object through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T FindFirstObjectByType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
    }

    /// <summary>
    /// Every transform here is a RectTransform, so that UI objects need no other kind.
    /// </summary>
    public class GameObject : Object
    {
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds a component and sends it Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (transform is T own)
            {
                return own;
            }
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                Engine.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool started;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
        public Vector3 position => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p)
        {
            parent = p;
        }

        /// <summary>
        /// Turns by Euler angles about this transform's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public bool IsChildOf(Transform p) => this == p || (parent != null && parent.IsChildOf(p));
    }

    /// <summary>
    /// A UI rectangle: anchoredPosition is its centre's offset from its parent's centre.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            set => localPosition = new Vector3(value.x, value.y, 0);
        }
    }

    public class Camera : Component
    {
    }

    /// <summary>
    /// Moves its transform; a flat floor at height 0 stops it going lower, and grounds it.
    /// </summary>
    public class CharacterController : Component
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.localPosition + motion;
            isGrounded = p.y <= 0;
            transform.localPosition = new Vector3(p.x, System.Math.Max(p.y, 0), p.z);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay }

    public class Canvas : Component
    {
        public RenderMode renderMode;
    }

    public class Font : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// A blank placeholder asset.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object, new() => new T { name = path };
    }

    public enum TextAnchor { MiddleCenter }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }
}
