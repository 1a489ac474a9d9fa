namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Gets access to Player Stats.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// Loads player stats; forceReload picks a reload over cached data.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient apiClient, bool forceReload);
    }
}
