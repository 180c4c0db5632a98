// Stand-in for the Unity engine: values, assets, plain components and static services that src/ uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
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

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        // Equal when closer than 1e-5, as in Unity.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 difference = a - b;
            return difference.x * difference.x + difference.y * difference.y + difference.z * difference.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 && this == (Vector3)other;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        }

        // Turns a towards b through the angle between them while the length moves linearly.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float lengthA = a.magnitude;
            float lengthB = b.magnitude;
            if (lengthA < 1e-6f || lengthB < 1e-6f)
            {
                return a + (b - a) * t;
            }
            Vector3 from = a * (1f / lengthA);
            Vector3 to = b * (1f / lengthB);
            double angle = Math.Acos(Math.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1f, 1f));
            double sin = Math.Sin(angle);
            if (sin < 1e-6)
            {
                return a + (b - a) * t;
            }
            Vector3 direction = from * (float)(Math.Sin((1 - t) * angle) / sin) + to * (float)(Math.Sin(t * angle) / sin);
            return direction * (lengthA + (lengthB - lengthA) * t);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1f, 0f, 0f, 1f); }
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        public override string ToString()
        {
            // Unity's Color.ToString always prints the numeric RGBA form, whereas this stub prints
            // red and white by name.
            return this.Equals(red) ? "red" : this.Equals(white) ? "white" : string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        // A placeholder picture of the given pixel size.
        public Sprite(string name, Rect rect)
        {
            // Unity's Sprite has no public constructor and is made through Sprite.Create, whereas
            // this stub just takes a name and a pixel rect.
            this.name = name;
            this.rect = rect;
        }
    }

    public class AudioClip : Object
    {
        // A placeholder sound.
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        private Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set
            {
                if (shown != value)
                {
                    shown = value;
                    Engine.Show("[sprite] " + name + ": " + (value == null ? "none" : value.name));
                }
            }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            Engine.Show("[animation] " + this.name + ": " + name);
        }

        public void SetBool(string name, bool value)
        {
            bool old;
            if (!bools.TryGetValue(name, out old) || old != value)
            {
                Engine.Show("[animation] " + this.name + ": " + name + " = " + (value ? "true" : "false"));
            }
            bools[name] = value;
        }

        // Floats only blend the animations, which nothing draws here.
        public void SetFloat(string name, float value)
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        // No sound device here: playing is silent.
        public void Play()
        {
        }
    }

    /// <summary>
    /// In Unity, Collider2D has no radius field; the radius belongs to CircleCollider2D.
    /// </summary>
    public class Collider2D : Behaviour
    {
        // A circle of this radius around the object's position.
        public float radius = 0.5f;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }

    public static class Mathf
    {
        // 1 for zero and above, -1 below.
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Show("[log] " + message);
        }

        public static void LogWarning(object message)
        {
            Engine.Show("[warning] " + message);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis that was never set gives 0 in this stub, whereas Unity throws an
            // ArgumentException for an axis not set up in the input settings.
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        // The host holds an axis at a value until it lets go.
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void ReleaseAxes()
        {
            axes.Clear();
        }
    }

    // Ints kept as "key=value" lines in a file; PLAYERPREFS_FILE points it elsewhere.
    public static class PlayerPrefs
    {
        private static string file
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");
            }
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            // This stub rewrites the whole file on each SetInt, whereas Unity keeps changes in
            // memory until PlayerPrefs.Save or quitting.
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        private static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int split = line.LastIndexOf('=');
                    int value;
                    if (split > 0 && int.TryParse(line.Substring(split + 1), out value))
                    {
                        values[line.Substring(0, split)] = value;
                    }
                }
            }
            return values;
        }
    }

    public static class Application
    {
        // Tells the host to stop after the current command.
        public static void Quit()
        {
            Engine.quitRequested = true;
        }
    }
}
