/*
 * Pins the rules the menus and game rest on: failed videos count nothing, upgrades are paid tier
 * by tier, level unlocks only move forward, a zombie scores again after a delay and the games
 * service reports only while signed in. Each test sets its preconditions directly in PlayerPrefs
 * or on the managers.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using ZombieGame;

namespace Tests
{
    /// <summary>
    /// The rules and error paths that the menus and the game rest on.
    /// </summary>
    public class RuleTests : GameTest
    {
        [Fact]
        public void SkippedOrFailedVideosSaySoAndCountNothing()
        {
            PlayerPrefs.SetInt("WatchVideo1", 2);
            Start();
            // Skipped and failed videos each show their own dialog and leave the count at 3.
            string shown = Do("ad Skipped", "call RemoveAds RemoveAds", "ad Failed", "call RemoveAds RemoveAds", "screen");
            Assert.Contains("DialogText: Ads loading skipped, Please try again later...", shown);
            Assert.Contains("DialogText: Ads loading failed, Please try again later...", shown);
            Assert.Contains("RemoveAdsCount: 3", shown);
            // A skipped gun video leaves WatchVideo1 at 2.
            Do("call UIHandler ShowGunData 1", "click GunPurchase", "ad Skipped", "click GunConfirm");
            Assert.Equal(2, PlayerPrefs.GetInt("WatchVideo1"));
            Assert.False(AdsManagerManual.AdsManager.Instance.AdsPurchased);
        }

        [Fact]
        public void UpgradesChargeEachTierOnceUpToTheLastAndNeedEnoughCurrency()
        {
            Start();
            // The first tier takes 350 of 1000, so the second shows 650, exactly the rest, and
            // buying it leaves 0 with indexOfUpgrade at 2.
            Do("call UIHandler OpenMenu Players", "wait 2", "call UIHandler ShowPlayerData 0", "click PlayerUpgrade0Button", "call UIHandler ShowPlayerData 0");
            Assert.Contains("PlayerUpgrade0Price: 650", Do("screen"));
            Assert.Contains("Currency: $ 0", Do("click PlayerUpgrade0Button", "screen"));
            PlayerDataInventory data = Find<BrasaRia.Scripts.UIHandler>("UIHandler")._playerDataInventory;
            Assert.Equal(2, data.Players[0].upgrades[0].indexOfUpgrade);
            // With 0 currency the next upgrade is refused, nothing is charged and a message is
            // logged.
            Do("click PlayerUpgrade1Button");
            Assert.Equal(0, data.totalCurrency);
            Assert.Equal(0, data.Players[0].upgrades[1].indexOfUpgrade);
            Assert.Contains("Sorry! Not enought currency", Host.Logs);
            // After 5000 is credited the last two tiers cost 1000 together, leaving 4000 with the
            // upgrade full.
            data.PurchasedItem("cash_5000");
            Do("click PlayerUpgrade0Button", "click PlayerUpgrade0Button");
            Assert.True(data.Players[0].upgrades[0].isFullyUpgraded);
            Assert.Equal(4000, data.totalCurrency);
        }

        [Fact]
        public void ReplayingAClearedLevelUnlocksNothingNew()
        {
            PlayerPrefs.SetInt("UnLockedLevels", 2);
            PlayerDataInventory data = Resources.Load<PlayerDataInventory>("PlayerData");
            // With 2 stored, clearing level 0 changes nothing and level 2 stays locked; clearing
            // level 1 raises it to 3.
            data.unlockLevel(0);
            Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevels"));
            Assert.True(data.isLocked(2));
            data.unlockLevel(1);
            Assert.Equal(3, PlayerPrefs.GetInt("UnLockedLevels"));
            Assert.False(data.isLocked(2));
        }

        [Fact]
        public void ZombieScoresAgainOnAHitAfterTwoSeconds()
        {
            StartLevel(0);
            Shoot("Zombie1Body", 0.1f);
            int first = GameController.Instance.scorePoints;
            Assert.True(first > 0);
            // The second hit comes more than two seconds after the first so it scores again; two
            // body shots leave the zombie alive.
            Do("wait 2.5");
            Shoot("Zombie1Body", 0.1f);
            Assert.True(GameController.Instance.scorePoints > first);
            Assert.False(Find<MadZombie>("Zombie1").isDead);
        }

        [Fact]
        public void GamesServiceReportsOnlyWhileSignedInAndTheTotalNeverDrops()
        {
            PlayGamesPlatform.RefuseSignIn = true;
            Start();
            // While sign-in is refused, score, achievements and steps are all dropped rather than
            // reported.
            GPGSHandler.Instance.addScorePoints(300);
            GPGSHandler.Instance.addSimpleAchievement("Sniper");
            GPGSHandler.Instance.AddEnemyKilledAchievement(false, true, "Sniper", 1);
            Assert.Empty(PlayGamesPlatform.BestScores);
            Assert.Empty(PlayGamesPlatform.AchievementProgress);
            Assert.Empty(PlayGamesPlatform.AchievementSteps);
            // The stored total keeps the larger value: 200 after 300 leaves 300, while 400 raises
            // it.
            GPGSHandler.Instance.setTotalScore(200);
            Assert.Equal(300, GPGSHandler.Instance.getTotalScorePoints());
            GPGSHandler.Instance.setTotalScore(400);
            Assert.Equal(400, GPGSHandler.Instance.getTotalScorePoints());
            PlayGamesPlatform.RefuseSignIn = false;
            GPGSHandler.Instance.Connect();
            // A tenth of a second lets the sign-in finish.
            Do("wait 0.1");
            GPGSHandler.Instance.addSimpleAchievement("Shotgun");
            // The "Shotgun" name posts no achievement progress.
            Assert.Empty(PlayGamesPlatform.AchievementProgress);
            GPGSHandler.Instance.AddEnemyKilledAchievement(false, false, "Machine Gun", 2);
            // A machine gun kill of 2 adds 2 steps, and with both flags false the head shot
            // achievement gets no entry.
            Assert.Equal(2, PlayGamesPlatform.AchievementSteps[GPGSIds.achievement_kill_100_enemies_with_machine_gun]);
            Assert.False(PlayGamesPlatform.AchievementSteps.ContainsKey(GPGSIds.achievement_kill_5_enemies_with_headshots));
        }
    }
}
