using System;
using System.Linq;
using System.Text.RegularExpressions;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts from a clean engine and empty saved data, drives the example's scenes with
    /// its commands, and fails when a script logged an error.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected GameTest()
        {
            Host.Reset();
        }

        public void Dispose()
        {
            string[] errors = Host.Logs.Where(l => l.StartsWith("Error")).ToArray();
            Host.Reset();
            Assert.True(errors.Length == 0, string.Join("\n", errors));
        }

        /// <summary>
        /// From the splash scene to the main menu.
        /// </summary>
        protected static void Start(bool clearPrefs = false)
        {
            Scenes.Register(clearPrefs);
            Host.LoadScene("Splash");
            Do("wait 5.3");
        }

        /// <summary>
        /// Unlocks levels up to this one, which the main menu then selects, and plays it.
        /// </summary>
        protected static void StartLevel(int level)
        {
            PlayerPrefs.SetInt("UnLockedLevels", level + 1);
            Start();
            Do("call UIHandler PlayGame", "wait 0.8");
        }

        protected static string Do(params string[] commands)
        {
            return string.Concat(commands.Select(Commands.Execute));
        }

        /// <summary>
        /// Holds Fire for the given time, aiming at the target every 0.1 s while it is there.
        /// </summary>
        protected static void Shoot(string target, float seconds)
        {
            Do("press Fire");
            for (int i = 0; i < Math.Round(seconds * 10); i++)
            {
                if (GameObject.Find(target) != null)
                {
                    Do("look " + target);
                }
                Do("wait 0.1");
            }
            Do("release Fire");
        }

        protected static T Find<T>(string name)
        {
            return GameObject.Find(name).GetComponent<T>();
        }

        protected static int AdsShown()
        {
            return Host.Logs.Count(l => Regex.IsMatch(l, @"^\[(AdMob|Chartboost|UnityAds)\] (Interstitial|Rewarded video|Video) shown"));
        }
    }
}
