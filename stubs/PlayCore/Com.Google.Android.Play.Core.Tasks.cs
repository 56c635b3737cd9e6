// Stand-in for Play Core tasks (Com.Google.Android.Play.Core.Tasks): tasks that are already complete.

using System;
using Android.OS;
using Android.Runtime;

namespace Com.Google.Android.Play.Core.Tasks
{
    public partial interface IOnCompleteListener : IJavaObject
    {
        void OnComplete(Task task);
    }

    public abstract partial class Task : Java.Lang.Object
    {
        internal Task() { }
        public abstract bool IsSuccessful { get; }
        public abstract Task AddOnCompleteListener(IOnCompleteListener listener);
        /// <summary>The result; exceptionType is the exception the caller expects when the task failed.</summary>
        public abstract Java.Lang.Object GetResult(Java.Lang.Class exceptionType);
    }

    /// <summary>A task that completed successfully with its result.</summary>
    internal sealed class CompletedTask : Task
    {
        private readonly Java.Lang.Object result;

        internal CompletedTask(Java.Lang.Object result) { this.result = result; }

        public override bool IsSuccessful => true;

        /// <summary>The listener is called later, on the UI thread, with this task.</summary>
        public override Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            if (listener != null)
            {
                new Handler(Looper.MainLooper).Post(() => listener.OnComplete(this));
            }
            return this;
        }

        public override Java.Lang.Object GetResult(Java.Lang.Class exceptionType) => result;
    }
}
