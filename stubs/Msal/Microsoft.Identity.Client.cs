// Stand-in for Microsoft.Identity.Client (MSAL): a plain sign-in service with one local account and random token strings.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Microsoft.Identity.Client
{
    public interface IAccount
    {
        string Username { get; }
    }

    public interface IApplicationBase { }

    public interface IClientApplicationBase : IApplicationBase
    {
        Task<IEnumerable<IAccount>> GetAccountsAsync();
        AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account);
        Task RemoveAsync(IAccount account);
    }

    public interface IPublicClientApplication : IClientApplicationBase
    {
        AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes);
    }

    public class AuthenticationResult
    {
        internal AuthenticationResult(string accessToken, IAccount account) { AccessToken = accessToken; Account = account; }
        public string AccessToken { get; }
        public IAccount Account { get; }
    }

    public class MsalException : Exception
    {
        public MsalException(string errorCode, string errorMessage) : base(errorMessage) { ErrorCode = errorCode; }
        public string ErrorCode { get; }
    }

    public class MsalServiceException : MsalException
    {
        public MsalServiceException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    /// <summary>No token without the user signing in (interactively) first.</summary>
    public class MsalUiRequiredException : MsalServiceException
    {
        public MsalUiRequiredException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }

    /// <summary>Android-only in MSAL: hands the sign-in page's activity result back. Nothing to do here.</summary>
    public static class AuthenticationContinuationHelper
    {
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data) { }
    }

    public abstract class AbstractApplicationBuilder<T> where T : AbstractApplicationBuilder<T>
    {
        internal AbstractApplicationBuilder() { }
    }

    public class PublicClientApplicationBuilder : AbstractApplicationBuilder<PublicClientApplicationBuilder>
    {
        private readonly string clientId;

        private PublicClientApplicationBuilder(string clientId) { this.clientId = clientId; }

        public static PublicClientApplicationBuilder Create(string clientId) => new PublicClientApplicationBuilder(clientId);

        /// <summary>The window a sign-in page would open over; no page is shown here.</summary>
        public PublicClientApplicationBuilder WithParentActivityOrWindow(Func<object> parentActivityOrWindowFunc) => this;

        public IPublicClientApplication Build() => new LocalPublicClientApplication(clientId);
    }

    public abstract class BaseAbstractAcquireTokenParameterBuilder<T> where T : BaseAbstractAcquireTokenParameterBuilder<T>
    {
        internal BaseAbstractAcquireTokenParameterBuilder() { }
        public abstract Task<AuthenticationResult> ExecuteAsync();
    }

    public abstract class AbstractPublicClientAcquireTokenParameterBuilder<T> : BaseAbstractAcquireTokenParameterBuilder<T>
        where T : BaseAbstractAcquireTokenParameterBuilder<T>
    {
        internal AbstractPublicClientAcquireTokenParameterBuilder() { }
    }

    /// <summary>Signs the local account in (no page is shown) and gives a fresh token.</summary>
    public class AcquireTokenInteractiveParameterBuilder : AbstractPublicClientAcquireTokenParameterBuilder<AcquireTokenInteractiveParameterBuilder>
    {
        private readonly string clientId;

        internal AcquireTokenInteractiveParameterBuilder(string clientId) { this.clientId = clientId; }

        public AcquireTokenInteractiveParameterBuilder WithParentActivityOrWindow(object parent) => this;
        public AcquireTokenInteractiveParameterBuilder WithUseEmbeddedWebView(bool useEmbeddedWebView) => this;

        public override Task<AuthenticationResult> ExecuteAsync()
        {
            var account = MsalLocalAccounts.SignIn(clientId);
            return Task.FromResult(new AuthenticationResult(account.AccessToken, account));
        }
    }

    /// <summary>Gives the token of a signed-in account; throws MsalUiRequiredException for any other account.</summary>
    public sealed class AcquireTokenSilentParameterBuilder : BaseAbstractAcquireTokenParameterBuilder<AcquireTokenSilentParameterBuilder>
    {
        private readonly string clientId;
        private readonly IAccount account;

        internal AcquireTokenSilentParameterBuilder(string clientId, IAccount account) { this.clientId = clientId; this.account = account; }

        public override Task<AuthenticationResult> ExecuteAsync()
        {
            var signedIn = MsalLocalAccounts.Get(clientId);
            if (signedIn == null || account == null || !string.Equals(signedIn.Username, account.Username, StringComparison.OrdinalIgnoreCase))
            {
                return Task.FromException<AuthenticationResult>(
                    new MsalUiRequiredException("user_null", "No signed-in account matches; sign in interactively."));
            }
            return Task.FromResult(new AuthenticationResult(signedIn.AccessToken, signedIn));
        }
    }

    internal sealed class LocalPublicClientApplication : IPublicClientApplication
    {
        private readonly string clientId;

        internal LocalPublicClientApplication(string clientId) { this.clientId = clientId; }

        public Task<IEnumerable<IAccount>> GetAccountsAsync()
        {
            var account = MsalLocalAccounts.Get(clientId);
            IEnumerable<IAccount> accounts = account == null ? new IAccount[0] : new IAccount[] { account };
            return Task.FromResult(accounts);
        }

        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes)
            => new AcquireTokenInteractiveParameterBuilder(clientId);

        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account)
            => new AcquireTokenSilentParameterBuilder(clientId, account);

        public Task RemoveAsync(IAccount account)
        {
            MsalLocalAccounts.Remove(clientId, account);
            return Task.CompletedTask;
        }
    }

    internal sealed class LocalAccount : IAccount
    {
        internal LocalAccount(string username, string accessToken) { Username = username; AccessToken = accessToken; }
        public string Username { get; }
        internal string AccessToken { get; }
    }

    /// <summary>
    /// The signed-in account of each client id (MSAL's token cache), kept in the device's system folder across restarts.
    /// The one local account is "user@localhost".
    /// </summary>
    public static class MsalLocalAccounts
    {
        private static readonly object gate = new object();
        private static Dictionary<string, LocalAccount> cache = new Dictionary<string, LocalAccount>();
        private static string path;

        private static Dictionary<string, LocalAccount> SignedIn
        {
            get
            {
                string file = System.IO.Path.Combine(Android.Device.Current.Root, "system", "msal.json");
                if (path != file)
                {
                    path = file;
                    cache = System.IO.File.Exists(file)
                        ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string[]>>(System.IO.File.ReadAllText(file)).ToDictionary(a => a.Key, a => new LocalAccount(a.Value[0], a.Value[1]))
                        : new Dictionary<string, LocalAccount>();
                }
                return cache;
            }
        }

        private static void Save()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(cache.ToDictionary(a => a.Key, a => new[] { a.Value.Username, a.Value.AccessToken })));
        }

        /// <summary>Forgets every signed-in account (a test's fresh start).</summary>
        public static void Clear()
        {
            lock (gate) { cache.Clear(); path = null; }
        }

        internal static LocalAccount SignIn(string clientId)
        {
            var account = new LocalAccount("user@localhost", Convert.ToBase64String(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray()));
            lock (gate) { SignedIn[clientId ?? ""] = account; Save(); }
            return account;
        }

        internal static LocalAccount Get(string clientId)
        {
            lock (gate) return SignedIn.TryGetValue(clientId ?? "", out var account) ? account : null;
        }

        internal static void Remove(string clientId, IAccount account)
        {
            lock (gate)
            {
                if (account != null && SignedIn.TryGetValue(clientId ?? "", out var current)
                    && string.Equals(current.Username, account.Username, StringComparison.OrdinalIgnoreCase))
                {
                    SignedIn.Remove(clientId ?? "");
                    Save();
                }
            }
        }
    }
}
