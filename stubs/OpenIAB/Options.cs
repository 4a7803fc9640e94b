// Stand-in for the OpenIAB billing plugin (OnePF): the start-up options.
using System.Collections.Generic;

namespace OnePF
{
    /// <summary>
    /// How purchases are verified.
    /// </summary>
    public enum OptionsVerifyMode
    {
        VERIFY_EVERYTHING,
        VERIFY_SKIP
    }

    /// <summary>
    /// How the store is chosen.
    /// </summary>
    public enum SearchStrategy
    {
        INSTALLER_THEN_BEST_FIT
    }

    /// <summary>
    /// Start-up options of the billing service; the stand-in keeps but does not read them.
    /// </summary>
    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }
}
