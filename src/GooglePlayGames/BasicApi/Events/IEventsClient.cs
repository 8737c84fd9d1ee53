namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class to define various event properties.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// The event is not shown in the UI, but is collected by those calling FetchAll().
        /// </summary>
        Hidden = 1,


        /// <summary>
        /// The event is shown in the UI and collected by those calling FetchAll().
        /// </summary>
        Revealed = 2
    }

    /// <summary>
    /// An interface for the Events API. In order for GetEvents to return a 
    /// useful values the user must have previously played the game with events 
    /// incremented.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all of the events available to the current player.
        /// </summary>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a specific event available to the current player.
        /// </summary>
        void FetchEvent(DataSource source, string eventId,
                        Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increment an event for the currently authenticated user.
        /// </summary>
        /// <param name="eventId">The ID of the event to increment.</param>
        /// <param name="stepsToIncrement">Number of steps to increment. Must be non-negative.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
