namespace GooglePlayGames.Native
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Loads and uploads both report through an OnStateLoadedListener. Slot is an index into the
    /// user's set of states.
    /// </summary>
    internal interface AppStateClient
    {
        /// <summary>
        /// This method loads the state for a given slot.
        /// </summary>
        /// <param name="slot">The index of the state to retrieve in the set of user states</param>
        /// <param name="listener">an instance to an onStateResult instance
        /// to receive the result of the fetch operation</param>
        void LoadState(int slot, OnStateLoadedListener listener);

        /// <summary>
        /// This method will upload the state for the specified slot index.
        /// </summary>
        /// <param name="slot">The slot index to write the state to</param>
        /// <param name="data">The raw data to write</param>
        /// <param name="listener">an instance to an onStateResult instance to receive
        /// the notification about the result of the write call.</param>
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
