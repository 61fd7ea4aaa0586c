// Plain stand-in for the Unity engine, written from this game's calls: objects, behaviours and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            Engine.scene.Add(clone);
            Engine.Send(clone.ActiveComponents<MonoBehaviour>(), "Awake");
            return clone;
        }

        public static void Destroy(GameObject obj, float t) => Engine.destroys.Add((obj, Engine.frame + Engine.Frames(t)));

        public static T[] FindObjectsOfType<T>() => Engine.scene.SelectMany(obj => obj.ActiveComponents<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public List<Component> components = new();
        public List<GameObject> children = new();
        public bool activeSelf = true;

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            foreach (Type type in componentTypes.Prepend(typeof(Transform)))
            {
                Component component = (Component)Activator.CreateInstance(type);
                component.gameObject = this;
                components.Add(component);
            }
        }

        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();

        /// <summary>
        /// Only sets the flag, whereas Unity also sends OnEnable or OnDisable to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(obj => obj.name == name);

        internal IEnumerable<T> ActiveComponents<T>()
        {
            return activeSelf ? components.OfType<T>().Concat(children.SelectMany(child => child.ActiveComponents<T>())) : Enumerable.Empty<T>();
        }

        internal GameObject Clone()
        {
            GameObject clone = (GameObject)MemberwiseClone();
            clone.components = components.Select(component => component.Clone(clone)).ToList();
            clone.children = children.Select(child => child.Clone()).ToList();
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.frame + Engine.Frames(time)));
    }

    public static class Engine
    {
        public static List<GameObject> scene = new();
        public static int frame;
        internal static List<(MonoBehaviour behaviour, string method, int due)> invokes = new();
        internal static List<(GameObject obj, int due)> destroys = new();
        internal static string load;

        public static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

        public static void Frame()
        {
            frame++;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            MonoBehaviour[] starting = behaviours.Where(behaviour => !behaviour.started).ToArray();
            Array.ForEach(starting, behaviour => behaviour.started = true);
            Send(starting, "Start");
            Send(behaviours, "Update");
            foreach (var invoke in invokes.Where(invoke => invoke.due <= frame).ToList())
            {
                invokes.Remove(invoke);
                Send(Object.FindObjectsOfType<MonoBehaviour>().Where(behaviour => behaviour == invoke.behaviour), invoke.method);
            }
            foreach (var destroy in destroys.Where(destroy => destroy.due <= frame).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.obj);
            }
            if (load != null)
            {
                Action build = SceneManagement.SceneManager.buildSettings[load];
                load = null;
                scene.ToList().ForEach(Remove);
                build();
                Send(Object.FindObjectsOfType<MonoBehaviour>(), "Awake");
            }
        }

        internal static void Send(IEnumerable<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
        }

        /// <summary>
        /// Acts only on objects in the scene list, so destroying a child does nothing, and it sends
        /// OnDisable but not OnDestroy, unlike Unity.
        /// </summary>
        static void Remove(GameObject obj)
        {
            if (scene.Contains(obj))
            {
                Send(obj.ActiveComponents<MonoBehaviour>(), "OnDisable");
                scene.Remove(obj);
            }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g;

        public static Color red => new Color { r = 1 };
        public static Color green => new Color { g = 1 };
    }

    public static class Random
    {
        static System.Random random = new();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, unlike Unity, where it follows each frame's real
        /// duration.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public class Camera
    {
        public static Camera main = new();

        /// <summary>
        /// Returns the given point unchanged as the ray origin, unlike Unity, which converts screen
        /// pixels into world space through the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position, direction = new Vector3(0, 0, 1) };
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Ignores direction and collider shape, taking the first active collider within 1
            // horizontally and 1.5 vertically of the origin, whereas Unity casts along the ray
            // against real shapes.
            Collider2D hit = Object.FindObjectsOfType<Collider2D>().FirstOrDefault(collider =>
                Math.Abs(collider.transform.position.x - origin.x) <= 1 && Math.Abs(collider.transform.position.y - origin.y) <= 1.5f);
            return new RaycastHit2D { collider = hit };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collider2D : Component
    {
    }

    public class Animator : Component
    {
        public bool enabled = true;

        /// <summary>
        /// Empty body: the trigger is dropped, unlike Unity, where it sets an animator parameter.
        /// </summary>
        public void SetTrigger(string name)
        {
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}
