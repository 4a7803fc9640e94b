// Stand-in for the OpenIAB billing plugin (OnePF): a store where nothing gets paid unless a test says so.
using UnityEngine;

namespace OnePF
{
    /// <summary>
    /// Store names of the Android build.
    /// </summary>
    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    /// <summary>
    /// Store name of the iOS build.
    /// </summary>
    public static class OpenIAB_iOS
    {
        public const string STORE = "appstore";
    }

    /// <summary>
    /// The billing service. Every purchase fails as unpaid unless a test made the next one paid;
    /// bought items are kept in one inventory until consumed. Results come through
    /// OpenIABEventManager.
    /// </summary>
    public static class OpenIAB
    {
        /// <summary>
        /// Test switch: the next purchaseProduct succeeds (used once).
        /// </summary>
        public static bool NextPurchasePaid;

        private static Inventory inventory = new Inventory();

        static OpenIAB()
        {
            Host.Resetting += () =>
            {
                inventory = new Inventory();
                NextPurchasePaid = false;
            };
        }

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            Debug.Log("[OpenIAB] Mapped " + sku + " to " + storeSku + " in " + storeName);
        }

        /// <summary>
        /// Starts the service; billing supported is raised on the next frame.
        /// </summary>
        public static void init(Options options)
        {
            StubFrames.Later(OpenIABEventManager.RaiseBillingSupported);
        }

        /// <summary>
        /// Answers at once with a copy of the items owned when the query runs; it has no price
        /// details.
        /// </summary>
        public static void queryInventory(string[] skus)
        {
            OpenIABEventManager.RaiseQueryInventorySucceeded(inventory.Copy());
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!NextPurchasePaid)
            {
                Debug.Log("[OpenIAB] Purchase of " + sku + " not paid");
                OpenIABEventManager.RaisePurchaseFailed(1, "Purchase of " + sku + " was not paid");
                return;
            }
            NextPurchasePaid = false;
            Purchase purchase = new Purchase { Sku = sku };
            inventory.AddPurchase(purchase);
            Debug.Log("[OpenIAB] Purchased " + sku);
            OpenIABEventManager.RaisePurchaseSucceeded(purchase);
        }

        public static void consumeProduct(Purchase purchase)
        {
            if (!inventory.HasPurchase(purchase.Sku))
            {
                OpenIABEventManager.RaiseConsumePurchaseFailed("Item not owned: " + purchase.Sku);
                return;
            }
            inventory.ErasePurchase(purchase.Sku);
            Debug.Log("[OpenIAB] Consumed " + purchase.Sku);
            OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
        }
    }
}
