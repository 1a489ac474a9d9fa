// Stands in for the game-service plug-in's platform object. The game service is a sign-in service
// that is not here: its events client only counts the increments of each event, in this process,
// and prints each increment with the event's new count.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public IEventsClient Events { get; } = new EventsCounter();
    }

    class EventsCounter : IEventsClient
    {
        readonly Dictionary<string, ulong> counts = new Dictionary<string, ulong>();

        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            counts[eventId] = counts.GetValueOrDefault(eventId) + stepsToIncrement;
            Console.WriteLine("Event " + eventId + " " + counts[eventId]);
        }

        public void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback) =>
            callback(ResponseStatus.Success, new CountedEvent(eventId, counts.GetValueOrDefault(eventId)));

        public void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback) =>
            callback(ResponseStatus.Success, counts.Select(c => (IEvent)new CountedEvent(c.Key, c.Value)).ToList());

        class CountedEvent : IEvent
        {
            public CountedEvent(string id, ulong count)
            {
                Id = id;
                CurrentCount = count;
            }

            public string Id { get; }
            public ulong CurrentCount { get; }
        }
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
        string Id { get; }
        ulong CurrentCount { get; }
    }
}
