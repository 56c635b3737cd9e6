/*
 * Event data for results from the Android BillingClient, with flags saying whether the SKU and
 * purchase lists are filled and whether purchases should be fetched next.
 */
using Android.BillingClient.Api;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Data.App
{
    public class BillingDataEventArgs : System.EventArgs
    {
        public bool ContainsSkuDetails { get; set; }
        public bool ContainsPurchaseDetails { get; set; }
        public bool ShouldFetchPurchaseDetails { get; internal set; }
        public IList<SkuDetails> SkuDetails { get; set; }
        public IList<Purchase> PurchaseDetails { get; set; }
    }
}
