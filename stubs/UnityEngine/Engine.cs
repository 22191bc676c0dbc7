// Stand-in for the Unity engine's player loop, which the scripts rely on and the host (the example
// and the tests) drives with Engine.Frame, Engine.Run and Engine.Reset. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The engine's default fixed step, 0.02 s.</summary>
        const double FixedStep = 0.02;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitingFor;
            public double wakeAt;
            public int yieldedInFrame;
            public Coroutine handle;
        }

        /// <summary>Runs async continuations on the loop's thread, once a frame, as the engine does.</summary>
        sealed class LoopContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));

            public void Drain()
            {
                for (int n = queue.Count; n > 0 && queue.TryDequeue(out var work); n--)
                {
                    try { work.Item1(work.Item2); }
                    catch (Exception e) { Debug.LogError(e); }
                }
            }
        }

        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        static LoopContext context = new LoopContext();
        static Stopwatch clock = Stopwatch.StartNew();
        static double nextFixedTime;
        static int frameCount;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static double Now => clock.Elapsed.TotalSeconds;

        /// <summary>Starts the player afresh: no objects, no coroutines, the device and settings as at launch.</summary>
        public static void Reset()
        {
            behaviours = new List<MonoBehaviour>();
            routines = new List<Routine>();
            context = new LoopContext();
            clock = Stopwatch.StartNew();
            nextFixedTime = 0;
            frameCount = 0;
            Application.runInBackground = false;
            Application.targetFrameRate = -1;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            SystemInfo.SetBattery(-1, BatteryStatus.Unknown);
            SceneManager.Reset();
            UseContext();
        }

        /// <summary>Runs frames for this many seconds, paced by Application.targetFrameRate (30 when unset, as on phones).</summary>
        public static void Run(double seconds)
        {
            double end = Now + seconds;
            while (Now < end)
            {
                double start = Now;
                Frame();
                double frameTime = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
                double rest = Math.Min(frameTime - (Now - start), end - Now);
                if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
        }

        /// <summary>
        /// One frame: Start for the components that have not started, FixedUpdate once for each fixed
        /// step that has passed, Update, async continuations, then the coroutines that may resume.
        /// </summary>
        public static void Frame()
        {
            UseContext();
            frameCount++;
            foreach (var b in Live())
            {
                if (b.started) continue;
                b.started = true;
                Call(b, "Start");
            }
            for (; nextFixedTime <= Now; nextFixedTime += FixedStep)
                foreach (var b in Live()) Call(b, "FixedUpdate");
            foreach (var b in Live()) Call(b, "Update");
            context.Drain();
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && Ready(r)) Step(r);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            UseContext();
            behaviours.Add(behaviour);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (behaviour.awoken) return;
            behaviour.awoken = true;
            // Unity calls OnEnable right after Awake for an enabled component on an active object,
            // but this stub never calls OnEnable.
            Call(behaviour, "Awake");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator root)
        {
            var routine = new Routine { owner = owner, root = root, handle = new Coroutine() };
            routine.stack.Push(root);
            routines.Add(routine);
            Step(routine);
            return routine.handle;
        }

        internal static void StopCoroutine(IEnumerator root)
        {
            foreach (var r in routines.Where(r => r.root == root).ToList()) End(r);
        }

        internal static void Disable(MonoBehaviour owner)
        {
            foreach (var r in routines.Where(r => r.owner == owner).ToList()) End(r);
            if (owner.awoken && owner.enabled) Call(owner, "OnDisable");
        }

        static void UseContext()
        {
            if (SynchronizationContext.Current != context) SynchronizationContext.SetSynchronizationContext(context);
        }

        static IEnumerable<MonoBehaviour> Live() =>
            behaviours.ToList().Where(b => b.awoken && b.enabled && b.gameObject.activeSelf);

        static void Call(MonoBehaviour behaviour, string name)
        {
            var type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            try { method?.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        /// <summary>
        /// Here WaitForSeconds is measured in the stopwatch's real time, so no time scale slows it,
        /// whereas Unity counts it in scaled game time.
        /// </summary>
        static bool Ready(Routine r) => r.waitingFor switch
        {
            WaitForSeconds _ => Now >= r.wakeAt,
            AsyncOperation operation => operation.isDone,
            Coroutine inner => inner.done,
            _ => r.yieldedInFrame < frameCount,
        };

        /// <summary>Runs the coroutine to its next yield; an exception ends it and is logged, as in the engine.</summary>
        static void Step(Routine r)
        {
            while (true)
            {
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    End(r);
                    return;
                }
                if (!more)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        End(r);
                        return;
                    }
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.waitingFor = top.Current;
                r.yieldedInFrame = frameCount;
                if (top.Current is WaitForSeconds wait) r.wakeAt = Now + wait.seconds;
                return;
            }
        }

        static void End(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        volatile bool finished;
        public bool isDone { get => finished; internal set => finished = value; }
    }
}
