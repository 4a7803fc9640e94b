// Stand-in for the OpenIAB billing plugin (OnePF): the billing events.
using System;

namespace OnePF
{
    /// <summary>
    /// The billing results, raised by OpenIAB.
    /// </summary>
    public static class OpenIABEventManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void RaiseBillingSupported()
        {
            if (billingSupportedEvent != null)
            {
                billingSupportedEvent();
            }
        }

        /// <summary>
        /// queryInventory, purchaseProduct and consumeProduct call these raisers directly, so in
        /// this stub the handlers run before that call returns, unlike the plugin, which delivers
        /// store results later through messages from the native side.
        /// </summary>
        internal static void RaiseQueryInventorySucceeded(Inventory inventory)
        {
            if (queryInventorySucceededEvent != null)
            {
                queryInventorySucceededEvent(inventory);
            }
        }

        internal static void RaisePurchaseSucceeded(Purchase purchase)
        {
            if (purchaseSucceededEvent != null)
            {
                purchaseSucceededEvent(purchase);
            }
        }

        internal static void RaisePurchaseFailed(int errorCode, string errorMessage)
        {
            if (purchaseFailedEvent != null)
            {
                purchaseFailedEvent(errorCode, errorMessage);
            }
        }

        internal static void RaiseConsumePurchaseSucceeded(Purchase purchase)
        {
            if (consumePurchaseSucceededEvent != null)
            {
                consumePurchaseSucceededEvent(purchase);
            }
        }

        internal static void RaiseConsumePurchaseFailed(string error)
        {
            if (consumePurchaseFailedEvent != null)
            {
                consumePurchaseFailedEvent(error);
            }
        }
    }
}
