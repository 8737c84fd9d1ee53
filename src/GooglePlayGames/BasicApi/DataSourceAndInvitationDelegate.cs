namespace GooglePlayGames.BasicApi
{
    using System;

    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// ReadCacheOrNetwork may answer from cached data; ReadNetworkOnly always goes to the network.
    /// </summary>
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    /// <summary>
    /// Delegate invoked when an invitation is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
