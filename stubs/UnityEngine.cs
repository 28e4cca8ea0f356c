// A plain stand-in for the Unity engine, not the engine: only what the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
        public static T FindObjectOfType<T>() where T : Component => GameObject.live.FindLast(obj => obj.GetComponent<T>() != null)?.GetComponent<T>();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new();
        internal bool kept;
        List<Component> components = new();
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); live.Add(this); }
        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields()) // the engine leaves no event null
                if (field.FieldType == typeof(Events.UnityEvent)) field.SetValue(component, new Events.UnityEvent());
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                // A method that no component has is skipped silently here, whereas Unity's
                // SendMessage by default reports an error when nothing receives it.
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// The whole routine runs at once here, blocking the thread for each WaitForSeconds,
        /// whereas Unity steps it across frames and returns right away.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait) Thread.Sleep((int)(wait.seconds * 1000));
        }

        /// <summary>
        /// It stops nothing here, since every routine has already run to its end.
        /// </summary>
        public void StopAllCoroutines() { }
    }

    public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }
    public struct Vector3 { public float x, y, z; public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z); }
    public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }
    public class Animator : Component { public string trigger; public void SetTrigger(string name) => trigger = name; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public List<AudioClip> played = new();
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class AudioClip : Object { }
    public class Rigidbody2D : Component { }
    public class SpriteRenderer : Component { }
    public abstract class Collider2D : Component { }
    public class BoxCollider2D : Collider2D { }
    public static class Time { public static float timeScale = 1f; }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) { GameObject.live.RemoveAll(obj => !obj.kept); active.name = sceneName; }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent : List<Action>
    {
        public void AddListener(Action call) => Add(call);
        public void Invoke() => ForEach(call => call());
    }
}

namespace UnityEngine.UI { public class Image : MonoBehaviour { public float fillAmount = 1f; } }
namespace TMPro { public class TextMeshPro : UnityEngine.MonoBehaviour { public string text = ""; } }
