// Stand-in for the Unity engine's components and services that the scripts call: text, textures,
// sound, colliders, rigidbodies, the GUI, input, the screen, the application, PlayerPrefs and the
// debug log. What a player would see or hear is written to Engine.Out, one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUIStyle
    {
        public string name = "";
        public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { Engine.Out.WriteLine("sound: " + name); }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera component on any live object, where Unity returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)Engine.Live().SelectMany(g => g.components).FirstOrDefault(c => c is Camera); } }
    }

    /// <summary>A box of the given size, centred on its object.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public enum CollisionFlags
    {
        None = 0,
    }

    public class CharacterController : Collider
    {
        public CollisionFlags Move(Vector3 motion)
        {
            // Moves by the whole motion and reports no contact, where Unity's CharacterController
            // is stopped by colliders and reports which sides it touched.
            transform.position = transform.position + motion;
            return CollisionFlags.None;
        }
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
    }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    /// <summary>Takes forces without moving: nothing moves unless a script or the host moves it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 force;
        /// <summary>
        /// Each call replaces the stored force, where Unity adds each call's force to the body.
        /// </summary>
        public void AddForce(Vector3 f) { force = f; }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return Engine.Button(position, text); }
        /// <summary>
        /// The style is ignored here, where Unity draws the button with it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return Engine.Button(position, text); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Engine.Button(position, image ? image.name : ""); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 here, where Unity reports the real screen size.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
    }

    public static class Time
    {
        /// <summary>
        /// A constant frame length here, where Unity's deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public const float deltaTime = Engine.FrameSeconds;
        public static float time { get { return (float)Engine.time; } }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0,
        JoystickButton4 = 334,
        JoystickButton5 = 335,
    }

    /// <summary>Touches, held keys and tilt, as the host sets them.</summary>
    public static class Input
    {
        internal static Touch? touch;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 acceleration;
        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
        public static Touch[] touches { get { return touch.HasValue ? new[] { touch.Value } : new Touch[0]; } }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.level; } }
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void OpenURL(string url) { Engine.Out.WriteLine("url: " + url); }
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("UNITY_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine("log: " + message); }
    }

    /// <summary>Int values kept in a file in UNITY_DATA_DIR, written on each SetInt.</summary>
    public static class PlayerPrefs
    {
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Read()
        {
            var values = new Dictionary<string, int>();
            if (System.IO.File.Exists(File))
                foreach (var line in System.IO.File.ReadAllLines(File))
                {
                    var parts = line.Split('\t');
                    if (parts.Length == 2)
                        values[parts[0]] = int.Parse(parts[1]);
                }
            return values;
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }
        public static int GetInt(string key) { int v; return Read().TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "\t" + p.Value));
        }
    }
}
