namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where to read data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// The default value 0 reads from the cache or the network.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1
    };
}
