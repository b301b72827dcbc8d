// Stand-in of Android for this machine, which has no Android device or SDK: the activity, its
// attribute, the bundle and the resource id manager that the app's Android head uses, and the
// launcher that starts the app as Android does. The device's screen and touch are a text console:
// the activity on top draws itself as text, and each typed line goes to it.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }

        public virtual void OnBackPressed() => Finish();

        public void Finish() => IsFinishing = true;

        /// <summary>Draws the activity's window on the text screen.</summary>
        public virtual void OnDrawScreen(TextWriter screen) { }

        /// <summary>A line typed on the screen: "N" taps the element numbered N, "N text" types into it.</summary>
        public virtual void OnTextInput(string line) { }

        internal void PerformCreate(Bundle bundle) { OnCreate(bundle); OnResume(); }
        internal void PerformStop() { OnPause(); OnStop(); }
    }

    /// <summary>
    /// Starts an app as Android does: creates the activity marked MainLauncher, calls OnCreate,
    /// then runs the main loop, drawing the screen and reading a line whenever the app is idle.
    /// "back" is the back button; "quit" or the end of input sends the app to the background
    /// (OnPause, OnStop) and ends.
    /// </summary>
    public static class Launcher
    {
        public static void Run(Assembly app)
        {
            var type = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var looper = new Looper();
            looper.Run(() =>
            {
                var activity = (Activity)Activator.CreateInstance(type);
                activity.PerformCreate(null);
                looper.RunUntilIdle();
                while (!activity.IsFinishing)
                {
                    activity.OnDrawScreen(Console.Out);
                    Console.Write("> ");
                    var line = Console.ReadLine()?.Trim();
                    if (line == null || line == "quit")
                        break;
                    Console.WriteLine();
                    if (line == "back")
                        activity.OnBackPressed();
                    else if (line.Length > 0)
                        activity.OnTextInput(line);
                    looper.RunUntilIdle();
                }
                activity.PerformStop();
                looper.RunUntilIdle();
            });
        }
    }
}

namespace Android.OS
{
    public class Bundle { }

    /// <summary>
    /// The app's main thread: a queue of work run one item at a time. It counts the app's async
    /// void methods in flight, so the screen waits for them before it reads the next line.
    /// </summary>
    public sealed class Looper : SynchronizationContext
    {
        public static Looper MainLooper { get; private set; }

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        Thread thread;
        int operations;

        public bool IsMainThread => Thread.CurrentThread == thread;

        internal void Run(Action main)
        {
            MainLooper = this;
            thread = Thread.CurrentThread;
            var previous = Current;
            SetSynchronizationContext(this);
            try { main(); }
            finally { SetSynchronizationContext(previous); }
        }

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() => { d(state); done.Set(); });
                done.Wait();
            }
        }

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            queue.Add(() => { });
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs queued work until the queue is empty and no async operation is in flight.</summary>
        public void RunUntilIdle()
        {
            while (true)
            {
                while (queue.TryTake(out var work))
                    work();
                if (Volatile.Read(ref operations) <= 0)
                    return;
                queue.Take()();
            }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Android renumbers the ids of library resources here; the stand-in has none.</summary>
        public static void UpdateIdValues() { }
    }
}
