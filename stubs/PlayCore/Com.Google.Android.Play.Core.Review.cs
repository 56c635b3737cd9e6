// Stand-in for Play Core in-app review (Com.Google.Android.Play.Core.Review): the review flow completes; the device records
// that the review sheet was shown.

using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Play.Core.Tasks;

namespace Com.Google.Android.Play.Core.Review
{
    public partial interface IReviewManager : IJavaObject
    {
        Task RequestReviewFlow();
        Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
    }

    public abstract partial class ReviewInfo : Java.Lang.Object, IParcelable
    {
        internal ReviewInfo() { }
    }

    internal sealed class LocalReviewInfo : ReviewInfo { }

    public partial class ReviewManagerFactory : Java.Lang.Object
    {
        public static IReviewManager Create(Context context) => new LocalReviewManager();
    }

    /// <summary>The review flow of both managers: request gives a ReviewInfo, launch shows nothing.</summary>
    internal static class ReviewFlow
    {
        internal static Task Request() => new CompletedTask(new LocalReviewInfo());

        internal static Task Launch(ReviewInfo reviewInfo)
        {
            // As in Play Core, a launch needs the ReviewInfo of a request.
            if (reviewInfo == null) throw new ArgumentNullException(nameof(reviewInfo));
            global::Android.Device.Current?.Record("in-app review shown");
            return new CompletedTask(null);
        }
    }

    internal sealed class LocalReviewManager : Java.Lang.Object, IReviewManager
    {
        public Task RequestReviewFlow() => ReviewFlow.Request();
        public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo) => ReviewFlow.Launch(reviewInfo);
    }
}
