// Stand-in for Unity's value types and static services (Vector3, Quaternion, Mathf, Random, Time, Input,
// PlayerPrefs, Debug): only what the game and its host call. Input is what the host sets; PlayerPrefs lives in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    // Held as Euler angles in degrees: enough for the turns about one axis that the game makes.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        // Leaves out max.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float smoothDeltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        // The device's tilt, the axes and this frame's key presses and releases, as the host sets them.
        public static Vector3 acceleration;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> keysDown = new HashSet<string>();
        public static readonly HashSet<string> keysUp = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        public static bool GetKeyDown(string name) => keysDown.Contains(name);

        public static bool GetKeyUp(string name) => keysUp.Contains(name);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
