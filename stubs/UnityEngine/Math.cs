// Stand-in for the Unity engine, not Unity itself: vectors, Mathf and Time.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        /// <summary>Makes the length 1; a vector too short to have a direction becomes zero.</summary>
        public void Normalize()
        {
            float length = MathF.Sqrt(x * x + y * y);
            this = length > 1e-5f ? new Vector2(x / length, y / length) : new Vector2(0, 0);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>Rotations are carried but never applied.</summary>
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        /// <summary>
        /// Eases current toward target over about smoothTime seconds, as a critically damped spring
        /// stepped by Time.deltaTime; currentVelocity carries the spring's speed between calls.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float stiffness = 2f / MathF.Max(smoothTime, 0.0001f);
            float time = Time.deltaTime;
            // The gap closes as (gap + rate * t) * e^(-stiffness * t), so the speed stays continuous.
            float gap = current - target;
            float rate = currentVelocity + stiffness * gap;
            float fade = MathF.Exp(-stiffness * time);
            float drifted = gap + rate * time;
            float nextGap = drifted * fade;
            currentVelocity = (rate - stiffness * drifted) * fade;
            if (gap * nextGap < 0)
            {
                // The spring never passes the target.
                currentVelocity = 0;
                return target;
            }
            return target + nextGap;
        }
    }

    public static class Time
    {
        /// <summary>The frame step times timeScale in Update and coroutines; fixedDeltaTime in physics.</summary>
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }
}
