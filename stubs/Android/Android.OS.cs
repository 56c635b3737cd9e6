// Stand-in for Mono.Android: android.os — the UI thread's looper and handlers, bundles, the build and the storage.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    /// <summary>
    /// The device's UI thread: one thread runs a queue of work ordered by due time. A SynchronizationContext on
    /// that thread makes awaits come back to it, as on Android.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly object sync = new object();
        private readonly SortedSet<(long due, long seq, Action action)> queue = new SortedSet<(long, long, Action)>(
            Comparer<(long due, long seq, Action action)>.Create((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq)));
        private long seq;
        private bool running;
        private long lastActivity;
        private Thread thread;
        private volatile bool quit;

        public static Looper MainLooper { get; private set; }

        internal static long Now => clock.ElapsedMilliseconds;

        internal Thread Thread => thread;

        internal bool IsCurrentThread => Thread.CurrentThread == thread;

        /// <summary>Called with every exception that escapes a queued action.</summary>
        internal Action<System.Exception> UnhandledException { get; set; }

        /// <summary>Starts a new UI thread and makes its looper the main looper.</summary>
        internal static Looper StartMain(string name)
        {
            MainLooper?.Quit();
            var looper = new Looper();
            looper.thread = new Thread(looper.Loop) { IsBackground = true, Name = name };
            MainLooper = looper;
            looper.thread.Start();
            return looper;
        }

        internal void Quit()
        {
            quit = true;
            lock (sync) { Monitor.PulseAll(sync); }
        }

        internal void Enqueue(Action action, long delayMillis)
        {
            lock (sync)
            {
                // A delayed message never runs before its delay has passed (the clock's part millisecond counts).
                long due = delayMillis > 0 ? (long)Math.Ceiling(clock.Elapsed.TotalMilliseconds) + delayMillis : Now;
                queue.Add((due, seq++, action));
                lastActivity = Now;
                Monitor.PulseAll(sync);
            }
        }

        internal void Remove(Action action)
        {
            lock (sync)
            {
                queue.RemoveWhere(e => e.action == action);
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext(this));
            while (!quit)
            {
                Action next = null;
                lock (sync)
                {
                    while (!quit && next == null)
                    {
                        if (queue.Count > 0 && queue.Min.due <= Now)
                        {
                            next = queue.Min.action;
                            queue.Remove(queue.Min);
                            running = true;
                        }
                        else
                        {
                            int wait = queue.Count > 0 ? (int)Math.Max(1, queue.Min.due - Now) : 100;
                            Monitor.Wait(sync, wait);
                        }
                    }
                }
                if (next == null)
                {
                    break;
                }
                try
                {
                    next();
                }
                catch (System.Exception e)
                {
                    UnhandledException?.Invoke(e);
                }
                finally
                {
                    lock (sync)
                    {
                        running = false;
                        lastActivity = Now;
                        Monitor.PulseAll(sync);
                    }
                }
            }
        }

        /// <summary>
        /// Waits until no work is due or running, and none has come for the quiet period. Work due later (a
        /// timer) does not count. Returns false when the timeout passed first.
        /// </summary>
        internal bool WaitForIdle(int quietMillis, int timeoutMillis)
        {
            long deadline = Now + timeoutMillis;
            lock (sync)
            {
                while (true)
                {
                    bool busy = running || (queue.Count > 0 && queue.Min.due <= Now);
                    if (!busy && Now - lastActivity >= quietMillis)
                    {
                        return true;
                    }
                    if (Now >= deadline)
                    {
                        return false;
                    }
                    Monitor.Wait(sync, 5);
                }
            }
        }

        /// <summary>Runs the function on the UI thread and returns its result; inline when already on it.</summary>
        internal T Send<T>(Func<T> function)
        {
            if (IsCurrentThread)
            {
                return function();
            }
            T result = default;
            System.Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try { result = function(); }
                    catch (System.Exception e) { error = e; }
                    finally { done.Set(); }
                }, 0);
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                {
                    throw new TimeoutException("The UI thread did not answer.");
                }
            }
            if (error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        private sealed class UiSynchronizationContext : SynchronizationContext
        {
            private readonly Looper looper;

            public UiSynchronizationContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0);

            public override void Send(SendOrPostCallback d, object state) => looper.Send<object>(() => { d(state); return null; });

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper looper;
        private bool disposed;

        public Handler(Looper looper) { this.looper = looper; }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(Handler));
            }
            looper.Enqueue(action, delayMillis);
            return true;
        }

        protected override void Dispose(bool disposing) => disposed = true;
    }

    public static class SystemClock
    {
        public static long UptimeMillis() => Looper.Now;
    }

    public interface IBinder : Android.Runtime.IJavaObject { }

    public interface IParcelable : Android.Runtime.IJavaObject { }

    public class Message : Java.Lang.Object { }

    public class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
    }

    public class Bundle : BaseBundle, IParcelable
    {
        public Bundle() { }

        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out object v) ? ToJava(v) : null;

        public Java.Lang.Object GetParcelable(string key) => values.TryGetValue(key, out object v) ? v as Java.Lang.Object : null;

        public bool GetBoolean(string key, bool defaultValue) => values.TryGetValue(key, out object v) && v is bool b ? b : defaultValue;

        public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public string GetString(string key) => values.TryGetValue(key, out object v) ? v as string ?? (v as Java.Lang.Object)?.ToString() : null;

        public void PutString(string key, string value) => values[key] = value;

        internal void Put(string key, object value) => values[key] = value;

        internal object Raw(string key) => values.TryGetValue(key, out object v) ? v : null;

        private static Java.Lang.Object ToJava(object v) => v switch
        {
            Java.Lang.Object o => o,
            string s => new Java.Lang.String(s),
            int i => new Java.Lang.Integer(i),
            null => null,
            _ => new Java.Lang.String(v.ToString()),
        };
    }

    public class Build : Java.Lang.Object
    {
        public class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)(Android.Device.Current?.SdkInt ?? 30);
        }

        public static class VersionCodes
        {
            public const int M = 23;
        }
    }

    public enum BuildVersionCodes
    {
        M = 23,
        Q = 29,
        R = 30,
    }

    /// <summary>The device's storage: a real folder on this machine.</summary>
    public class Environment : Java.Lang.Object
    {
        public static Java.IO.File DataDirectory => new Java.IO.File(Android.Device.Current.DataRoot);

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Android.Device.Current.StorageRoot);

        public static string DirectoryDocuments => "Documents";

        public static string DirectoryDownloads => "Download";

        public static string ExternalStorageState => MediaMounted;

        public static string MediaMounted => "mounted";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(Android.Device.Current.StorageRoot, type);
    }

    public class LocaleList : Java.Lang.Object, IParcelable
    {
        private readonly IList<Java.Util.Locale> locales;

        internal LocaleList(IList<Java.Util.Locale> locales) { this.locales = locales; }

        public Java.Util.Locale Get(int index) => locales[index];
    }

    public class Process : Java.Lang.Object
    {
        private static readonly UserHandle owner = new UserHandle();

        public static UserHandle MyUserHandle() => owner;
    }

    /// <summary>Block counts of the storage root's file system.</summary>
    public class StatFs : Java.Lang.Object
    {
        private readonly System.IO.DriveInfo drive;

        public StatFs(string path)
        {
            drive = new System.IO.DriveInfo(System.IO.Path.GetFullPath(path));
        }

        public virtual long BlockSizeLong => 4096;

        public virtual long AvailableBlocksLong => drive.AvailableFreeSpace / BlockSizeLong;

        public virtual long BlockCountLong => drive.TotalSize / BlockSizeLong;
    }

    public class StrictMode : Java.Lang.Object
    {
        public static void SetVmPolicy(VmPolicy policy) { }

        public class VmPolicy : Java.Lang.Object
        {
            public class Builder : Java.Lang.Object
            {
                public VmPolicy Build() => new VmPolicy();
            }
        }
    }

    public class UserHandle : Java.Lang.Object, IParcelable { }

    public class UserManager : Java.Lang.Object
    {
        public virtual IList<UserHandle> UserProfiles => new List<UserHandle> { Process.MyUserHandle() };

        public virtual long GetSerialNumberForUser(UserHandle user) => 0;
    }

    public abstract class Vibrator : Java.Lang.Object
    {
        public virtual bool HasVibrator => false;
    }
}
