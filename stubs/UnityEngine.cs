// Stand-in for the Unity engine, which can't run here. It holds only the members that src/ and the
// start call, each doing its work in plain C#; PlayerLoop does the engine's part of calling every
// behaviour's Start once and then its Update each frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public Transform transform = new Transform();
        private readonly List<Component> components = new List<Component>();

        // The component of that type on this object, or null.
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

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.behaviours.Add(behaviour);
            }
            return component;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public class Material
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color => colors.GetValueOrDefault("_Color");

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Z,
        X
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // True only in the frame of the press.
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static int started;
        private static int frames;

        // Drops every object, as loading a new scene does, and starts the clock again.
        public static void Clear()
        {
            behaviours.Clear();
            started = 0;
            frames = 0;
            Time.time = 0;
        }

        // One frame: Time.time is 0 in the first and grows by deltaTime after; the keys are down
        // only in this frame. Every Start not yet run runs before any Update.
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            if (frames++ > 0)
            {
                Time.time += deltaTime;
            }
            Time.deltaTime = deltaTime;
            Input.pressed = new HashSet<KeyCode>(keys);
            for (; started < behaviours.Count; started++)
            {
                call(behaviours[started], "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                call(behaviour, "Update");
            }
        }

        // The scripts' Start and Update are private, so the engine finds them by name.
        private static void call(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
