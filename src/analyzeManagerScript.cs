using GooglePlayGames;

/// <summary>
/// Counts the game's events on the game service.
/// </summary>
public static class analyzeManagerScript
{
    /// <summary>
    /// A lost level adds 1 to the failed event.
    /// </summary>
    public static void checkCountLose()
    {
        PlayGamesPlatform.Instance.Events.IncrementEvent(GPGSIds.event_quantidade_de_failed, 1);
    }
}
