using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    // Visibility of an event. Used only in quests.
    public enum EventVisibility
    {
        /// <summary>
        /// Starts at 1, so default(EventVisibility) is 0 and is not a named member.
        /// </summary>
        Hidden = 1, // Event exists but has not been revealed to the player.
        Revealed = 2 /*< Event exists and has been revealed to the player.*/,
    };

    /// <summary>
    /// Results arrive through callbacks with a ResponseStatus rather than as return values.
    /// IncrementEvent takes a uint, so a negative step cannot be passed.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all Events defined.
        /// </summary>
        /// <param name="source">Where to read the data from.</param>
        /// <param name="callback">The callback to invoke when the
        /// operation is complete.</param>
        void FetchAllEvents(DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the specified Event.
        /// </summary>
        /// <param name="source">Where to read the data from.</param>
        /// <param name="eventId">EventId of the event to fetch.</param>
        /// <param name="callback">The callback to invoke when the
        /// operation is complete.</param>
        void FetchEvent(DataSource source, string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified Event by a specified number of steps.
        /// </summary>
        /// <param name="eventId">Event to increment.</param>
        /// <param name="stepsToIncrement">Number of steps to increment the
        /// event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
