/*
 * Defines leaderboard query options and video-capture enums with explicit numeric values. The
 * leaderboard enums start at 1, and each video enum reserves -1 for Unknown.
 * VideoCaptureOverlayState has no 0, so its default value matches none of its names.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    };

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    };

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    };

    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1
    };

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3
    };

    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    };
}
