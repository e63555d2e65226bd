// Stand-in for the engine's services: time, application, input, screen, camera, 2D colliders,
// PlayerPrefs kept in a file, the log and resources. Nothing is drawn or simulated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1f;

        internal static void Reset()
        {
            deltaTime = time = timeSinceLevelLoad = 0;
            timeScale = 1f;
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static int targetFrameRate = -1;

        public static void LoadLevel(string name)
        {
            Host.pendingLoad = name;
        }

        public static void OpenURL(string url)
        {
            // Only logs the address, whereas Unity hands it to the system to open.
            Debug.Log("OpenURL " + url);
        }

        /// <summary>The renderer's stand-in: a blank PNG of the screen's size.</summary>
        public static void CaptureScreenshot(string filename)
        {
            int w = Screen.width, h = Screen.height;
            byte[] raw = new byte[(w * 3 + 1) * h];
            MemoryStream data = new MemoryStream();
            using (ZLibStream z = new ZLibStream(data, CompressionLevel.Fastest, true)) z.Write(raw, 0, raw.Length);
            using (FileStream file = File.Create(filename))
            {
                file.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
                byte[] header = new byte[13];
                BigEndian(header, 0, w);
                BigEndian(header, 4, h);
                header[8] = 8;
                header[9] = 2;
                Chunk(file, "IHDR", header);
                Chunk(file, "IDAT", data.ToArray());
                Chunk(file, "IEND", new byte[0]);
            }
            Debug.Log("CaptureScreenshot " + filename);
        }

        static void BigEndian(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] b = new byte[12 + data.Length];
            BigEndian(b, 0, data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            data.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BigEndian(b, 8 + data.Length, (int)~crc);
            s.Write(b, 0, b.Length);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        public static Camera main
        {
            // Any camera on an active object is returned, with no check of the MainCamera tag or
            // of enabled, both of which Unity's Camera.main requires.
            get { return Object.FindObjectOfType<Camera>(); }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        /// <summary>
        /// The orthographic mapping is used even when orthographic is false, unlike Unity, which
        /// projects through the perspective frustum then.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 local = new Vector3((screen.x - Screen.width / 2f) * UnitsPerPixel, (screen.y - Screen.height / 2f) * UnitsPerPixel, screen.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;

        public abstract Bounds bounds { get; }

        public abstract bool OverlapPoint(Vector2 point);

        protected Vector3 Center
        {
            get { return transform.TransformPoint(offset); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); }
        }

        public override Bounds bounds
        {
            get { float r = WorldRadius; return new Bounds(Center, new Vector3(2 * r, 2 * r, 0)); }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            return (point - (Vector2)Center).magnitude <= WorldRadius;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds
        {
            get { Vector3 s = transform.lossyScale; return new Bounds(Center, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0)); }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 p = point;
            p.z = Center.z;
            return bounds.Contains(p);
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];

        Vector2[] WorldPoints
        {
            get { return points.Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray(); }
        }

        public override Bounds bounds
        {
            get
            {
                Vector2[] w = WorldPoints;
                if (w.Length == 0) return new Bounds(transform.position, Vector3.zero);
                Vector2 min = new Vector2(w.Min(p => p.x), w.Min(p => p.y));
                Vector2 max = new Vector2(w.Max(p => p.x), w.Max(p => p.y));
                return new Bounds(new Vector3((min.x + max.x) / 2, (min.y + max.y) / 2, transform.position.z), new Vector3(max.x - min.x, max.y - min.y, 0));
            }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2[] w = WorldPoints;
            bool inside = false;
            for (int i = 0, j = w.Length - 1; i < w.Length; j = i++)
                if ((w[i].y > point.y) != (w[j].y > point.y) &&
                    point.x < (w[j].x - w[i].x) * (point.y - w[i].y) / (w[j].y - w[i].y) + w[i].x)
                    inside = !inside;
            return inside;
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, written on each change.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int eq = line.LastIndexOf('=');
                            int v;
                            if (eq > 0 && int.TryParse(line.Substring(eq + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                                values[line.Substring(0, eq)] = v;
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // The file is written at once, whereas Unity holds changes in memory until Save is
            // called or the application quits.
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>Forgets what is held: read again from the file, or erased with it.</summary>
        internal static void Reload(bool keepFile)
        {
            values = null;
            if (!keepFile && File.Exists(FileName)) File.Delete(FileName);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Host.Log.Add(line);
            if (Host.Echo) Console.WriteLine(line);
        }
    }

    public static class Resources
    {
        /// <summary>No art is shipped: each asset is a blank one named after its path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Never returns null, unlike Unity, which returns null when no asset exists at the
            // path.
            T asset = new T();
            asset.name = path;
            return asset;
        }
    }
}
