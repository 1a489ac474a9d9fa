namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Gets access to Player Stats.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// Loads player stats; the bool picks a forced reload over cached data.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
