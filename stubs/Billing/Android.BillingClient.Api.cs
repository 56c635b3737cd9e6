// Stand-in for Google Play Billing (Android.BillingClient.Api).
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

namespace Android.BillingClient.Api
{
    public partial class AcknowledgePurchaseParams : Java.Lang.Object
    {
        protected AcknowledgePurchaseParams() { }
        public static AcknowledgePurchaseParams.Builder NewBuilder() => default;
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public AcknowledgePurchaseParams Build() => default;
            public AcknowledgePurchaseParams.Builder SetPurchaseToken(string purchaseToken) => default;
        }
    }
    public abstract partial class BillingClient : Java.Lang.Object
    {
        protected BillingClient() { }
        public virtual bool IsReady { get; set; }
        public System.Threading.Tasks.Task<ConsumeResult> ConsumeAsync(ConsumeParams consumeParams) => default;
        public System.Threading.Tasks.Task<QuerySkuDetailsResult> QuerySkuDetailsAsync(SkuDetailsParams @params) => default;
        public static BillingClient.Builder NewBuilder(Context context) => default;
        public virtual BillingResult LaunchBillingFlow(Activity activity, BillingFlowParams @params) => default;
        public virtual Purchase.PurchasesResult QueryPurchases(string skuType) => default;
        public virtual void AcknowledgePurchase(AcknowledgePurchaseParams @params, IAcknowledgePurchaseResponseListener listener) { }
        public virtual void StartConnection(IBillingClientStateListener listener) { }
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public BillingClient Build() => default;
            public BillingClient.Builder EnablePendingPurchases() => default;
            public BillingClient.Builder SetListener(IPurchasesUpdatedListener listener) => default;
        }
        public partial class SkuType : Java.Lang.Object
        {
            protected SkuType() { }
            public const string Inapp = "inapp";
            public const string Subs = "subs";
        }
    }
    public partial class BillingFlowParams : Java.Lang.Object
    {
        protected BillingFlowParams() { }
        public static BillingFlowParams.Builder NewBuilder() => default;
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public virtual BillingFlowParams Build() => default;
            public virtual BillingFlowParams.Builder SetSkuDetails(SkuDetails skuDetails) => default;
        }
    }
    public enum BillingResponseCode
    {
        ItemAlreadyOwned = 7,
        Ok = 0,
        UserCancelled = 1,
    }
    public partial class BillingResult : Java.Lang.Object
    {
        protected BillingResult() { }
        public BillingResponseCode ResponseCode { get; set; }
    }
    public partial class ConsumeParams : Java.Lang.Object
    {
        protected ConsumeParams() { }
        public static ConsumeParams.Builder NewBuilder() => default;
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public ConsumeParams Build() => default;
            public ConsumeParams.Builder SetPurchaseToken(string purchaseToken) => default;
        }
    }
    public partial interface IAcknowledgePurchaseResponseListener : IJavaObject
    {
        public void OnAcknowledgePurchaseResponse(BillingResult billingResult);
    }
    public partial interface IBillingClientStateListener : IJavaObject
    {
        public void OnBillingServiceDisconnected();
        public void OnBillingSetupFinished(BillingResult billingResult);
    }
    public partial interface IPurchasesUpdatedListener : IJavaObject
    {
        public void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases);
    }
    public partial class Purchase : Java.Lang.Object
    {
        protected Purchase() { }
        public virtual PurchaseState PurchaseState { get; set; }
        public virtual bool IsAcknowledged { get; set; }
        public virtual long PurchaseTime { get; set; }
        public virtual string PurchaseToken { get; set; }
        public virtual string Sku { get; set; }
        public partial class PurchasesResult : Java.Lang.Object
        {
            protected PurchasesResult() { }
            public virtual IList<Purchase> PurchasesList { get; set; }
        }
    }
    public enum PurchaseState
    {
        Purchased = 1,
    }
    public partial class QuerySkuDetailsResult : Java.Lang.Object
    {
        protected QuerySkuDetailsResult() { }
        public BillingResult Result { get; set; }
        public IList<SkuDetails> SkuDetails { get; set; }
    }
    public partial class SkuDetails : Java.Lang.Object
    {
        protected SkuDetails() { }
        public virtual string Description { get; set; }
        public virtual string Price { get; set; }
        public virtual string Sku { get; set; }
        public virtual string Title { get; set; }
        public virtual string Type { get; set; }
    }
    public partial class SkuDetailsParams : Java.Lang.Object
    {
        protected SkuDetailsParams() { }
        public static SkuDetailsParams.Builder NewBuilder() => default;
        public partial class Builder : Java.Lang.Object
        {
            protected Builder() { }
            public virtual SkuDetailsParams Build() => default;
            public virtual SkuDetailsParams.Builder SetSkusList(IList<string> skusList) => default;
            public virtual SkuDetailsParams.Builder SetType(string type) => default;
        }
    }
    public partial class ConsumeResult : Java.Lang.Object { }
}
