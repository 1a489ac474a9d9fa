namespace GooglePlayGames.BasicApi
{
    using System;
    using GooglePlayGames.Native.PInvoke;

    /// <summary> Indicates the source of the data you are requesting. </summary> 
    public enum DataSource {
        /// <summary> Return a locally cached version of the data (if available) or 
        /// refetch from the service.</summary> 
        ReadCacheOrNetwork = 0,
        /// <summary> Always fetch a remote copy of the data.</summary> 
        ReadNetworkOnly = 1,
    }

    /// <summary> Specifies how the popups from Google Play Games should be 
	/// gravitated on screen. Useful when there are platform UI elements
    /// at the default locations.From android <see cref="https://developers.google.com/android/reference/com/google/android/gms/games/Games.GamesOptions.Builder#setShowConnectingPopup(boolean,%20int)"/> 
    public enum Gravity {
        /// <summary> Place the services popups in the top of the screen.</summary>
        TOP = 0x30,
        /// <summary> Place the services popups in the bottom of the screen.</summary> 
        BOTTOM = 0x50,
        /// <summary> Place the services popups in the left of the screen.</summary>
        LEFT = 0x03,
        /// <summary> Place the services popups in the right of the screen.</summary>
        RIGHT = 0x05,
        /// <summary> Place the services popups in the center horizontally at the bottom
		/// of the screen.</summary>
        CENTER_HORIZONTAL = 0x01,
    }

    /// <summary> Callback type for invitations. </summary>
    ///
    /// <param name="invitation"> The invitation. </param>
    /// <param name="shouldAutoAccept"> If true, you should accept the invitation
    ///                                  immediately because you are using auto-match
    ///                                  to start a game right away. </param>
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
                                              bool shouldAutoAccept);

    /// <summary> Leaderboard collection types. Used when showing the standard leaderboard
    /// UI. </summary>
    public enum LeaderboardCollection {
        /// <summary> Show public leaderboards from all players. </summary>
        Public = 1,
        /// <summary> Show leaderboard of only social connections </summary>
        Social = 2,
    }

    /// <summary>
    /// Type of where a leaderboard ranks should start from.
    /// <summary>
    public enum LeaderboardStart {
        /// <summary> Scrolled to top. </summary> 
        TopScores = 1, 
        /// <summary> Scrolled to player. </summary>
        PlayerCentered = 2, 
    }

    /// <summary>
    /// Leaderboard time span.
    /// <summary>
    public enum LeaderboardTimeSpan {
        /// <summary> Daily. </summary> 
        Daily = 1,  
        /// <summary> Weekly. </summary>
        Weekly = 2,  
        /// <summary> All time. </summary>
        AllTime = 3,  
    }

    /// <summary>
    /// Video capture modes.
    /// <summary>
    public enum VideoCaptureMode {
        /// <summary> Stream captured video in 720p and save to a file. </summary>
        File = 0,
        /// <summary> Stream captured video in 720p and reduced network bandwidth. </summary>
        Stream = 1,
        /// <summary> Unknown </summary>
        Unknown = -1
    }

     /// <summary>
    /// Video capture overlay states.
    /// <summary>
    public enum VideoCaptureOverlayState {
        /// <summary> Shown to the player. </summary>
        Shown = 1,
        /// <summary> Player has selected a game. </summary>
        Started = 2,
        /// <summary> Video recording paused. </summary>
        Stopped = 3,
        /// <summary> Sharing overlay dismissed. </summary>
        Dismissed = 4,
        /// <summary> Unknown </summary>
        Unknown = -1
    }

    /// <summary>
    /// Video quality levels; Unknown is -1, outside the 0 to 3 range.
    /// </summary>
    public enum VideoQualityLevel {
        /// <summary> Standard definition video (480p)</summary>
        SD = 0,
        /// <summary> High definition video (720p).</summary>
        HD = 1,
        /// <summary> Extra high definition video (1080p).</summary>
        XHD = 2,
        /// <summary> Full high definition video (2160p).</summary>
        FullHD = 3,
        /// <summary> Unknown</summary>
        Unknown = -1
    }
}
