// Stand-in for the game engine's small value types and helpers: Mathf, Random, Color, Rect,
// AnimationCurve with its Keyframes, and LayerMask.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        /// <summary>From a to b by t, t clamped to [0, 1].</summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        /// <summary>Nearest whole number; halves go to the even one.</summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random(0);

        /// <summary>Starts the sequence again from a seed (the first run starts from seed 0).</summary>
        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        /// <summary>A whole number from min up to but not including max (min when max &lt;= min).</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        /// <summary>A number from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)(rng.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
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

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color red { get { return new Color(1f, 0f, 0f); } }

        public static Color green { get { return new Color(0f, 1f, 0f); } }

        public static Color black { get { return new Color(0f, 0f, 0f); } }

        public static Color yellow { get { return new Color(1f, 1f, 0f); } }

        /// <summary>From a to b by t, t clamped to [0, 1].</summary>
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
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

    public struct Keyframe
    {
        public float time;

        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>A curve through keys, flat at each key and eased between two; before the first key
    /// and after the last it holds their values; with no keys it is 0.</summary>
    public class AnimationCurve
    {
        Keyframe[] keyframes;

        public AnimationCurve(params Keyframe[] keys)
        {
            keyframes = (Keyframe[])keys.Clone();
            Array.Sort(keyframes, (p, q) => p.time.CompareTo(q.time));
        }

        public float Evaluate(float time)
        {
            int n = keyframes.Length;
            if (n == 0)
                return 0f;
            if (time <= keyframes[0].time)
                return keyframes[0].value;
            if (time >= keyframes[n - 1].time)
                return keyframes[n - 1].value;
            int i = 1;
            while (keyframes[i].time < time)
                i++;
            Keyframe k0 = keyframes[i - 1], k1 = keyframes[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f)
                return k1.value;
            float s = (time - k0.time) / dt;
            return k0.value + (k1.value - k0.value) * s * s * (3f - 2f * s);
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }
}
