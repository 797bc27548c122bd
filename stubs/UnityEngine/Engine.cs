// Plain stand-in for the Unity engine: time, input, screen, application, PlayerPrefs, Resources, assets,
// cameras, sound, animation and particles (which keep what they were last told), and 2D physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, OSXEditor, IPhonePlayer, Android }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
        Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish,
        Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum TextureFormat { RGBA32 }

    public static class Time
    {
        /// <summary>
        /// Fixed at one thirtieth of a second; Unity measures each frame's real time.
        /// </summary>
        public static float deltaTime { get { return 1f / 30; } }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1136 x 640 screen, whatever the display.
        /// </summary>
        public static int width { get { return 1136; } }
        public static int height { get { return 640; } }
    }

    public static class Input
    {
        internal static bool pressed;
        private static bool down, up;

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// A held mouse counts as one touch here; in Unity the mouse adds no touches.
        /// </summary>
        public static int touchCount { get { return pressed ? 1 : 0; } }
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void Set(Vector3 position, bool press)
        {
            mousePosition = position;
            down = press && !pressed;
            up = !press && pressed;
            pressed = press;
        }

        internal static void EndFrame() { down = false; up = false; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Always Android and always offline, whatever the machine.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Taken from the GAME_LANGUAGE variable when it names a SystemLanguage, else
                // English; Unity reads the device's language.
                return Enum.TryParse(Environment.GetEnvironmentVariable("GAME_LANGUAGE"), out SystemLanguage l) ? l : SystemLanguage.English;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                // GAME_DATA_DIR, or a koala-game folder in the temp directory, created on each
                // read.
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "koala-game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void OpenURL(string url)
        {
            // Records and prints the link; no browser opens.
            Host.Record("OpenURL " + url);
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
                        values[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : (object)p.Value.GetInt32();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        /// <summary>
        /// Writes every value as JSON to PlayerPrefs.json in that folder, not to the platform store
        /// Unity uses; until then values live only in memory.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

        internal static void Forget() { values = null; }

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static Dictionary<string, string> files;

        private static Dictionary<string, string> Files
        {
            get
            {
                if (files != null) return files;
                files = new Dictionary<string, string>();
                string root = Path.Combine(Application.dataPath, "Resources");
                if (Directory.Exists(root))
                    foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    {
                        string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
                        files[rel.Substring(0, rel.Length - Path.GetExtension(rel).Length).ToLowerInvariant()] = f;
                    }
                return files;
            }
        }

        public static Object Load(string path) { return Load(path, null); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        private static Object Load(string path, Type type)
        {
            string key = path.ToLowerInvariant();
            // Registered assets come first, then files under Assets/Resources as TextAssets; any
            // other path gives a blank object cached per type and path, so only a TextAsset
            // without a file gives null, where Unity gives null for any missing asset.
            if (registered.TryGetValue(key, out Object asset)) return asset;
            if ((type == null || type == typeof(TextAsset)) && Files.TryGetValue(key, out string file))
                return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
            if (type == null)
                type = key.StartsWith("font/") ? typeof(Font) : key.Contains("prefab") ? typeof(GameObject) : typeof(Texture2D);
            if (type == typeof(TextAsset)) return null;
            string cacheKey = type.Name + ":" + key;
            if (!cache.TryGetValue(cacheKey, out Object blank))
                cache[cacheKey] = blank = Blank(path.Substring(path.LastIndexOf('/') + 1), type);
            return blank;
        }

        private static Object Blank(string name, Type type)
        {
            if (type == typeof(GameObject)) return new GameObject(name, true) { placeholder = true };
            if (type == typeof(Sprite)) { var s = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero); s.name = name; return s; }
            var o = typeof(Texture).IsAssignableFrom(type) ? new Texture2D(64, 64) : (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string prefix = path.ToLowerInvariant().TrimEnd('/') + "/";
            Object[] found = registered.Where(p => p.Key.StartsWith(prefix) && systemTypeInstance.IsInstanceOfType(p.Value))
                .OrderBy(p => p.Key).Select(p => p.Value).ToArray();
            // With nothing registered under the folder this gives one blank asset, where Unity
            // gives an empty array.
            return found.Length > 0 ? found : new[] { Load(path + "/blank", systemTypeInstance) };
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    /// <summary>A texture with real pixels (white when made); EncodeToPNG writes a real PNG.</summary>
    public class Texture2D : Texture
    {
        private Color32[] pixels = new Color32[0];

        public Texture2D(int width, int height) { Resize(width, height); }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        private void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = Enumerable.Repeat(new Color32(255, 255, 255, 255), w * h).ToArray();
        }

        private int Index(int x, int y)
        {
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return y * width + x;
        }

        public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[Index(x, y)] = color; }
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
        public void Apply() { }

        /// <summary>Reads a blank (white) screen into the texture.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.white);
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
                }
            }
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true)) raw.WriteTo(z);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            BigEndian(header, 0, (uint)width);
            BigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", zipped.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void BigEndian(byte[] b, int at, uint v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in head.Skip(4).Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            BigEndian(tail, 0, ~crc);
            s.Write(tail, 0, 4);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }

        public static Camera main
        {
            get
            {
                // Falls back to the first active camera when none is tagged MainCamera, and
                // ignores whether a camera is enabled; Unity gives null without a tagged, enabled
                // camera.
                Camera any = null;
                foreach (Transform t in Host.SceneTransforms())
                {
                    if (!t.gameObject.activeInHierarchy) continue;
                    Camera c = t.gameObject.components.OfType<Camera>().FirstOrDefault();
                    if (c != null && t.gameObject.tag == "MainCamera") return c;
                    if (any == null) any = c;
                }
                return any;
            }
        }

        public void Render() { }
        /// <summary>
        /// No projection: screen and world points are the same, and a viewport point only scales by
        /// the screen size.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
        public Vector3 ViewportToWorldPoint(Vector3 position) { return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying turns true only with a clip and stays true until Stop, since no clip ever ends
        /// here.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { state = stateName; }
    }

    public class ParticleSystem : Component
    {
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { Host.Record("AndroidJavaObject.Call(" + methodName + ")"); }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }
        public Vector2 offset { get; set; }

        private Vector2 Centre
        {
            get { Vector3 c = transform.position, s = transform.lossyScale; return new Vector2(c.x + offset.x * s.x, c.y + offset.y * s.y); }
        }

        private Vector2 Half
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }

        internal bool Holds(Vector2 p)
        {
            Vector2 c = Centre, h = Half;
            return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
        }

        internal bool Overlaps(BoxCollider2D o)
        {
            Vector2 c = Centre, h = Half, oc = o.Centre, oh = o.Half;
            return Math.Abs(c.x - oc.x) <= h.x + oh.x && Math.Abs(c.y - oc.y) <= h.y + oh.y;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static readonly List<BoxCollider2D> all = new List<BoxCollider2D>();

        private static List<BoxCollider2D> Live()
        {
            all.RemoveAll(c => c.IsDead);
            return all.Where(c => c.enabled && c.gameObject.activeInHierarchy && (c.size.x != 0 || c.size.y != 0)).ToList();
        }

        /// <summary>Hits the collider drawn last (latest in hierarchy order) whose rectangle holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Ignores the direction: a hit is a live box holding the origin point itself, where
            // Unity casts a ray.
            List<BoxCollider2D> hits = Live().Where(c => c.Holds(origin)).ToList();
            if (hits.Count > 1)
            {
                List<Transform> order = Host.SceneTransforms();
                hits = hits.OrderBy(c => order.IndexOf(c.transform)).ToList();
            }
            return new RaycastHit2D { collider = hits.LastOrDefault() };
        }

        /// <summary>Sends OnTriggerEnter2D, OnTriggerStay2D and OnTriggerExit2D to both sides of each pair.</summary>
        internal static void Step()
        {
            List<BoxCollider2D> live = Live();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j])) now.Add((live[i], live[j]));
            foreach (var pair in now) Send(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (!pair.Item1.IsDead && !pair.Item2.IsDead) Send(pair, "OnTriggerExit2D");
            touching.Clear();
            touching.UnionWith(now);
        }

        private static void Send((BoxCollider2D a, BoxCollider2D b) pair, string message)
        {
            foreach (MonoBehaviour mb in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (mb.isActiveAndEnabled) Host.Call(mb, message, pair.b);
            foreach (MonoBehaviour mb in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (mb.isActiveAndEnabled) Host.Call(mb, message, pair.a);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get { return 0; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}

namespace UnityEngine.SocialPlatforms { internal static class Namespace { } }
