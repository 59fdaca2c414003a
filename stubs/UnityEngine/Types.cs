// Stand-in for Unity's small engine types (Vector3, Time, Input, PlayerPrefs, Debug, Application,
// Screen, audio, Animator, Collider): only the members the scripts and the example host call.
// Effects that cannot happen here (a sound, an animator trigger, a URL, quitting) print a log line.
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode down;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == down;
    }

    /// <summary>Saved ints, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Unity's player would exit. Here the flag stops Engine.Wait after the current frame
            // and ends the host's read loop.
            Engine.quitRequested = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// This value is only stored, has no effect, and starts at 0 rather than at Unity's
        /// system-setting default.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("AudioSource.Play " + name);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Debug.Log("AudioSource.PlayOneShot " + clip?.name);
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Debug.Log("Animator.SetTrigger " + name);
    }

    public class Collider : Component
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
