namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Specifies if a read should read from cache or the network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from cache, if any, else fall back to network.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Read only from the network.  This will fail if the device is offline.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
