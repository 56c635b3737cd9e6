/*
 * Handles two Play-related prompts for the main activity: an outdated-installation check and the
 * in-app review. The update check downloads a small JSON document, compares its version with the
 * installed version code, and stores the outcome in IsLauncherVersionOld. When the install is
 * outdated, it asks the user to open the store page. LaunchReview starts the review flow only
 * after the install date has passed the configured age threshold. AppReviewOnCompleteListener then
 * receives the request result and launches the review with either the real or the fake review
 * manager.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Com.Google.Android.Play.Core.Review;
using Com.Google.Android.Play.Core.Review.Testing;
using Com.Google.Android.Play.Core.Tasks;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Java.Net;
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    /// <summary>
    /// In-App review service provided by Google Play Core lib
    /// </summary>
    public class GooglePlayCoreService
    {
        private readonly MainActivity mainActivity;
       
        /// <summary>
        /// Stays false until CheckIfLauncherRequiresUpdate runs and is reset to false at the start
        /// of each check, so a failed download reads as up to date.
        /// </summary>
        public bool IsLauncherVersionOld { get; private set; }

        public GooglePlayCoreService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
        }

        /// <summary>
        /// Runs the blocking network check on a thread pool thread, then shows the outdated prompt
        /// if needed. The returned value is true whenever the check finishes, whatever its outcome.
        /// </summary>
        public async Task<bool> CheckIfLauncherRequiresUpdateAsync()
        {
            var result = await System.Threading.Tasks.Task.Run(() =>
            {
                TaskCompletionSource<bool> taskCompletionSource = new TaskCompletionSource<bool>();
                CheckIfLauncherRequiresUpdate();
                taskCompletionSource.TrySetResult(true);
                return taskCompletionSource.Task;
            });

            LaunchAppUpdateFlow(false);
            return result;
        }

        public void LaunchReview()
        {
            DateTime dateOfInstall = mainActivity.LocalStorageService.GetDateOfInstallInUtc();
            TimeSpan timeSpanToLaunchReview = new TimeSpan(Constants.AppReviewAgeThresholdInDays, 0, 0, 0);

            // The review is requested only when Utilities.IsTimeWithinThreshold reports the UTC
            // install date as outside the AppReviewAgeThresholdInDays span.
            bool shouldLaunchReview = !Utilities.IsTimeWithinThreshold(dateOfInstall, timeSpanToLaunchReview, true);

            if (shouldLaunchReview)
            {
                IReviewManager manager = ReviewManagerFactory.Create(mainActivity);
                // RequestReviewFlow completes asynchronously; the listener receives its result and
                // launches the review.
                manager.RequestReviewFlow().AddOnCompleteListener(new AppReviewOnCompleteListener(mainActivity, manager));
            }
        }

        private void CheckIfLauncherRequiresUpdate()
        {
            IsLauncherVersionOld = false;
            string url = "https://www.talmerex.com/launcherversion.json";
            try
            {
                using (StreamReader reader = new StreamReader(new URL(url).OpenStream(), Encoding.UTF8))
                {
                    var readFilesJsonContentTask = reader.ReadToEndAsync();
                    // Blocks on the read. Exceptions from the download, the read or JSON parsing
                    // are swallowed and leave IsLauncherVersionOld false.
                    string currentLauncherJsonContent = readFilesJsonContentTask.Result;

                    bool isJSONPopulated = !string.IsNullOrEmpty(currentLauncherJsonContent);
                    if (isJSONPopulated)
                    {
                        LauncherVersionJsonData jsonData = JsonConvert.DeserializeObject<LauncherVersionJsonData>(currentLauncherJsonContent);

                        int currentAvailableVersion = jsonData.Version; // Version Declared in text file that is hosted on the website
                        // The installed code is scaled by ten before comparison: a code of 2.5
                        // becomes 25, so a JSON Version of 26 marks the install as old while 25
                        // does not.
                        int installedLauncherVersion = (int) (Utilities.GetLauncherCodeVersion(mainActivity) * 10);

                        // If either value is zero or less, the flag stays false.
                        if (currentAvailableVersion > 0 && installedLauncherVersion > 0)
                        {
                            IsLauncherVersionOld = installedLauncherVersion < currentAvailableVersion;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only shows the outdated prompt; confirming it runs OldLauncherHandler, which opens the
        /// store page in the browser.
        /// </summary>
        public void LaunchAppUpdateFlow(bool executeOldFlow = false)
        {
            if (IsLauncherVersionOld)
            {
                Utilities.ShowDialogForConfirmation(mainActivity, OldLauncherHandler, null,
                    Resource.String.dialog_title_installation_is_outdated, Resource.String.dialog_message_installation_is_outdated);
            }
        }

        private void OldLauncherHandler()
        {
            Utilities.OpenBrowserAsync(mainActivity, "https://play.google.com/store/apps/details?id=com.TalmeRex.Launcher.WinX");
        }
    }

    /// <summary>
    /// Handler for the result which would pop the in-app review dialog (if the review is to be shown depends on certain parameters)
    /// https://developer.android.com/guide/playcore/in-app-review#when-to-request
    /// </summary>
    public class AppReviewOnCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        private readonly MainActivity mainActivity;
        private readonly FakeReviewManager fakeReviewManager;
        private readonly IReviewManager reviewManager;
        /// <summary>
        /// Set only by the FakeReviewManager constructor, and decides which manager LaunchReview
        /// uses.
        /// </summary>
        private readonly bool usesFakeManager;

        public AppReviewOnCompleteListener(MainActivity mainActivity, FakeReviewManager fakeReviewManager)
        {
            this.mainActivity = mainActivity;
            this.fakeReviewManager = fakeReviewManager;

            usesFakeManager = true;
        }

        public AppReviewOnCompleteListener(MainActivity mainActivity, IReviewManager reviewManager)
        {
            this.mainActivity = mainActivity;
            this.reviewManager = reviewManager;
        }

        /// <summary>
        /// Only successful tasks continue; failed tasks, and any exception while launching, are
        /// ignored.
        /// </summary>
        void IOnCompleteListener.OnComplete(Com.Google.Android.Play.Core.Tasks.Task task)
        {
            if (task.IsSuccessful)
            {
                try
                {
                    LaunchReview(task);
                }
                catch { }
            }
        }

        /// <summary>
        /// Reads the ReviewInfo from the completed task and launches the review with the same kind
        /// of manager. It registers another listener of this class on the launch task.
        /// </summary>
        private void LaunchReview(Com.Google.Android.Play.Core.Tasks.Task task)
        {
            var reviewInfo = task.GetResult(Java.Lang.Class.FromType(typeof(ReviewInfo)));

            if (usesFakeManager)
            {
                fakeReviewManager.LaunchReviewFlow(mainActivity, (ReviewInfo) reviewInfo).AddOnCompleteListener(new AppReviewOnCompleteListener(mainActivity, fakeReviewManager));
            }
            else
            {
                reviewManager.LaunchReviewFlow(mainActivity, (ReviewInfo) reviewInfo).AddOnCompleteListener(new AppReviewOnCompleteListener(mainActivity, reviewManager));
            }
        }
    }
}
