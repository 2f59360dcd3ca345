// A stand-in for the Unity engine: only the members that the game and its host (example/) call,
// with no rendering, sound or physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Collider2D : Component { }
    public class SpriteRenderer : Component { public Color color; }

    public class GameObject
    {
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// Unity by default logs an error when no component has the method; this stub stays silent.
        /// </summary>
        public void SendMessage(string methodName, object value = null) {
            if (!activeSelf) return;
            foreach (var c in components) {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform
    {
        public Transform parent;
        /// <summary>
        /// localScale starts at zero here, not at one as in Unity.
        /// </summary>
        public Vector3 localPosition, localScale;
        /// <summary>
        /// Parent offsets are simply added; Unity would also apply parent rotation and scale.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
        // No rotation here, so relativeTo changes nothing.
        public void Translate(Vector3 translation, Transform relativeTo) { localPosition += translation; }
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0f, 0f);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 left => new Vector3(-1f, 0f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color Lerp(Color a, Color b, float t) => new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time { public static float deltaTime, time; }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public class Camera : Component { public static Camera main; }

    public class AudioSource : Component
    {
        public float pitch = 1f, length;
        float end;
        /// <summary>
        /// Unity's isPlaying follows its clip; here it is true for length seconds after Play.
        /// </summary>
        public bool isPlaying => Time.time < end;
        public void Play() { end = Time.time + length; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // Unity's default force mode: a mass of 1 over one 0.02 s step.
        public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requested;
        /// <summary>
        /// Only records the name; Unity's returns an AsyncOperation and loads the scene.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) { requested = sceneName; }
    }
}
