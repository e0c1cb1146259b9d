// Plain stand-in for the Unity engine (namespace UnityEngine), which is not rebuilt here: only the
// members that the game's scripts call, doing plain work on an in-memory scene. The members marked
// "host" are the engine's side, set by the host program that plays Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Clones a GameObject with its components and children into the live scene.</summary>
        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be cloned here, and component fields are copied shallowly, so
            // arrays such as CarData's stay shared with the prefab. Unity copies serialized
            // fields.
            GameObject clone = Clone((GameObject)original, null);
            clone.name = original.name + "(Clone)";
            GameObject.sceneRoots.Add(clone);
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name);
            clone.activeSelf = original.activeSelf;
            clone.transform.position = original.transform.position;
            clone.transform.rotation = original.transform.rotation;
            clone.transform.parent = parent;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            foreach (Transform child in original.transform)
            {
                Clone(child.gameObject, clone.transform);
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                return;
            }
            // Passing a component does nothing here. A GameObject is only detached at once,
            // whereas Unity destroys the object at the end of the frame.
            GameObject.sceneRoots.Remove(gameObject);
            gameObject.transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        /// <summary>host: the root objects of the loaded scene.</summary>
        public static readonly List<GameObject> sceneRoots = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
        }

        public bool activeSelf { get; internal set; }
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>The first active object of the live scene with this name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in sceneRoots)
            {
                GameObject found = Find(root.transform, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static GameObject Find(Transform t, string name)
        {
            if (!t.gameObject.activeSelf)
            {
                return null;
            }
            if (t.name == name)
            {
                return t.gameObject;
            }
            foreach (Transform child in t)
            {
                GameObject found = Find(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Calls the method of that name, public or not, on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName)
        {
            // A message that no component takes is silently ignored here, whereas Unity's
            // SendMessage by default reports an error.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (component is MonoBehaviour && method != null)
                {
                    method.Invoke(component, null);
                }
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        /// <summary>
        /// Only a direct child's name is matched here, whereas Unity's Transform.Find also takes
        /// paths such as "a/b".
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(child => child.name == name);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public enum KeyCode { A, D, Escape }

    public static class Input
    {
        /// <summary>host: the key events of the current frame.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum SystemLanguage { Chinese, English, Unknown }

    public static class Application
    {
        /// <summary>host: the loaded scene; LoadLevel records the next one, Quit the wish to end.</summary>
        public static string loadedLevelName = "UI";
        public static string levelToLoad;
        public static bool quitting;
        public static string dataPath = System.IO.Path.Combine(Environment.CurrentDirectory, "Assets");

        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
        }

        public static void LoadLevel(string name) { levelToLoad = name; }
        public static void Quit() { quitting = true; }
    }

    public static class Resources
    {
        /// <summary>host: the assets served by path.</summary>
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            assets.TryGetValue(path, out asset);
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets the flag, and isPlaying stays true until Stop; in Unity it ends when the
        /// clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>No renderer is rebuilt: Render draws nothing.</summary>
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                // Returns the first root object with a Camera, whereas Unity's Camera.main looks
                // for a camera tagged MainCamera.
                foreach (GameObject root in GameObject.sceneRoots)
                {
                    Camera camera = root.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Draws nothing, and the targetTexture is never written.
        /// </summary>
        public void Render() { }
    }

    // Only enough for the never-called CaptureCamera to compile: there is no renderer to read from.
    public class RenderTexture : Object
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth) { }
    }

    public enum TextureFormat { RGB24 }

    public struct Rect
    {
        public float width, height;
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }

        public void ReadPixels(Rect source, int destX, int destY) { throw new NotSupportedException("no renderer"); }
        public void Apply() { throw new NotSupportedException("no renderer"); }
        public byte[] EncodeToPNG() { throw new NotSupportedException("no renderer"); }
    }
}
