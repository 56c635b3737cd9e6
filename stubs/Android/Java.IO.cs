// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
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
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Java.IO
{
    public partial class BufferedWriter : Writer
    {
        protected BufferedWriter() { }
        public BufferedWriter(Writer @out) { }
        public virtual void Flush() { }
    }
    public partial class File : Java.Lang.Object
    {
        protected File() { }
        public File(string parent, string child) { }
        public File(string pathname) { }
        public static string Separator { get; set; }
        public virtual Java.IO.File ParentFile { get; set; }
        public virtual bool IsDirectory { get; set; }
        public virtual bool IsFile { get; set; }
        public virtual string AbsolutePath { get; set; }
        public virtual string Name { get; set; }
        public virtual string Parent { get; set; }
        public virtual string Path { get; set; }
        public System.Threading.Tasks.Task<Java.IO.File[]> ListFilesAsync() => default;
        public virtual Java.IO.File[] ListFiles() => default;
        public virtual bool CanWrite() => default;
        public virtual bool CreateNewFile() => default;
        public virtual bool Delete() => default;
        public virtual bool Exists() => default;
        public virtual bool Mkdirs() => default;
        public virtual bool RenameTo(Java.IO.File dest) => default;
        public virtual long LastModified() => default;
        public virtual long Length() => default;
    }
    public partial class FileWriter : OutputStreamWriter
    {
        protected FileWriter() { }
        public FileWriter(Java.IO.File file) { }
        public FileWriter(string fileName) { }
    }
    public partial class OutputStreamWriter : Writer
    {
        protected OutputStreamWriter() { }
        public virtual void Flush() { }
    }
    public abstract partial class Writer : Java.Lang.Object
    {
        protected Writer() { }
        public System.Threading.Tasks.Task WriteAsync(string str) => default;
        public virtual void Write(string str) { }
    }
}
