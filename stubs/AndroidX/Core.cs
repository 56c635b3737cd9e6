// Stand-in for AndroidX Core: colours, file URIs for other apps, the fingerprint reader and cancellation signals.
using System;
using Android;
using Android.Content;
using Android.OS;
using Java.Lang;

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }

    /// <summary>A content:// URI for a file of the app's storage, named under the provider's authority.</summary>
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + "/root" + file.AbsolutePath);
    }
}

namespace AndroidX.Core.OS
{
    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }

        internal event Action Canceled;

        public void Cancel()
        {
            if (!IsCanceled)
            {
                IsCanceled = true;
                Canceled?.Invoke();
            }
        }
    }
}

namespace AndroidX.Core.Hardware.Fingerprint
{
    /// <summary>The device's fingerprint reader: it has none, so an authentication reports the hardware missing.</summary>
    public class FingerprintManagerCompat : Java.Lang.Object
    {
        public const int FingerprintErrorHwUnavailable = 1;

        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();

        public void Authenticate(CryptoObject crypto, int flags, AndroidX.Core.OS.CancellationSignal cancel, AuthenticationCallback callback, Handler handler) =>
            Looper.MainLooper.Enqueue(() => callback.OnAuthenticationError(FingerprintErrorHwUnavailable, new Java.Lang.String("Fingerprint hardware not available.")), 0);

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errMsgId, ICharSequence errString) { }

            public virtual void OnAuthenticationFailed() { }

            public virtual void OnAuthenticationHelp(int helpMsgId, ICharSequence helpString) { }

            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
        }

        public class AuthenticationResult : Java.Lang.Object
        {
            public CryptoObject CryptoObject { get; }
        }

        public class CryptoObject : Java.Lang.Object
        {
            public CryptoObject(Javax.Crypto.Cipher cipher) { Cipher = cipher; }

            public Javax.Crypto.Cipher Cipher { get; }
        }
    }
}
