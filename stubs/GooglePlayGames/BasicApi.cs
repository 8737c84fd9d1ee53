// Stand-in declarations for the Google Play Games plug-in types that its own files kept in
// src/GooglePlayGames refer to. Declarations only: nothing in the game uses them at run time.
using System;

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
        Success = 1,
        SuccessWithStale = 2,
        LicenseCheckFailed = -1,
        InternalError = -2,
        NotAuthorized = -3,
        VersionUpdateRequired = -4,
        Timeout = -5
    }

    public interface OnStateLoadedListener
    {
        void OnStateLoaded(bool success, int slot, byte[] data);
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
        void OnStateSaved(bool success, int slot);
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    // (The real interface also has Visibility, an EventVisibility, which is declared in src.)
    public interface IEvent
    {
        string Id { get; }
        string Name { get; }
        string Description { get; }
        string ImageUrl { get; }
        ulong CurrentCount { get; }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
        public string InvitationId { get; private set; }
    }

    public class TurnBasedMatch
    {
        public string MatchId { get; private set; }
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
        public string EndpointId { get; private set; }
        public string Name { get; private set; }
        public string ServiceId { get; private set; }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
        public bool IsDescriptionUpdated { get; private set; }
        public string UpdatedDescription { get; private set; }
        public bool IsPlayedTimeUpdated { get; private set; }
        public TimeSpan? UpdatedPlayedTime { get; private set; }
    }
}
