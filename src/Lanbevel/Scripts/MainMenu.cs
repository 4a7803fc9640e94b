/*
 * Keeps the main-menu currency label current by listening to EventHandler.OnCurrencyUpdate while
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lanbevel.Scripts
{
    /// <summary>
    /// Class for main menu buttons
    /// </summary>
    public class MainMenu : MonoBehaviour
    {
        public Text totalCurrencyTxt;

        private void OnEnable()
        {
            EventHandler.OnCurrencyUpdate += OnCurrencyChange;
        }

        private void OnDisable()
        {
            EventHandler.OnCurrencyUpdate -= OnCurrencyChange;
        }

        // If the currency is changeled
        private void OnCurrencyChange(int value)
        {
            print("Added: " + value.ToString());
            // The received value replaces the label rather than being added to it: 250 shows "$
            // 250".
            totalCurrencyTxt.text = "$ " + value.ToString();
        }

        public void PurhcaseHealthPack()
        {

        }
    }
}
