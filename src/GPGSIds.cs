/// <summary>
/// Holds the event id strings used for win and failure counts.
/// </summary>
public static class GPGSIds {
public const string event_quantidade_de_wins = "YOUR_EVENT_ID_WINS";
public const string event_quantidade_de_failed = "YOUR_EVENT_ID_FAILED";
}
