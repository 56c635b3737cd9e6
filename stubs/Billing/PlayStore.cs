// Stand-in for the Google Play store behind Play Billing: the product catalogue and the purchases a test put in.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

// Only the test project may put purchases in (PlayStoreTestPurchases is internal).
[assembly: InternalsVisibleTo("WinX.Tests")]

namespace Android.BillingClient.Api
{
    /// <summary>
    /// The products the store sells. Empty until a test or the host adds products.
    /// </summary>
    public static class PlayStoreCatalog
    {
        private static readonly object gate = new object();
        private static readonly List<SkuDetails> products = new List<SkuDetails>();

        /// <param name="skuType">BillingClient.SkuType.Inapp ("inapp") or BillingClient.SkuType.Subs ("subs").</param>
        public static void AddProduct(string sku, string skuType, string title, string description, string price)
        {
            if (string.IsNullOrEmpty(sku)) throw new ArgumentException("sku is required", nameof(sku));
            lock (gate)
            {
                products.RemoveAll(p => p.Sku == sku);
                products.Add(new SkuDetails(sku, skuType, title, description, price));
            }
        }

        public static void Clear()
        {
            lock (gate) products.Clear();
        }

        /// <summary>Adds the products a JSON file lists: [{ "Sku", "Type", "Title", "Description", "Price" }, ...].</summary>
        public static void Load(string jsonFile)
        {
            var listed = System.Text.Json.JsonSerializer.Deserialize<List<Dictionary<string, string>>>(System.IO.File.ReadAllText(jsonFile));
            foreach (var p in listed)
            {
                AddProduct(p["Sku"], p["Type"], p["Title"], p["Description"], p["Price"]);
            }
        }

        /// <summary>The details of the requested ids of that type, in the order asked.</summary>
        internal static IList<SkuDetails> Find(IEnumerable<string> skus, string skuType)
        {
            lock (gate)
            {
                return (skus ?? Enumerable.Empty<string>())
                    .Select(id => products.FirstOrDefault(p => p.Sku == id && p.Type == skuType))
                    .Where(p => p != null)
                    .ToList();
            }
        }
    }

    /// <summary>
    /// Purchases the user owns. Nothing but a test (assembly WinX.Tests) ever adds one, so the app
    /// otherwise sees an unpaid user.
    /// </summary>
    internal static class PlayStoreTestPurchases
    {
        private static readonly object gate = new object();
        private static readonly List<Purchase> purchases = new List<Purchase>();

        /// <summary>Puts in a Purchased purchase and returns its purchase token.</summary>
        /// <param name="skuType">"inapp" or "subs".</param>
        /// <param name="purchaseTime">When it was bought; now when null.</param>
        internal static string Add(string sku, string skuType, DateTime? purchaseTime = null, bool acknowledged = false)
        {
            if (string.IsNullOrEmpty(sku)) throw new ArgumentException("sku is required", nameof(sku));
            var time = new DateTimeOffset((purchaseTime ?? DateTime.UtcNow).ToUniversalTime()).ToUnixTimeMilliseconds();
            var token = Guid.NewGuid().ToString("N");
            lock (gate) purchases.Add(new Purchase(sku, skuType, token, time, acknowledged));
            return token;
        }

        internal static void Clear()
        {
            lock (gate) purchases.Clear();
        }

        /// <summary>A copy of the owned purchase of that sku, or null (consumed or never bought).</summary>
        internal static Purchase Get(string sku)
        {
            lock (gate) return purchases.FirstOrDefault(p => p.Sku == sku)?.Copy();
        }

        internal static IList<Purchase> OfType(string skuType)
        {
            lock (gate) return purchases.Where(p => p.SkuType == skuType).Select(p => p.Copy()).ToList();
        }

        internal static bool Acknowledge(string purchaseToken)
        {
            lock (gate)
            {
                var purchase = purchases.FirstOrDefault(p => p.PurchaseToken == purchaseToken);
                if (purchase == null) return false;
                purchase.IsAcknowledged = true;
                return true;
            }
        }

        internal static bool Remove(string purchaseToken)
        {
            lock (gate) return purchases.RemoveAll(p => p.PurchaseToken == purchaseToken) > 0;
        }
    }
}
