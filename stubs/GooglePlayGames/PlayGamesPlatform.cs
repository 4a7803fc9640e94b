// Stand-in for the Play Games plugin (GooglePlayGames): the social platform, kept in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// The games service as the engine's social platform. Sign-in succeeds unless RefuseSignIn is
    /// set; achievement progress, increments and the best score per board are kept in memory.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        /// <summary>
        /// Host/test switch: sign-in is refused while this is set.
        /// </summary>
        public static bool RefuseSignIn;

        /// <summary>
        /// The highest progress reported per achievement id.
        /// </summary>
        public static readonly Dictionary<string, double> AchievementProgress = new Dictionary<string, double>();

        /// <summary>
        /// The steps incremented per achievement id, summed.
        /// </summary>
        public static readonly Dictionary<string, int> AchievementSteps = new Dictionary<string, int>();

        /// <summary>
        /// The best score reported per leaderboard id.
        /// </summary>
        public static readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();

        private static PlayGamesPlatform instance;

        private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        static PlayGamesPlatform()
        {
            Host.Resetting += () =>
            {
                instance = null;
                RefuseSignIn = false;
                AchievementProgress.Clear();
                AchievementSteps.Clear();
                BestScores.Clear();
            };
        }

        /// <summary>
        /// The platform, made on first use if InitializeInstance was not called.
        /// </summary>
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        /// <summary>
        /// Makes the platform the engine's social platform.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            double kept;
            if (!AchievementProgress.TryGetValue(achievementID, out kept) || progress > kept)
            {
                AchievementProgress[achievementID] = progress;
            }
            if (callback != null)
            {
                callback(true);
            }
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            int kept;
            AchievementSteps.TryGetValue(achievementID, out kept);
            AchievementSteps[achievementID] = kept + steps;
            if (callback != null)
            {
                callback(true);
            }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long kept;
            if (!BestScores.TryGetValue(board, out kept) || score > kept)
            {
                BestScores[board] = score;
            }
            if (callback != null)
            {
                callback(true);
            }
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("[PlayGames] Achievements:");
            foreach (KeyValuePair<string, double> pair in AchievementProgress)
            {
                Debug.Log("[PlayGames]   " + pair.Key + ": " + pair.Value + "%");
            }
            foreach (KeyValuePair<string, int> pair in AchievementSteps)
            {
                Debug.Log("[PlayGames]   " + pair.Key + ": " + pair.Value + " steps");
            }
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("[PlayGames] Leaderboards:");
            foreach (KeyValuePair<string, long> pair in BestScores)
            {
                Debug.Log("[PlayGames]   " + pair.Key + ": " + pair.Value);
            }
        }
    }

    /// <summary>
    /// The signed-in player: a fixed name and a blank 80x80 picture once signed in.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        private bool signedIn;
        private Texture2D picture;

        public string userName
        {
            get { return signedIn ? "Player" : string.Empty; }
        }

        public Texture2D image
        {
            get { return picture; }
        }

        public bool authenticated
        {
            get { return signedIn; }
        }

        /// <summary>
        /// Signs in on a later frame, as the service answers, unless PlayGamesPlatform.RefuseSignIn
        /// is set.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            StubFrames.Later(() =>
            {
                signedIn = !PlayGamesPlatform.RefuseSignIn;
                picture = signedIn ? new Texture2D(80, 80) : null;
                Debug.Log("[PlayGames] Sign-in " + (signedIn ? "succeeded as Player" : "refused"));
                if (callback != null)
                {
                    callback(signedIn);
                }
            });
        }
    }
}
