// Stand-in for the OpenIAB billing plugin (OnePF): the inventory, purchases and item details.
using System.Collections.Generic;

namespace OnePF
{
    /// <summary>
    /// A bought item.
    /// </summary>
    public class Purchase
    {
        public string Sku { get; set; }

        public override string ToString()
        {
            return "Purchase " + Sku;
        }
    }

    /// <summary>
    /// An item's store details.
    /// </summary>
    public class SkuDetails
    {
        public string PriceValue { get; set; }
    }

    /// <summary>
    /// The items bought and not consumed, by SKU. It holds no item details here.
    /// </summary>
    public class Inventory
    {
        private readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

        public bool HasPurchase(string sku)
        {
            return purchases.ContainsKey(sku);
        }

        public Purchase GetPurchase(string sku)
        {
            Purchase purchase;
            purchases.TryGetValue(sku, out purchase);
            return purchase;
        }

        /// <summary>
        /// The item's details; always null, as the stand-in store has no prices.
        /// </summary>
        public SkuDetails GetSkuDetails(string sku)
        {
            return null;
        }

        /// <summary>
        /// What is owned now; later purchases and consumes leave the copy as it is.
        /// </summary>
        internal Inventory Copy()
        {
            Inventory copy = new Inventory();
            foreach (Purchase purchase in purchases.Values)
            {
                copy.AddPurchase(purchase);
            }
            return copy;
        }

        internal void AddPurchase(Purchase purchase)
        {
            purchases[purchase.Sku] = purchase;
        }

        internal void ErasePurchase(string sku)
        {
            purchases.Remove(sku);
        }
    }
}
