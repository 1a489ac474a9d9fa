namespace GooglePlayGames.BasicApi.Events {
    using System;
    using System.Collections.Generic;

    /// <summary> Current visibility state of an event </summary>
    public enum EventVisibility {
        /// <summary> Visibility for an event is currently hidden </summary>
        Hidden = 1,
       /// <summary> Visibility for an event is currently shown </summary>
        Revealed = 2,
    }

    /// <summary>
    /// Event access. IncrementEvent adds steps to an event id from the developer console, and the
    /// fetch methods answer through callbacks.
    /// </summary>
    public interface IEventsClient 
    {
        /// Fetches all the events with the option specified by customQueryOptions parameter.
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>>
                            callback);

        /// Fetches a specific events based on the eventId with option specified by customQueryOptions Call with 
        ///  eventId is made async
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus,
                             IEvent> callback);

        /// Increments the event by the specified amount. The event id is the id obtained from 
        /// the developer console. Call with eventId is
        ///  made async
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
