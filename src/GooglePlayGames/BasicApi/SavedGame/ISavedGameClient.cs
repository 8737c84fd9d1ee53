namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A callback that is invoked when a saved game conflict is detected.
    /// </summary>
    /// <param name="resolver">A resolver for meta data changes in the saved game.</param>
    /// <param name="original">Metadata for a conflicting saved game that represents the server version.</param>
    /// <param name="originalData">Data from the <paramref name="original"/> saved game.</param>
    /// <param name="unmerged">Metadata for a conflicting saved game that represents the local version.</param>
    /// <param name="unmergedData">Data from the <paramref name="unmerged"/> saved game.</param>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);

    /// <summary>
    /// Defines the strategy to use when resolving a conflict.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Upon conflict, the version with the longest playtime will be used.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// Upon conflict, the version on the server is used.
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// Upon conflict, the local version of the save is used to resolve the conflict.
        /// </summary>
        UseUnmerged = 2
    }

    /// <summary>
    /// An interface for the Saved Game API. Implementations of this interface are used to 
    /// access saved game meta data and binary data. Additionally, conflict resolution can 
    /// be done with the implementation of this inteface.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary> Opens the saved game, resolving conflicts automatically. </summary>
        void OpenWithAutomaticConflictResolution(string filename,
            DataSource source, ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary> Opens the saved game for conflict resolution. </summary>
        void OpenWithManualConflictResolution(
            string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary> Reads the binary data of a saved game. </summary>
        void ReadBinaryData(
            ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Shows the saved game UI.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames,
            bool showCreateSaveUI, bool showDeleteSaveUI,
             Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Commit changes to the metadata and saved game.
        /// </summary>
        /// <param name="metadata">Saved Game Meta Data. (Metadata retrieved during game load)</param>
        /// <param name="updateForMetadata">Updated metadata which should be committed. (Includes game name, text description, and playtime information)</param>
        /// <param name="updatedBinaryData">Updated binary data for the save game.</param>
        /// <param name="callback">A method which will be called after the metadata cache has been updated (or if an error occurs).</param>
        void CommitUpdate(ISavedGameMetadata metadata,
                          SavedGameMetadataUpdate updateForMetadata,
                          byte[] updatedBinaryData,
                          Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetches the all saved games.
        /// </summary>
        void FetchAllSavedGames(DataSource source,
                                Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Deletes a save game.
        /// </summary>
        void Delete(ISavedGameMetadata metadata);
    }

    /// <summary>
    /// Handed to a ConflictCallback. The metadata chosen here is what a later CommitUpdate writes.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Resolves the conflict by choosing the given metadata.
        /// </summary>
        /// <param name="chosenMetadata">Metadata which will be committed during <see cref="ISavedGameClient"/>.CommitUpdate</param>
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }

    /// <summary>
    /// A read-only view; changes go through SavedGameMetadataUpdate in CommitUpdate. Filename
    /// identifies the save, so two saves with the same name are the same save.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Whether or not this saved game is open at the time of metadata retrieval.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Filename of the associated saved game. Acts as an identifier, and is unique to the game.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Game-specified summary of the saved game.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Game-specified cover image URL.
        /// </summary>
        string CoverImageURL { get; }

        /// <summary>
        /// Game-specified total playtime for this save slot.
        /// </summary>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// The time of the last successful save for this slot.
        /// </summary>
        DateTime LastModifiedTimestamp { get; }
    }

    /// <summary> Return status indicating the result of a call. </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// Indicates that the call succeeded.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Indicates that the call failed because the call timed out.
        /// </summary>
        TimeoutError = -1,

        /// <summary> Indicates that the call failed because of an internal error. </summary>
        InternalError =
            -2,

        /// <summary> Indicates that the call failed because the requester could 
        /// not be authenticated. </summary>
        AuthenticationError =
            -3,

        /// <summary> Indicates that the call failed because the request was invalid. </summary>
        BadInputError =
            -4
    }

    /// <summary>
    /// Possible responses from the UI presented to the user for showing the saved games.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// Indicates the player selected a saved game.
        /// </summary>
        SavedGameSelected =
            1,

        /// <summary>
        /// Indicates the user closed the UI.
        /// </summary>
        UserClosedUI =
            2,

        /// <summary>
        /// Indicates that the call failed because of an internal error.
        /// </summary>
        InternalError =
            -1,

        /// <summary>
        /// Indicates that the call failed because the call timed out.
        /// </summary>
        TimeoutError =
            -2,

        /// <summary> Indicates that the call failed because the requester could 
        /// not be authenticated. </summary>
        AuthenticationError =
            -3,

        /// <summary> Indicates that the call failed because the request was invalid. </summary>
        BadInputError =
            -4
    }
}
