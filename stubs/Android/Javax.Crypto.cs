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
using Android.Security.Keystore;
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

namespace Javax.Crypto
{
    public partial class Cipher : Java.Lang.Object
    {
        protected Cipher() { }
        public byte[] DoFinal(byte[] input) => default;
        public static Cipher GetInstance(string transformation) => default;
        public void Init(CipherMode opmode, IKey key) { }
    }
    public enum CipherMode
    {
        EncryptMode = 1,
    }
    public partial class KeyGenerator : Java.Lang.Object
    {
        protected KeyGenerator() { }
        public ISecretKey GenerateKey() => default;
        public static KeyGenerator GetInstance(string algorithm, string provider) => default;
        public void Init(IAlgorithmParameterSpec @params) { }
    }
    public partial interface ISecretKey : IKey { }
}
