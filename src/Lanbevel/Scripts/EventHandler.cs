/*
 * Static relay for currency changes: UpdateCurrency passes the value to every OnCurrencyUpdate
 * subscriber and does nothing when none are attached.
 */
namespace Lanbevel.Scripts
{
    public static class EventHandler
    {
        public delegate void CurrencyUpdate(int value);

        /// <summary>
        /// On the currency update event
        /// </summary>
        public static event CurrencyUpdate OnCurrencyUpdate;

        public static void UpdateCurrency(int value)
        {
            if (OnCurrencyUpdate != null)
            {
                OnCurrencyUpdate(value);
            }
        }
    }
}
