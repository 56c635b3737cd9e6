// Stand-in for Play Core's FakeReviewManager (Com.Google.Android.Play.Core.Review.Testing): same flow as the real manager.

using Android.App;
using Android.Content;
using Com.Google.Android.Play.Core.Tasks;

namespace Com.Google.Android.Play.Core.Review.Testing
{
    public partial class FakeReviewManager : Java.Lang.Object, IReviewManager
    {
        public virtual Task RequestReviewFlow() => ReviewFlow.Request();
        public virtual Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo) => ReviewFlow.Launch(reviewInfo);
    }
}
