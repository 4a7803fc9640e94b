using OnePF;
using System.Collections.Generic;
using UnityEngine;
using DialogueManagerManual;
using Platform = AdsManagerManual.AdsPlatform;
namespace InAppManagerManual
{
    /// <summary>
    /// Singleton that owns the OpenIAB setup and relays purchase results. The first enabled
    /// instance persists across scene loads, and later copies destroy themselves.
    /// </summary>
    public class InAppManager : MonoBehaviour
    {
        /// <summary>
        /// Set by OnEnable or lazily by Instance. Nothing clears it when the object is destroyed.
        /// </summary>
        protected static InAppManager _instance = null;
        /// <summary>
        /// The google public key.
        /// </summary>
        [TextArea(5, 10)]
        public string googlePublicKey = string.Empty;
        /// <summary>
        /// Chooses which store each SKU is mapped to in Start. Any value other than Android or iOS
        /// leaves the SKUs unmapped.
        /// </summary>
        public Platform platform;
        /// <summary>
        /// The level items SKU IDs and the item value.
        /// </summary>
        public List<Products> productItems = new List<Products>();
        /// <summary>
        /// The inapps testing enabled. Please disable it when we are deploying the apk.
        /// </summary>
        public bool testInapps;
        /// <summary>
        /// Falls back to a scene search when OnEnable has not yet run, so this can return null if
        /// no InAppManager exists in the scene.
        /// </summary>
        public static InAppManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    // This is where the magic happens.
                    //  FindObjectOfType(...) returns the first InAppManager object in the scene.
                    _instance = FindObjectOfType(typeof(InAppManager)) as InAppManager;
                }

                return _instance;
            }
        }
        private bool _isInitialized;
        private Inventory _inventory;
        /// <summary>
        /// Raises the enable event.
        /// </summary>
        void OnEnable()
        {
            // Initialize this instance and make it persistent
            if (_instance == null)
            {
                _instance = this;
                // Keeps the billing listener alive across scene loads so that purchase callbacks
                // still arrive after a level change.
                DontDestroyOnLoad(this);
            }
            else if (_instance != this)
            {
                // Destroy this instance if we already have one
                Destroy(gameObject);
            }
            // Binding
            OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
            // A duplicate instance also subscribes before Destroy takes effect. Its OnDisable
            // removes those handlers again when it is destroyed.
            OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
            OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
            OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
            OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
            OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        }
        /// <summary>
        /// Raises the disable event.
        /// </summary>
        void OnDisable()
        {
            OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
            OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
            OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
            OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
            OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
            OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
        }
        // Use this for initialization
        void Start()
        {
            // Every product is mapped under its own SKU for the selected platform. This must run
            // before OpenIAB.init, which Start calls below.
            for (int i = 0; i < productItems.Count; i++)
            {
                if (platform == Platform.Android)
                {
                    OpenIAB.mapSku(productItems[i].sku, OpenIAB_Android.STORE_GOOGLE, productItems[i].sku);
                }
                else if (platform == Platform.iOS)
                {
                    OpenIAB.mapSku(productItems[i].sku, OpenIAB_iOS.STORE, productItems[i].sku);
                }
            }

            // Store key
            var options = new Options();
            // Timeouts are in milliseconds: 20 s for the inventory check and 10 s for store
            // discovery.
            options.checkInventoryTimeoutMs = 20000;
            options.discoveryTimeoutMs = 10000;
            // No automatic inventory check runs at init. Prices are fetched instead by
            // billingSupportedEvent querying each SKU.
            options.checkInventory = false;
            // testInapps skips purchase signature checks. Otherwise every purchase is verified
            // against googlePublicKey.
            options.verifyMode = testInapps ? OptionsVerifyMode.VERIFY_SKIP : OptionsVerifyMode.VERIFY_EVERYTHING;
            // Only the Google store is offered as preferred or available, even when platform is
            // iOS.
            options.prefferedStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
            options.availableStoreNames = new string[] { OpenIAB_Android.STORE_GOOGLE };
            options.storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, googlePublicKey } };
            options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
            // Transmit options and start the service
            OpenIAB.init(options);
        }
        /// <summary>
        /// Gets the localized price.
        /// </summary>
        /// <returns>The localized price.</returns>
        /// <param name="SKU">Target SKU.</param>
        public string getLocalizedPrice(string SKU)
        {
            // Returns "Purchase" when the SKU is not listed or its price has not been filled in
            // yet. It returns an empty string if itemValue is still at its default.
            string value = "Purchase";
            for (int i = 0; i < productItems.Count; i++)
            {
                if (productItems[i].sku.Equals(SKU))
                {
                    value = productItems[i].itemValue;
                    break;
                }
                else
                {
                    value = "Purchase";
                }
            }
            return value;
        }
        /// <summary>
        /// Queries the product.
        /// </summary>
        /// <param name="sku">Sku.</param>
        public void QueryProduct(string sku)
        {
            OpenIAB.queryInventory(new string[] { sku });
        }
        /// <summary>
        /// Purchases the product.
        /// </summary>
        /// <param name="sku">Sku.</param>
        public void PurchaseProduct(string sku)
        {
            OpenIAB.purchaseProduct(sku, string.Empty);
        }
        /// <summary>
        /// Consumes the product.
        /// </summary>
        /// <param name="sku">Sku.</param>
        public void ConsumeProduct(string sku)
        {
            // Does nothing until an inventory query has succeeded and the SKU has a recorded
            // purchase.
            if (_inventory != null && _inventory.HasPurchase(sku))
            {
                OpenIAB.consumeProduct(_inventory.GetPurchase(sku));
            }
        }
        #region Event receivers
        /// <summary>
        /// Billings the supported event.
        /// </summary>
        void billingSupportedEvent()
        {
            // Only this handler sets _isInitialized. Nothing reads it.
            _isInitialized = true;

            // Query for the weapon sku Ids
            for (int i = 0; i < productItems.Count; i++)
            {
                // One query per SKU, so queryInventorySucceededEvent fires once per product, and
                // each later result replaces _inventory.
                QueryProduct(productItems[i].sku);
            }


        }
        /// <summary>
        /// Billings the not supported event.
        /// </summary>
        /// <param name="error">Error.</param>
        void billingNotSupportedEvent(string error)
        {
            // Dialog method 
            DialogueManager.Instance.ShowDialogueBox("Supported?", "billing Not Supported: " + error, "OK", "Accept");
        }
        /// <summary>
        /// Gets the price.
        /// </summary>
        /// <returns>The price.</returns>
        /// <param name="inventory">Inventory.</param>
        /// <param name="sku">Sku.</param>
        string getPrice(Inventory inventory, string sku)
        {
            // Throws if the SKU has no details in the given inventory.
            return inventory.GetSkuDetails(sku).PriceValue;
        }
        /// <summary>
        /// Queries the completed event.
        /// </summary>
        /// <param name="inventory">Inventory.</param>
        void queryInventorySucceededEvent(Inventory inventory)
        {
            // A null inventory keeps the previous one. If no query has succeeded before, the loop
            // below dereferences null.
            if (inventory != null)
            {
                _inventory = inventory;
            }

            for (int i = 0; i < productItems.Count; i++)
            {
                if (_inventory.GetSkuDetails(productItems[i].sku) != null)
                {
                    // Overwrites the Inspector value with the store's price string, which
                    // getLocalizedPrice then returns.
                    productItems[i].itemValue = _inventory.GetSkuDetails(productItems[i].sku).PriceValue;
                }
            }
        }
        /// <summary>
        /// Queries the failed event.
        /// </summary>
        /// <param name="error">Error.</param>
        void queryInventoryFailedEvent(string error)
        {

        }
        /// <summary>
        /// On success the second argument is the SKU. On failure it is the error message instead,
        /// so listeners must check the bool first.
        /// </summary>
        public delegate void OnItemPurchase(bool _resultOfPurchase, string _productID);

        /// <summary>
        /// Static, so subscribers stay registered across scene loads until they unsubscribe.
        /// </summary>
        public static event OnItemPurchase itemPurchasedCallBack;

        /// <summary>
        /// Purchases the suceeded event.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void purchaseSucceededEvent(Purchase purchase)
        {
            // Copies nothing before invoking, and a handler that throws stops the rest.
            if (itemPurchasedCallBack != null)
                itemPurchasedCallBack(true, purchase.Sku);
        }
        /// <summary>
        /// Purchases the failed event.
        /// </summary>
        /// <param name="error">Error.</param>
        void purchaseFailedEvent(int errorCode, string errorMessage)
        {

            if (itemPurchasedCallBack != null)
                itemPurchasedCallBack(false, errorMessage);

        }
        /// <summary>
        /// Consumes the purchase succeeded event.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void consumePurchaseSucceededEvent(Purchase purchase)
        {
            // Shows a dialog for every consume. DialogueManager.Instance must exist at that time.
            DialogueManager.Instance.ShowDialogueBox("Consume", "consume Purchase Succeeded: " + purchase, "OK", "Accept");
        }
        /// <summary>
        /// Consumes the purchase failed event.
        /// </summary>
        /// <param name="error">Error.</param>
        void consumePurchaseFailedEvent(string error)
        {
            DialogueManager.Instance.ShowDialogueBox("Consume", "consume Purchase Failed: " + error, "OK", "Accept");
        }
        /// <summary>
        /// Restores the failed event.
        /// </summary>
        /// <param name="error">Error.</param>
        void restoreFailedEvent(string error)
        {
            // These restore handlers are not bound in OnEnable, so they only run if wired up
            // elsewhere.
            Debug.Log("consumePurchaseFailedEvent: " + error);
        }
        /// <summary>
        /// Restores the succeeded event.
        /// </summary>
        /// <param name="error">Error.</param>
        void restoreSucceededEvent(string error)
        {
            Debug.Log("consumePurchaseFailedEvent: " + error);
        }
        /// <summary>
        /// Transactions the restored event.
        /// </summary>
        /// <param name="error">Error.</param>
        void transactionRestoredEvent(string error)
        {
            Debug.Log("consumePurchaseFailedEvent: " + error);
        }
        #endregion

        /// <summary>
        /// Our Local class, used to bundle the sku and item value.
        /// </summary>
        [System.Serializable]
        public class Products
        {
            /// <summary>
            /// The name of the item.
            /// </summary>
            public string Name = string.Empty;
            /// <summary>
            /// The sku.
            /// </summary>
            public string sku = string.Empty;
            /// <summary>
            /// The Local currency item value on play store or appstore.
            /// </summary>
            public string itemValue = string.Empty;
            /// <summary>
            /// The item locked/unlocked.
            /// </summary>
            public bool isUnlocked;
        }
    }
}
