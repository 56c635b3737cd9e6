/*
 * Wraps the Google Play Billing client for the launcher. It connects on construction, reconnects
 * when disconnected, and after each successful setup fetches owned purchases on a background
 * worker. That fetch acknowledges unacknowledged purchases and consumes a donation older than the
 * set number of days. When the worker completes, it stores whether the user has paid in the
 * launcher settings and raises BillingDataFetched. Buying goes from a confirmation prompt to the
 * payment dialog, and the product picked there starts the Play purchase flow. Its results arrive
 * in OnPurchasesUpdated, and a successful acknowledgement marks the user as paid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.BillingClient.Api;
using AndroidX.Fragment.App;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    /// <summary>
    /// Derives from Java.Lang.Object so the instance can be handed to the Java billing client as
    /// its purchase, connection and acknowledgement listener.
    /// </summary>
    public class BillingService : Java.Lang.Object, IPurchasesUpdatedListener, IBillingClientStateListener, IAcknowledgePurchaseResponseListener
    {
        /// <summary>
        /// Product Id of the subscription
        /// Reserved from products in Google Play Console 
        /// </summary>
        public const string DONATION_SKU = "com.talmerex.launcher.winx.inapp.donation";

        /// <summary>
        /// Queried together with DONATION_SKU as a one-time in-app product in LoadSkuDetailsAsync.
        /// </summary>
        public const string LIFELONG_MEMBERSHIP_SKU = "com.talmerex.launcher.winx.inapp.professional";

        /// <summary>
        /// Age in days after which a held donation purchase is consumed by ConsumeDonationAsync, so
        /// that it can be bought again.
        /// </summary>
        public const int DAYS_TO_CONSUME_DONATION = 7;

        public delegate void BillingDataEventHandler(object sender, BillingDataEventArgs e);

        /// <summary>
        /// Raised after each background fetch that is neither cancelled nor failed; the argument is
        /// null when the work itself threw.
        /// </summary>
        public event BillingDataEventHandler BillingDataFetched;

        private readonly MainActivity mainActivity;
        private readonly BillingClient billingClient;

        /// <summary>
        /// Replaced by a new worker on each FetchPurchaseDetailsInBackground call.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// When true, RunWorkerCompleted and DoesUserHaveActiveSubscription treat the user as paid
        /// without looking at purchases.
        /// </summary>
        private bool bypassPaymentConditionForDebugging;
        /// <summary>
        /// Subscription product ids, queried with SkuType.Subs; the in-app ids below are queried
        /// separately with SkuType.Inapp.
        /// </summary>
        readonly List<string> SubscriptionList = new List<string> { "com.talmerex.launcher.winx.subscription.annual.professional" };
        readonly List<string> InAppList = new List<string> { LIFELONG_MEMBERSHIP_SKU, DONATION_SKU };


        /// <summary>
        /// Billing service constructor
        /// Creates the billing client and starts its connection
        /// </summary>
        public BillingService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            // The client reports purchase results to this object, and the billing library requires
            // EnablePendingPurchases before Build.
            billingClient = Android.BillingClient.Api.BillingClient.NewBuilder(mainActivity)
                .SetListener(this)
                .EnablePendingPurchases()
                .Build();
            // Connecting is asynchronous and ends in OnBillingSetupFinished; until then IsReady is
            // false, so an early product query returns an empty list.
            billingClient.StartConnection(this);
        }

        /// <summary>
        /// Returns subscription and in-app product details in one list, keeping only the queries
        /// that answered Ok; an unready client or any exception yields an empty list instead of an
        /// error.
        /// </summary>
        private async Task<IList<SkuDetails>> LoadSkuDetailsAsync()
        {
            List<SkuDetails> skuDetailsList = new List<SkuDetails>();
            try
            {
                if (billingClient.IsReady)
                {
                    var queryParams = SkuDetailsParams.NewBuilder()
                        .SetSkusList(SubscriptionList)
                        .SetType(BillingClient.SkuType.Subs).Build();

                    var InAppParams = SkuDetailsParams.NewBuilder()
                        .SetSkusList(InAppList)
                        .SetType(BillingClient.SkuType.Inapp).Build();

                    // The two queries run one after the other, and a failed answer from one does
                    // not drop the other's results.
                    var querySubscriptionsResult = await billingClient.QuerySkuDetailsAsync(queryParams);
                    var queryInappResult = await billingClient.QuerySkuDetailsAsync(InAppParams);

                    if (querySubscriptionsResult.Result.ResponseCode == BillingResponseCode.Ok)
                    {
                        skuDetailsList.AddRange(querySubscriptionsResult.SkuDetails);
                    }

                    if (queryInappResult.Result.ResponseCode == BillingResponseCode.Ok)
                    {
                        skuDetailsList.AddRange(queryInappResult.SkuDetails);
                    }

                    //Donation goes last.
                    skuDetailsList = skuDetailsList.OrderBy(t => t.Sku == DONATION_SKU).ToList();

                    // OrderBy on a bool key is stable and sorts false before true. For example,
                    // [donation, annual, lifetime] becomes [annual, lifetime, donation], and the
                    // other items keep their order.
                    return skuDetailsList;
                }
            }
            catch
            {
            }
            return skuDetailsList;
        }

        /// <summary>
        /// Opens Google Play's purchase screen over the main activity; the outcome is delivered to
        /// OnPurchasesUpdated, not returned here.
        /// </summary>
        private void PurchaseNow(SkuDetails skuDetails)
        {
            var billingFlowParams = BillingFlowParams.NewBuilder()
                .SetSkuDetails(skuDetails)
                .Build();
            billingClient.LaunchBillingFlow(mainActivity, billingFlowParams);
        }

        /// <summary>
        /// Only an Ok result acknowledges purchases, and Ok with a null list does nothing. Every
        /// other code shows a toast, with separate messages for cancellation and for an already
        /// owned item.
        /// </summary>
        void IPurchasesUpdatedListener.OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchaseList)
        {
            if (billingResult.ResponseCode == BillingResponseCode.Ok)
            {
                if (purchaseList != null)
                {
                    foreach (var purchase in purchaseList)
                    {
                        AcknowledePurchase(purchase);
                    }
                }
            }
            else if (billingResult.ResponseCode == BillingResponseCode.UserCancelled)
            {
                Utilities.ShowToast(mainActivity, Resource.String.toast_message_billing_cancelled);
            }
            else if (billingResult.ResponseCode == BillingResponseCode.ItemAlreadyOwned)
            {
                Utilities.ShowToast(mainActivity, Resource.String.toast_message_billing_already_bought_product);
            }
            else
            {
                Utilities.ShowToast(mainActivity, Resource.String.toast_message_billing_error);
            }
        }

        /// <summary>
        /// Acknowledges only purchases in Purchased state that are not yet acknowledged, so pending
        /// and already acknowledged purchases are skipped. The response returns to
        /// OnAcknowledgePurchaseResponse. Called both for new purchases and for each purchase found
        /// by QueryPurchases.
        /// </summary>
        private void AcknowledePurchase(Purchase purchase)
        {
            if (purchase == null)
            {
                return;
            }

            try
            {
                if (purchase.PurchaseState == PurchaseState.Purchased)
                {
                    if (!purchase.IsAcknowledged)
                    {
                        AcknowledgePurchaseParams acknowledgePurchaseParams = AcknowledgePurchaseParams.NewBuilder()
                            .SetPurchaseToken(purchase.PurchaseToken)
                            .Build();
                        billingClient.AcknowledgePurchase(acknowledgePurchaseParams, this);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only a successful acknowledgement marks the user as paid and shows a toast; other
        /// results change nothing.
        /// </summary>
        void IAcknowledgePurchaseResponseListener.OnAcknowledgePurchaseResponse(BillingResult billingResult)
        {
            if (billingResult.ResponseCode == BillingResponseCode.Ok)
            {
                mainActivity.LauncherSettings.UpdateHasUserPaidSetting(true);

                Utilities.ShowToast(mainActivity, Resource.String.toast_message_billing_acknowledge_success);
            }
        }

        /// <summary>
        /// Consumes the first donation in Purchased state once Utilities.IsTimeWithinThreshold
        /// reports that its purchase time is no longer within daysToConsume days. If no such
        /// donation exists, nothing happens.
        /// </summary>
        private async Task ConsumeDonationAsync(IList<Purchase> activePurchases, int daysToConsume)
        {
            Purchase donationPurchase = activePurchases.FirstOrDefault(t => t.Sku == DONATION_SKU && t.PurchaseState == PurchaseState.Purchased);
            if (donationPurchase != null)
            {
                DateTime purchaseTime = Utilities.ConvertLongToDateTime(donationPurchase.PurchaseTime, false);
                TimeSpan timeSpanToConsume = new TimeSpan(daysToConsume, 0, 0, 0);

                bool shouldConsume = !Utilities.IsTimeWithinThreshold(purchaseTime, timeSpanToConsume, false);

                if (shouldConsume)
                {
                    await ConsumePurchaseAsync(donationPurchase);
                }
            }

        }

        /// <summary>
        /// Consumption is keyed only by the purchase token; the billing result returned by
        /// ConsumeAsync is not inspected.
        /// </summary>
        private async Task ConsumePurchaseAsync(Purchase purchaseToConsume)
        {
            ConsumeParams consumeParams = ConsumeParams.NewBuilder().SetPurchaseToken(purchaseToConsume.PurchaseToken).Build();
            await billingClient.ConsumeAsync(consumeParams);
        }

        /// <summary>
        /// Reads owned subscriptions and in-app purchases from the client, replacing a null list
        /// with an empty one. It appends the in-app items to the subscription list and acknowledges
        /// each purchase before returning the combined list.
        /// </summary>
        private IList<Purchase> QueryPurchases()
        {
            var subscriptions = billingClient.QueryPurchases(BillingClient.SkuType.Subs).PurchasesList ?? new List<Purchase>();
            var Inapp = billingClient.QueryPurchases(BillingClient.SkuType.Inapp).PurchasesList ?? new List<Purchase>();
            // purchases is the same list object as subscriptions, so the in-app items are added to
            // it in place.
            var purchases = subscriptions;

            foreach (var item in Inapp)
            {
                purchases.Add(item);
            }

            foreach (var purchase in purchases)
            {
                AcknowledePurchase(purchase);
            }
            return purchases;
        }

        /// <summary>
        /// Hands ShowPaymentDialog to the shared confirmation helper, so the payment dialog opens
        /// only after the user confirms the subscription prompt.
        /// </summary>
        private void ShowPurchaseSubscriptionDialogForConfirmation()
        {
            int titleId = Resource.String.row_name_subscription;
            int messageId = Resource.String.dialog_message_buy_subscription_for_more_features;

            Utilities.ShowDialogForConfirmation(mainActivity, ShowPaymentDialog, null, titleId, messageId);
        }

        /// <summary>
        /// Shows the product picker as a fragment dialog, and the picked product comes back through
        /// PaymentCallback; exceptions while showing it are swallowed.
        /// </summary>
        public void ShowPaymentDialog()
        {
            try
            {
                string paymentFragmentTag = "payment_fragment";

                PaymentDialog paymentDialog = new PaymentDialog(PaymentCallback);
                paymentDialog.Show(mainActivity.SupportFragmentManager, paymentFragmentTag);
            }
            catch
            {
            }
        }
        /// <summary>
        /// A null selection does nothing; otherwise the purchase flow starts for the chosen
        /// product.
        /// </summary>
        private void PaymentCallback(SkuDetails skuDetails)
        {
            if (skuDetails != null)
            {
                PurchaseNow(skuDetails);
            }
        }
        /// <summary>
        /// Reconnects with the same listener, so a successful reconnection runs
        /// OnBillingSetupFinished again and with it another purchase fetch.
        /// </summary>
        void IBillingClientStateListener.OnBillingServiceDisconnected()
        {
            try
            {
                billingClient.StartConnection(this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// After each successful connection only purchases are fetched, not product details; a
        /// failed setup does nothing.
        /// </summary>
        void IBillingClientStateListener.OnBillingSetupFinished(BillingResult billingResult)
        {
            if (billingResult.ResponseCode == BillingResponseCode.Ok)
            {
                mainActivity.BillingService.FetchPurchaseDetailsInBackground(false, true);
            }
        }

        /// <summary>
        /// Each call starts a fresh worker. The two flags travel as a bool array that
        /// BackgroundWorker_DoWork reads back by index: index 0 for product details, index 1 for
        /// purchases.
        /// </summary>
        public void FetchPurchaseDetailsInBackground(bool getSkuDetails, bool getPurchaseDetails)
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            var bundleArguments = new bool[] { getSkuDetails, getPurchaseDetails };
            backgroundWorker.RunWorkerAsync(bundleArguments);
        }

        /// <summary>
        /// Blocks on the product query's Result, so both product queries finish before purchases
        /// are read. Any exception leaves e.Result null, and the completion handler passes that
        /// null on.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var bundleArguments = (bool[])e.Argument;
                var shouldFetchSkuDetails = bundleArguments[0];
                var shouldFetchPurchaseDetails = bundleArguments[1];

                IList<SkuDetails> skuDetails = null;
                if (shouldFetchSkuDetails)
                {
                    skuDetails = LoadSkuDetailsAsync().Result;
                }

                IList<Purchase> purchases = null;
                if (shouldFetchPurchaseDetails)
                {
                    purchases = QueryPurchases();

                    // Consumption is started but not awaited, so the event data carries the
                    // purchase list as it was read.
                    Task task = ConsumeDonationAsync(purchases, DAYS_TO_CONSUME_DONATION);
                }

                BillingDataEventArgs billingDataEventArgs = new BillingDataEventArgs()
                {
                    ContainsSkuDetails = shouldFetchSkuDetails,
                    ContainsPurchaseDetails = shouldFetchPurchaseDetails,

                    SkuDetails = skuDetails,
                    ShouldFetchPurchaseDetails = shouldFetchPurchaseDetails,
                    PurchaseDetails = purchases
                };

                e.Result = billingDataEventArgs;
            }
            catch
            { }
        }

        /// <summary>
        /// Skips cancelled or failed runs; otherwise it decides whether the user has paid and
        /// raises BillingDataFetched.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }

                if (e.Error != null)
                {
                    return;
                }

                BillingDataEventArgs billingDataEventArgs = (BillingDataEventArgs)e.Result;

                bool hasPaid = false;

                bool bypassPaymentCondition = bypassPaymentConditionForDebugging;
                // The paid state is worked out only when product details were fetched and are
                // non-empty, or when the bypass flag is set. A setup-time fetch with (false, true)
                // carries no product details, so it leaves the stored setting unchanged and only
                // raises the event.
                if (bypassPaymentCondition || (billingDataEventArgs != null && billingDataEventArgs.SkuDetails != null && billingDataEventArgs.SkuDetails.Count > 0))
                {
                    // Any purchase in Purchased state counts, including a donation: [donation
                    // Purchased] gives true, while an empty or null list gives false.
                    hasPaid = billingDataEventArgs.PurchaseDetails != null && billingDataEventArgs.PurchaseDetails.Any(t => t.PurchaseState == PurchaseState.Purchased);
                    hasPaid |= bypassPaymentCondition;

                    // The setting is written, possibly as false, only when purchases were
                    // requested, so a fetch of product details alone never clears it.
                    if (billingDataEventArgs.ShouldFetchPurchaseDetails)
                    {
                        mainActivity.LauncherSettings.UpdateHasUserPaidSetting(hasPaid);
                    }
                }

                BillingDataFetched?.Invoke(this, billingDataEventArgs);

            }
            catch { }
        }

        /// <summary>
        /// Returns the stored paid flag rather than querying Google Play. When that flag is false
        /// and the call is user initiated, the subscription confirmation prompt is shown as well.
        /// </summary>
        public bool DoesUserHaveActiveSubscription(bool userInitiated = true)
        {
            if (bypassPaymentConditionForDebugging)
            {
                return true;
            }
            bool userHasPaid = mainActivity.LauncherSettings.HasUserPaid;
            if (!userHasPaid & userInitiated)
            {
                ShowPurchaseSubscriptionDialogForConfirmation();
            }
            return userHasPaid;
        }

    }
}
