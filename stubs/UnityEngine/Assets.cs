// Stand-in for the Unity engine, not a rebuild of it: assets, renderers, time, touch input, the
// speaker and the browser. The speaker and the browser print what they would play or open.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Material : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }

        public static void Quit()
        {
            Engine.Send("OnApplicationQuit");
        }
    }

    /// <summary>
    /// Loads a TextAsset or a Sprite from the Resources folder beside the running program; null
    /// where no file has that path.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (string.IsNullOrEmpty(path))
                return null;

            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;

            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) } : new Sprite();
            asset.name = Path.GetFileName(path);
            return asset as T;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// The touches of the current frame: a host sets them, and they are cleared when the frame ends.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount { get { return touches.Length; } }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Numbering starts at 1, so default(TouchPhase), which is 0, names no phase.
    /// </summary>
    public enum TouchPhase
    {
        Began = 1,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}
