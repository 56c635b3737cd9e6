// Stand-in for Google Play Billing (Android.BillingClient.Api): a client that answers unpaid unless a test put a purchase in.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.BillingClient.Api
{
    public enum BillingResponseCode
    {
        ServiceDisconnected = -1,
        Ok = 0,
        UserCancelled = 1,
        ItemAlreadyOwned = 7,
        ItemNotOwned = 8,
    }

    public enum PurchaseState
    {
        Purchased = 1,
    }

    public partial interface IAcknowledgePurchaseResponseListener : IJavaObject
    {
        void OnAcknowledgePurchaseResponse(BillingResult billingResult);
    }

    public partial interface IBillingClientStateListener : IJavaObject
    {
        void OnBillingServiceDisconnected();
        void OnBillingSetupFinished(BillingResult billingResult);
    }

    public partial interface IPurchasesUpdatedListener : IJavaObject
    {
        void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases);
    }

    public partial class BillingResult : Java.Lang.Object
    {
        internal BillingResult(BillingResponseCode responseCode) { ResponseCode = responseCode; }
        public BillingResponseCode ResponseCode { get; }
    }

    public partial class SkuDetails : Java.Lang.Object
    {
        internal SkuDetails(string sku, string type, string title, string description, string price)
        {
            Sku = sku; Type = type; Title = title ?? ""; Description = description ?? ""; Price = price ?? "";
        }
        public virtual string Sku { get; }
        public virtual string Type { get; }
        public virtual string Title { get; }
        public virtual string Description { get; }
        public virtual string Price { get; }
    }

    public partial class Purchase : Java.Lang.Object
    {
        internal Purchase(string sku, string skuType, string purchaseToken, long purchaseTime, bool isAcknowledged)
        {
            Sku = sku; SkuType = skuType; PurchaseToken = purchaseToken; PurchaseTime = purchaseTime; IsAcknowledged = isAcknowledged;
        }
        internal string SkuType { get; }
        public virtual string Sku { get; }
        public virtual string PurchaseToken { get; }
        /// <summary>Milliseconds since the Unix epoch.</summary>
        public virtual long PurchaseTime { get; }
        public virtual PurchaseState PurchaseState => PurchaseState.Purchased;
        public virtual bool IsAcknowledged { get; internal set; }

        internal Purchase Copy() => new Purchase(Sku, SkuType, PurchaseToken, PurchaseTime, IsAcknowledged);

        public partial class PurchasesResult : Java.Lang.Object
        {
            internal PurchasesResult(BillingResult billingResult, IList<Purchase> purchasesList)
            {
                BillingResult = billingResult; PurchasesList = purchasesList;
            }
            public BillingResult BillingResult { get; }
            /// <summary>Null when the client is not connected.</summary>
            public virtual IList<Purchase> PurchasesList { get; }
        }
    }

    public partial class QuerySkuDetailsResult : Java.Lang.Object
    {
        internal QuerySkuDetailsResult(BillingResult result, IList<SkuDetails> skuDetails) { Result = result; SkuDetails = skuDetails; }
        public BillingResult Result { get; }
        public IList<SkuDetails> SkuDetails { get; }
    }

    public partial class ConsumeResult : Java.Lang.Object
    {
        internal ConsumeResult(BillingResult billingResult, string purchaseToken) { BillingResult = billingResult; PurchaseToken = purchaseToken; }
        public BillingResult BillingResult { get; }
        public string PurchaseToken { get; }
    }

    public partial class SkuDetailsParams : Java.Lang.Object
    {
        internal IList<string> Skus { get; private set; } = new List<string>();
        internal string Type { get; private set; }
        public static SkuDetailsParams.Builder NewBuilder() => new Builder();

        public partial class Builder : Java.Lang.Object
        {
            private readonly SkuDetailsParams built = new SkuDetailsParams();
            internal Builder() { }
            public virtual SkuDetailsParams.Builder SetSkusList(IList<string> skusList) { built.Skus = new List<string>(skusList ?? new List<string>()); return this; }
            public virtual SkuDetailsParams.Builder SetType(string type) { built.Type = type; return this; }
            public virtual SkuDetailsParams Build() => built;
        }
    }

    public partial class BillingFlowParams : Java.Lang.Object
    {
        internal SkuDetails SkuDetails { get; private set; }
        public static BillingFlowParams.Builder NewBuilder() => new Builder();

        public partial class Builder : Java.Lang.Object
        {
            private readonly BillingFlowParams built = new BillingFlowParams();
            internal Builder() { }
            public virtual BillingFlowParams.Builder SetSkuDetails(SkuDetails skuDetails) { built.SkuDetails = skuDetails; return this; }
            public virtual BillingFlowParams Build() => built;
        }
    }

    public partial class AcknowledgePurchaseParams : Java.Lang.Object
    {
        internal string PurchaseToken { get; private set; }
        public static AcknowledgePurchaseParams.Builder NewBuilder() => new Builder();

        public partial class Builder : Java.Lang.Object
        {
            private readonly AcknowledgePurchaseParams built = new AcknowledgePurchaseParams();
            internal Builder() { }
            public AcknowledgePurchaseParams.Builder SetPurchaseToken(string purchaseToken) { built.PurchaseToken = purchaseToken; return this; }
            public AcknowledgePurchaseParams Build() => built;
        }
    }

    public partial class ConsumeParams : Java.Lang.Object
    {
        internal string PurchaseToken { get; private set; }
        public static ConsumeParams.Builder NewBuilder() => new Builder();

        public partial class Builder : Java.Lang.Object
        {
            private readonly ConsumeParams built = new ConsumeParams();
            internal Builder() { }
            public ConsumeParams.Builder SetPurchaseToken(string purchaseToken) { built.PurchaseToken = purchaseToken; return this; }
            public ConsumeParams Build() => built;
        }
    }

    public abstract partial class BillingClient : Java.Lang.Object
    {
        internal BillingClient() { }

        public virtual bool IsReady { get; protected set; }
        public static BillingClient.Builder NewBuilder(Context context) => new Builder();

        public abstract void StartConnection(IBillingClientStateListener listener);
        public abstract Task<QuerySkuDetailsResult> QuerySkuDetailsAsync(SkuDetailsParams @params);
        public abstract Purchase.PurchasesResult QueryPurchases(string skuType);
        public abstract BillingResult LaunchBillingFlow(Activity activity, BillingFlowParams @params);
        public abstract void AcknowledgePurchase(AcknowledgePurchaseParams @params, IAcknowledgePurchaseResponseListener listener);
        public abstract Task<ConsumeResult> ConsumeAsync(ConsumeParams consumeParams);

        public partial class Builder : Java.Lang.Object
        {
            private IPurchasesUpdatedListener listener;
            internal Builder() { }
            public BillingClient.Builder SetListener(IPurchasesUpdatedListener listener) { this.listener = listener; return this; }
            public BillingClient.Builder EnablePendingPurchases() => this;
            public BillingClient Build() => new LocalBillingClient(listener);
        }

        public partial class SkuType : Java.Lang.Object
        {
            public const string Inapp = "inapp";
            public const string Subs = "subs";
        }
    }

    /// <summary>The client the builder builds: answers from <see cref="PlayStoreCatalog"/> and the test purchases.</summary>
    internal sealed class LocalBillingClient : BillingClient
    {
        private readonly IPurchasesUpdatedListener purchasesUpdatedListener;

        internal LocalBillingClient(IPurchasesUpdatedListener purchasesUpdatedListener)
        {
            this.purchasesUpdatedListener = purchasesUpdatedListener;
        }

        /// <summary>Billing callbacks arrive on the UI thread, later, as on Android.</summary>
        private static void PostToUiThread(Action action) => new Handler(Looper.MainLooper).Post(action);

        private static BillingResult Result(BillingResponseCode code) => new BillingResult(code);

        public override void StartConnection(IBillingClientStateListener listener)
        {
            PostToUiThread(() =>
            {
                IsReady = true;
                listener?.OnBillingSetupFinished(Result(BillingResponseCode.Ok));
            });
        }

        public override Task<QuerySkuDetailsResult> QuerySkuDetailsAsync(SkuDetailsParams @params)
        {
            IList<SkuDetails> found = PlayStoreCatalog.Find(@params.Skus, @params.Type);
            return Task.FromResult(new QuerySkuDetailsResult(Result(BillingResponseCode.Ok), found));
        }

        public override Purchase.PurchasesResult QueryPurchases(string skuType)
        {
            if (!IsReady)
            {
                return new Purchase.PurchasesResult(Result(BillingResponseCode.ServiceDisconnected), null);
            }
            return new Purchase.PurchasesResult(Result(BillingResponseCode.Ok), PlayStoreTestPurchases.OfType(skuType));
        }

        public override BillingResult LaunchBillingFlow(Activity activity, BillingFlowParams @params)
        {
            Purchase owned = PlayStoreTestPurchases.Get(@params?.SkuDetails?.Sku);
            PostToUiThread(() =>
            {
                if (owned != null)
                {
                    purchasesUpdatedListener?.OnPurchasesUpdated(Result(BillingResponseCode.Ok), new List<Purchase> { owned });
                }
                else
                {
                    purchasesUpdatedListener?.OnPurchasesUpdated(Result(BillingResponseCode.UserCancelled), null);
                }
            });
            return Result(BillingResponseCode.Ok);
        }

        public override void AcknowledgePurchase(AcknowledgePurchaseParams @params, IAcknowledgePurchaseResponseListener listener)
        {
            bool known = PlayStoreTestPurchases.Acknowledge(@params?.PurchaseToken);
            var result = Result(known ? BillingResponseCode.Ok : BillingResponseCode.ItemNotOwned);
            PostToUiThread(() => listener?.OnAcknowledgePurchaseResponse(result));
        }

        public override Task<ConsumeResult> ConsumeAsync(ConsumeParams consumeParams)
        {
            string token = consumeParams?.PurchaseToken;
            bool known = PlayStoreTestPurchases.Remove(token);
            return Task.FromResult(new ConsumeResult(Result(known ? BillingResponseCode.Ok : BillingResponseCode.ItemNotOwned), token));
        }
    }
}
