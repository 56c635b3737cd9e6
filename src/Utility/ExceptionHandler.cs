/*
 * Saves unhandled managed exceptions raised through the Android runtime into local storage, and on
 * a later check e-mails the saved report and clears it. The constructor subscribes to
 * AndroidEnvironment.UnhandledExceptionRaiser, and the handler writes a timestamped report into
 * LocalStorageService. CheckLastLoadCrashMessageAndAskEmailPermission reads that value back and
 * sends it.
 */
using Android.Runtime;
using Com.TalmeRex.Launcher.WinX.Services;
using System;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public class ExceptionHandler : Java.Lang.Object
    {
        private readonly MainActivity mainActivity;

        public ExceptionHandler(MainActivity context)
        {
            this.mainActivity = context;

            // The handler never marks the event handled, so the crash still goes ahead once the
            // message is saved.
            AndroidEnvironment.UnhandledExceptionRaiser += OnAndroidEnvironmentUnhandledExceptionRaiser;
        }

        private void OnAndroidEnvironmentUnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs unhandledExceptionEventArgs)
        {
            // Wrapping keeps the original exception, with its stack trace, as the inner exception
            // of the stored text.
            var unhandledException =
                new Exception("OnAndroidEnvironmentUnhandledExceptionRaiser", unhandledExceptionEventArgs.Exception);
            LogUnhandledException(unhandledException);
        }

        private void LogUnhandledException(System.Exception exception)
        {
            // Storage failures are swallowed so logging cannot throw a second exception from
            // inside the crash handler.
            try
            {
                var errorMessage = string.Format("Time: {0}\r\nError: Unhandled Exception\r\n{1}",
                    DateTime.Now, exception);

                this.mainActivity.LocalStorageService.AppCrashMessageFromLastRun = errorMessage;
            }
            catch
            {
                // ignored
            }
        }

        public void CheckLastLoadCrashMessageAndAskEmailPermission()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.mainActivity.LocalStorageService.AppCrashMessageFromLastRun))
                {
                    SendEmailForCrash();
                    // The stored report is cleared right after the send starts, without waiting
                    // for it, so this method sends each report at most once whether or not
                    // delivery succeeds.
                    mainActivity.LocalStorageService.AppCrashMessageFromLastRun= string.Empty;
                }
            }
            catch 
            {
                // ignored
            }
        }

        private void SendEmailForCrash()
        {
            string body = mainActivity.LocalStorageService.AppCrashMessageFromLastRun;
            _ = SendgridEmailService.SendCrashReportEmailAsync(mainActivity, body);
        }
    }
}
