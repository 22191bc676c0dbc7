// Stand-in for the Unity engine's core types (math, logging, attributes, lights, materials, audio,
// animation, the device and the player's settings): only the members that src/ uses, doing what the
// engine does with them. Nothing is drawn or played: the host reads the state back.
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
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
    }

    /// <summary>Writes to standard error, which stands for the player's log.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class Material : Object
    {
        readonly HashSet<string> keywords = new HashSet<string>();

        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true after Play, since no clip length is kept; in Unity it turns false
        /// when the clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>
    /// Holds the controller's parameters and its current state; the behaviours attached to a state
    /// hear OnStateExit when the animator leaves it.
    /// </summary>
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
        string state;

        /// <summary>
        /// Any name is stored here, whereas Unity logs a warning and ignores a parameter that the
        /// controller does not define.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void AddStateMachineBehaviour(string stateName, StateMachineBehaviour behaviour)
        {
            if (!behaviours.ContainsKey(stateName)) behaviours[stateName] = new List<StateMachineBehaviour>();
            behaviours[stateName].Add(behaviour);
        }

        public void Play(string stateName)
        {
            // The exit callbacks run at once inside Play, whereas Unity switches state and calls
            // OnStateExit during a later animator update.
            if (state != null && behaviours.TryGetValue(state, out var leaving))
                foreach (var behaviour in leaving) behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
            state = stateName;
        }
    }

    public enum BatteryStatus
    {
        Unknown,
        Charging,
        Discharging,
        NotCharging,
        Full,
    }

    /// <summary>The device: no battery (level -1) unless the host sets one with SetBattery.</summary>
    public static class SystemInfo
    {
        public static float batteryLevel { get; private set; } = -1f;
        public static BatteryStatus batteryStatus { get; private set; }

        public static void SetBattery(float level, BatteryStatus status)
        {
            batteryLevel = level;
            batteryStatus = status;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
    }
}
