// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement), which cannot run here:
// only what the game's scripts call, and what the example and tests need to play the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the name, tag, position and rotation are copied and a line is printed; Unity
            // also clones the original's components and children.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Console.WriteLine("Spawned " + copy.name + " at " + position);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Removal is immediate and a component passed here stays in place, while Unity
            // destroys objects and components at the end of the frame.
            GameObject.scene.Remove(obj as GameObject);
            Console.WriteLine("Destroyed " + obj.name);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.Find(o => o.name == name);

        // Runs the new component's Awake, as Unity does.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                Call(component, methodName, value);
            }
        }

        static void Call(Component component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method that no component declares is skipped silently, whereas Unity by default
            // logs an error for a message with no receiver.
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Collider : Component
    {
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds here, while Unity measures the real frame time.
        /// </summary>
        public static float unscaledDeltaTime = 0.02f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, float> floats = new Dictionary<string, float>();
        public static float GetFloat(string key) => floats.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => floats[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            Console.WriteLine("Loaded scene " + sceneName);
        }
    }
}
