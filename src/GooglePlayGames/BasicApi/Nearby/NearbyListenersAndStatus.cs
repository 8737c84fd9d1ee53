namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Notified when remote endpoints are discovered or lost.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when a remote endpoint is found.
        /// </summary>
        /// <param name="discoveredEndpoint">The discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a remote endpoint is lost.
        /// </summary>
        /// <param name="lostEndpointId">The lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }

    /// <summary>
    /// Notified when messages are received or remote endpoints disconnect.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when we receive a message.
        /// </summary>
        /// <param name="remoteEndpointId">The sender endpoint identifier.</param>
        /// <param name="data">The data that we received.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> the message was
        /// sent reliably; that is, delivery is guaranteed to the endpoint.
        /// If <c>false</c>, it may not be guaranteed.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                               bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint that got disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    /// <summary>
    /// Only Success is zero, and both failures are positive. Test for equality with Success rather
    /// than for the sign of the value.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// The initialization was successful.
        /// </summary>
        Success =
            0,

        /// <summary>
        /// Indicates that the initialization failed because the version needs to be upgraded
        /// </summary>
        VersionUpdateRequired =
            1,

        /// <summary>
        /// Indicates that the initialization failed because of an internal error
        /// </summary>
        InternalError =
            2
    }
}
