namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Class to define quest milestone state.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// Values start at 1, so a default zero MilestoneState matches no named state.
        /// </summary>
        NotStarted =
            1, // The milestone hasn't started yet.

        NotCompleted =
            2, // The player hasn't completed this milestone yet.

        CompletedNotClaimed =
            3, // The player has completed this milestone but hasn't claimed it yet.

        /// <summary>
        /// Values rise with progress from 1 to 4, so a check like &gt;= CompletedNotClaimed covers
        /// every finished milestone.
        /// </summary>
        Claimed =
            4 // The player has claimed for this milestone already.
    }

    /// <summary>
    /// Impacts the return value of Quests.AcceptQuest
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The call was successful.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The quest was not accepted because there was a problem with the provided data.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// The quest was not accepted because of an internal error.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The quest was not accepted because the request was either unauthenticated or the user
        /// is ineligible for the quest.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The quest was not accepted because the call timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The quest was not accepted because the quest is no longer available.
        /// </summary>
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The quest was not accepted because the quest has not started.
        /// </summary>
        QuestNotStarted = 6,
    }

    /// <summary>
    /// Impacts the return value of Quests.ClaimMilestone.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The call was successful.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The milestone was not claimed because there was a problem with the provided data.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// The milestone was not claimed because of an internal error.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The milestone was not claimed because the request was either unauthenticated or the user
        /// is ineligible for the quest.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The milestone was not claimed because the call timed out.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The milestone was not claimed because the milestone has already been claimed.
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// The milestone was not claimed because the claim request failed.
        /// </summary>
        MilestoneClaimFailed = 6,
    }

    /// <summary>
    /// Defines the various states that a quest can be in.
    /// </summary>
    public enum QuestState
    {
        /// <summary> The quest hasn't started yet. </summary>
        Upcoming = 1,

        /// <summary> The quest isn't yet accepted, but the player can start. </summary>
        Open = 2,

        /// <summary> The quest is accepted. </summary>
        Accepted = 3,

        /// <summary> The quest is completed on the server. </summary>
        Completed = 4,

        /// <summary> The quest hasn't been open for the player. </summary>
        Expired = 5,

        /// <summary> The quest has failed. </summary>
        Failed = 6
    }
}
