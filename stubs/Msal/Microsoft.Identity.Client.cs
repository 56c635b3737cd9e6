// Stand-in for Microsoft.Identity.Client (MSAL).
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
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Microsoft.Identity.Client
{
    public partial class AbstractApplicationBuilder<T> { }
    public abstract partial class AbstractPublicClientAcquireTokenParameterBuilder<T> : BaseAbstractAcquireTokenParameterBuilder<T> { }
    public partial interface IApplicationBase { }
    public partial class MsalServiceException : System.Exception { }
    public static partial class AuthenticationContinuationHelper
    {
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data) { }
    }
    public partial class AcquireTokenInteractiveParameterBuilder : AbstractPublicClientAcquireTokenParameterBuilder<AcquireTokenInteractiveParameterBuilder>
    {
        protected AcquireTokenInteractiveParameterBuilder() { }
        public AcquireTokenInteractiveParameterBuilder WithParentActivityOrWindow(object parent) => default;
        public AcquireTokenInteractiveParameterBuilder WithUseEmbeddedWebView(bool useEmbeddedWebView) => default;
    }
    public partial class AuthenticationResult
    {
        protected AuthenticationResult() { }
        public IAccount Account { get; set; }
        public string AccessToken { get; set; }
    }
    public abstract partial class BaseAbstractAcquireTokenParameterBuilder<T>
    {
        protected BaseAbstractAcquireTokenParameterBuilder() { }
        public System.Threading.Tasks.Task<AuthenticationResult> ExecuteAsync() => default;
    }
    public partial interface IAccount
    {
        public string Username { get; }
    }
    public partial interface IClientApplicationBase : IApplicationBase
    {
        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account);
        public System.Threading.Tasks.Task RemoveAsync(IAccount account);
        public System.Threading.Tasks.Task<IEnumerable<IAccount>> GetAccountsAsync();
    }
    public partial interface IPublicClientApplication : IClientApplicationBase, IApplicationBase
    {
        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes);
    }
    public partial class MsalUiRequiredException : MsalServiceException
    {
        protected MsalUiRequiredException() { }
    }
    public partial class PublicClientApplicationBuilder : AbstractApplicationBuilder<PublicClientApplicationBuilder>
    {
        protected PublicClientApplicationBuilder() { }
        public IPublicClientApplication Build() => default;
        public PublicClientApplicationBuilder WithParentActivityOrWindow(Func<object> parentActivityOrWindowFunc) => default;
        public static PublicClientApplicationBuilder Create(string clientId) => default;
    }
    public sealed partial class AcquireTokenSilentParameterBuilder : BaseAbstractAcquireTokenParameterBuilder<AcquireTokenSilentParameterBuilder> { }
}
