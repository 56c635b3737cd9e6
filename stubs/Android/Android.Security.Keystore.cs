// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Java.Security.Spec;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Android.Security.Keystore
{
    public partial class KeyGenParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        protected KeyGenParameterSpec() { }
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public Builder(string keystoreAlias, KeyStorePurpose purposes) { }
            public KeyGenParameterSpec Build() => default;
            public KeyGenParameterSpec.Builder SetBlockModes(params string[] blockModes) => default;
            public KeyGenParameterSpec.Builder SetEncryptionPaddings(params string[] paddings) => default;
            public KeyGenParameterSpec.Builder SetUserAuthenticationRequired(bool required) => default;
            public KeyGenParameterSpec.Builder SetUserAuthenticationValidityDurationSeconds(int seconds) => default;
        }
    }
    public partial class KeyPermanentlyInvalidatedException : Java.Lang.Exception
    {
        protected KeyPermanentlyInvalidatedException() { }
    }
    public abstract partial class KeyProperties : Java.Lang.Object
    {
        protected KeyProperties() { }
        public const string BlockModeCbc = "CBC";
        public const string EncryptionPaddingPkcs7 = "PKCS7Padding";
        public const string KeyAlgorithmAes = "AES";
    }
    public enum KeyStorePurpose
    {
        Decrypt = 2,
        Encrypt = 1,
    }
    public partial class UserNotAuthenticatedException : Java.Lang.Exception
    {
        protected UserNotAuthenticatedException() { }
    }
}
