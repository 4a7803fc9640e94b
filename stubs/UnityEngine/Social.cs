// Stand-in for the engine: the Social API and its platform interfaces.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// The signed-in player of a social platform.
    /// </summary>
    public interface ILocalUser
    {
        string userName { get; }

        Texture2D image { get; }

        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    /// <summary>
    /// A social platform: scores, achievements and their screens.
    /// </summary>
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ShowAchievementsUI();

        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Passes each call to the Active platform. With no platform, calls do nothing and callbacks
    /// get false. Host.Reset clears Active.
    /// </summary>
    public static class Social
    {
        static Social()
        {
            Host.Resetting += () => Active = null;
        }

        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser
        {
            get { return Active != null ? Active.localUser : null; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active == null)
            {
                callback?.Invoke(false);
                return;
            }
            Active.ReportScore(score, board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (Active == null)
            {
                callback?.Invoke(false);
                return;
            }
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active?.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active?.ShowLeaderboardUI();
        }
    }
}
