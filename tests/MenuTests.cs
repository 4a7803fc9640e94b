/*
 * Checks the splash screen, the main menu and the managers behind it: ads, dialogs, the in-app
 * store, sound, the games service and saved progress. Each test writes the PlayerPrefs it needs
 * before Start, so the scene reads those values on load. Do steps call methods, click controls and
 * wait, and the returned screen text is checked as "Name: value" entries. Ad outcomes are set in
 * advance with "ad Skipped" or "ad Failed" steps, and Host.Logs is cleared before any step whose
 * log lines are checked.
 */
using System.IO;
using System.Linq;
using AdsManagerManual;
using BrasaRia.Scripts;
using DialogueManagerManual;
using DialogueManagerManual.Dialogues;
using GooglePlayGames;
using InAppManagerManual;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the splash screen and the main menu do.
    /// </summary>
    public class MenuTests : GameTest
    {
        [Fact]
        public void SplashOpensTheLoadingScreenAfterFiveSecondsThenTheMainMenu()
        {
            // Scenes are registered before loading Splash directly instead of going through Start.
            Example.Scenes.Register(false);
            Host.LoadScene("Splash");
            // At 4.9 seconds the loading screen has not appeared yet.
            Do("wait 4.9");
            Assert.DoesNotContain("LoadingPercent", Do("screen"));
            // At 5.06 seconds the loading screen shows a two-digit percentage followed by " %".
            Assert.Matches(@"LoadingPercent: \d\d %", Do("wait 0.16", "screen"));
            Assert.True(Find<Image>("LoadingBar").fillAmount > 0);
            // 0.3 seconds more is enough for loading to finish and open the main menu with its
            // starting $ 1000.
            Do("wait 0.3");
            Assert.Equal("ZombieMain", Host.SceneName);
            Assert.Contains("Currency: $ 1000", Do("screen"));
        }

        [Fact]
        public void ClearPrefsDataDeletesAllSavedDataFirst()
        {
            // These values are written before Start with clearPrefs so the test can tell they were
            // deleted.
            PlayerPrefs.SetInt("AdsPurchased", 1);
            PlayerPrefs.SetInt("WatchVideos", 1);
            Start(clearPrefs: true);
            Assert.False(AdsManager.Instance.AdsPurchased);
            Assert.Contains("RemoveAdsCount: 3", Do("screen"));
            // Clearing writes defaults: weapons 0 and 4 unlocked and WatchVideo1 at 1 or 2.
            Assert.Equal("UnLocked", PlayerPrefs.GetString("Weapon_0"));
            Assert.Equal("UnLocked", PlayerPrefs.GetString("Weapon_4"));
            Assert.InRange(PlayerPrefs.GetInt("WatchVideo1"), 1, 2);
        }

        [Fact]
        public void DialogShowsUnderTheCurrentCanvasAndAcceptGrowsAndRemovesIt()
        {
            Start();
            DialogueManager.Instance.ShowDialogueBox("Hello", "A message");
            GameObject box = GameObject.Find("DialogBox(Clone)");
            Assert.Same(GameObject.Find("Canvas").transform, box.transform.parent);
            // The text is checked after 0.6 seconds, once the box has opened.
            string shown = Do("wait 0.6", "screen");
            Assert.Contains("DialogTitle: Hello", shown);
            Assert.Contains("DialogText: A message", shown);
            // 0.4 seconds after Accept the box has scaled past 1, and 0.2 seconds later it is
            // destroyed, which Unity's overloaded equality reports as null.
            Do("click Accept", "wait 0.4");
            Assert.True(box.GetComponent<DialogueBox>().myBox.localScale.x > 1f);
            Do("wait 0.2");
            Assert.True(box == null);
        }

        [Fact]
        public void MainMenuFadesMenusExitsOpensTheStoreAndShowsTheBannerOnTheMainScreenOnly()
        {
            Start();
            Host.Logs.Clear();
            // Opening a menu fades it fully in, leaves other menus at alpha 0 and hides the
            // banner.
            Do("call UIHandler OpenMenu Levels", "wait 2");
            Assert.Equal(1f, Find<CanvasGroup>("Levels").alpha);
            Assert.Equal(0f, Find<CanvasGroup>("Store").alpha);
            Assert.Contains(Host.Logs, l => l.StartsWith("[AdMob] Banner hidden"));
            Host.Logs.Clear();
            // ExitGame with false returns to the main screen: the menu fades out and the banner is
            // shown again.
            Do("call UIHandler ExitGame false");
            Assert.Equal(0f, Find<CanvasGroup>("Levels").alpha);
            Assert.Contains(Host.Logs, l => l.StartsWith("[AdMob] Banner shown"));
            Do("call UIHandler MoreGames");
            // Opening the store page is seen only through its log line.
            Assert.Contains(Host.Logs, l => l.StartsWith("Open URL: https://play.google.com/store/apps/developer"));
            Assert.False(Host.QuitRequested);
            // ExitGame with true requests quitting the application.
            Do("call UIHandler ExitGame true");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void LevelSelectShowsLockedAndUnlockedLevelsAndPlayLoadsTheGameWithOneAd()
        {
            // The saved head shots and score for level 0 are what its details must show.
            PlayerPrefs.SetInt("HeadShots_0", 4);
            PlayerPrefs.SetInt("ScorePoints_0", 321);
            Start();
            // With nothing cleared, level 1 is locked: its name carries ":Locked" and the start
            // button is disabled.
            Do("call UIHandler OpenMenu Levels", "call UIHandler ShowLevelDetails 1", "wait 2");
            Assert.Contains("LevelName: Silent Rooftops :Locked", Do("screen"));
            Assert.False(Find<Button>("StartLevel").interactable);
            string shown = Do("call UIHandler ShowLevelDetails 0", "wait 2", "screen");
            // The trailing newline shows the name ends there with no ":Locked" suffix.
            Assert.Contains("LevelName: Dead Streets\n", shown);
            Assert.Contains("LevelHeadShots: 4", shown);
            Assert.Contains("LevelScore: 321", shown);
            Assert.Contains("LevelDescription: The town has fallen. Clear the streets and find a way out.\n", shown);
            Assert.True(Find<Button>("StartLevel").interactable);
            Assert.Equal(0, PlayerPrefs.GetInt("SelectedLevel"));
            Host.Logs.Clear();
            // Playing loads the game scene and shows exactly one ad.
            Do("call UIHandler PlayGame", "wait 0.5");
            Assert.Equal("ZombieGame", Host.SceneName);
            Assert.Equal(1, AdsShown());
        }

        [Fact]
        public void GunShopUnlocksAGunAfterItsVideosAndTheGameHasItUnlocked()
        {
            // Two videos remain to be watched for weapon 1.
            PlayerPrefs.SetInt("WatchVideo1", 2);
            Start();
            Do("call UIHandler OpenMenu GunSelection", "call UIHandler ShowGunData 0", "wait 2");
            // Weapon 0 is owned from the start, so no video is asked for.
            Assert.Contains("GunVideoMsg: You have already purchased this item", Do("screen"));
            string shown = Do("call UIHandler ShowGunData 1", "screen");
            Assert.Contains("GunName: Double Glock", shown);
            Assert.Contains("GunDescription: Two pistols, twice the bullets.", shown);
            Assert.Contains("GunUpgrade0Title: Damage", shown);
            Assert.Contains("GunVideoMsg: Watch Video 2 time to get it.", shown);
            Assert.Contains("GunPurchaseLabel: Watch Video", shown);
            // Showing a gun spawns its preview model.
            Assert.NotNull(GameObject.Find("GunModel1(Clone)"));
            // Each confirm watches one video, taking the count from 2 to 1, and the next confirm
            // unlocks the weapon.
            Do("click GunPurchase", "click GunConfirm");
            Assert.Equal(1, PlayerPrefs.GetInt("WatchVideo1"));
            Assert.Contains("GunVideoMsg: Watch Video 1 time to get it.", Do("screen"));
            Do("click GunConfirm");
            Assert.Equal("UnLocked", PlayerPrefs.GetString("Weapon_1"));
            Assert.Contains("GunVideoMsg: You have already purchased this item", Do("screen"));
            // Unlocking reports the purchase achievement as fully complete.
            Assert.Equal(100.0, PlayGamesPlatform.AchievementProgress[GPGSIds.achievement_purchase_double_glock]);
            // The unlock carries into the game scene, where weapon 1 is in the unlocked list and
            // its menu item is unlocked.
            Do("call UIHandler PlayGame", "wait 0.8");
            Assert.Contains(1, Object.FindObjectOfType<WeaponSelection>().unlockedWeapons);
            Assert.True(Find<WeaponItem>("Weapon1").isUnlocked);
        }

        [Fact]
        public void PlayerUpgradeSpendsTheShownPriceAndTheMenuShowsTheNewTotal()
        {
            Start();
            string shown = Do("call UIHandler OpenMenu Players", "call UIHandler ShowPlayerData 0", "wait 2", "screen");
            Assert.Contains("PlayerName: Jack", shown);
            Assert.Contains("PlayerUpgrade0Title: Stamina", shown);
            // The first tier costs 350 of the starting 1000, leaving 650.
            Assert.Contains("PlayerUpgrade0Price: 350", shown);
            Assert.Contains("Currency: $ 650", Do("click PlayerUpgrade0Button", "screen"));
            // Playing a level and taking a rest returns to the menu with the spent currency kept.
            Do("call UIHandler PlayGame", "wait 0.8", "call GameController LevelPause", "call LevelPausePanel TakeRest", "wait 0.5");
            Assert.Contains("Currency: $ 650", Do("screen"));
            Do("call UIHandler OpenMenu Players", "call UIHandler ShowPlayerData 0", "wait 2", "click PlayerUpgrade0Button");
            // Assert.Single fails if the press after the round trip logs "Added: 0" more than
            // once.
            Assert.Single(Host.Logs, l => l == "Added: 0");
        }

        [Fact]
        public void InAppStoreTellsAnUnpaidPurchaseAndCreditsAPaidOne()
        {
            Start();
            string shown = Do("call UIHandler OpenMenu Store", "call UIHandler ShowInAppData", "wait 2", "screen");
            Assert.Contains("InApp0Name: Pocket Cash", shown);
            Assert.Contains("InApp0Price: $0.99", shown);
            Assert.Contains("InApp0Reward: 5000", shown);
            // Without a paid flag the buy ends in a Sorry dialog and the currency stays at 1000.
            shown = Do("click InApp0Buy", "screen");
            Assert.Contains("DialogTitle: Sorry", shown);
            Assert.Contains("DialogText: Purchase of cash_5000 was not paid", shown);
            Assert.Contains("Currency: $ 1000", shown);
            // NextPurchasePaid makes the next buy succeed, crediting 5000 for a total of 6000.
            OpenIAB.NextPurchasePaid = true;
            Assert.Contains("Currency: $ 6000", Do("click InApp0Buy", "screen"));
            Assert.Equal("$0.99", InAppManager.Instance.getLocalizedPrice("cash_5000"));
            InAppManager.Instance.QueryProduct("cash_5000");
            // Consuming the product shows the consume success dialog.
            InAppManager.Instance.ConsumeProduct("cash_5000");
            Assert.Contains("DialogText: consume Purchase Succeeded: Purchase cash_5000", Do("screen"));
        }

        [Fact]
        public void SoundTogglesSaveAndSetTheMixerAndTheSavedChoiceIsRestored()
        {
            // Sound saved as off makes both toggles start off and the Master group sit at -80.
            PlayerPrefs.SetInt("GameSound", 0);
            Start();
            UIHandler ui = Find<UIHandler>("UIHandler");
            float level;
            Assert.False(Find<Toggle>("SoundToggle").isOn);
            Assert.False(Find<Toggle>("MusicToggle").isOn);
            Assert.True(ui.audiosGroup.audioMixer.GetFloat("Master", out level) && level == -80);
            // Turning sound on saves sound and music as on, turns the music toggle on and sets the
            // Zombie group to -10.
            Do("click SoundToggle");
            Assert.Equal(1, PlayerPrefs.GetInt("GameSound"));
            Assert.Equal(1, PlayerPrefs.GetInt("GameMusic"));
            Assert.True(Find<Toggle>("MusicToggle").isOn);
            Assert.True(ui.audiosGroup.audioMixer.GetFloat("Zombie", out level) && level == -10);
            // Turning music off saves 0 and lowers the Environment group to -80.
            Do("click MusicToggle");
            Assert.Equal(0, PlayerPrefs.GetInt("GameMusic"));
            Assert.True(ui.audiosGroup.audioMixer.GetFloat("Environment", out level) && level == -80);
        }

        [Fact]
        public void GamesPanelShowsTheConnectedPlayerAndOpensTheServiceScreens()
        {
            Start();
            string shown = Do("screen");
            Assert.Contains("ProfileName: Player", shown);
            Assert.Contains("ProfileStatus: Connected", shown);
            Assert.Contains("ProfileScore: Online Score: 0", shown);
            Assert.NotNull(Find<Image>("ProfileImage").overrideSprite);
            // The leaderboard and achievement screens are seen only through their log lines.
            Do("call GamesPanel OpenProfile", "call GamesPanel showAchievementUI");
            Assert.Contains("[PlayGames] Leaderboards:", Host.Logs);
            Assert.Contains("[PlayGames] Achievements:", Host.Logs);
        }

        [Fact]
        public void GamesPanelShowsTheOfflineScoreAndRetriesTheSignIn()
        {
            // Sign-in is refused, so the panel falls back to the saved TotalScorePoints of 250.
            PlayGamesPlatform.RefuseSignIn = true;
            PlayerPrefs.SetInt("TotalScorePoints", 250);
            Start();
            string shown = Do("screen");
            Assert.Contains("ProfileStatus: Disconnected", shown);
            Assert.Contains("ProfileScore: Offline Score: 250", shown);
            PlayGamesPlatform.RefuseSignIn = false;
            // With sign-in allowed, opening the profile retries it and the same 250 becomes the
            // online score.
            shown = Do("call GamesPanel OpenProfile", "wait 0.1", "screen");
            Assert.Contains("ProfileStatus: Connected", shown);
            Assert.Contains("ProfileScore: Online Score: 250", shown);
            // After the handler is destroyed and the menu reloaded, opening the profile leaves it
            // Disconnected.
            Object.Destroy(GPGSHandler.Instance.gameObject);
            Do("wait 0.1");
            Host.LoadScene("ZombieMain");
            Assert.Contains("ProfileStatus: Disconnected", Do("wait 0.1", "call GamesPanel OpenProfile", "screen"));
        }

        [Fact]
        public void RemovingAdsTakesThreeFinishedVideosThenRemovesAdsForGood()
        {
            Start();
            // Each finished video lowers the count from 3; the first leaves 2 and a dialog asking
            // for two more.
            string shown = Do("call RemoveAds RemoveAds", "screen");
            Assert.Contains("RemoveAdsCount: 2", shown);
            Assert.Contains("DialogText: Watch Video 2 times to remove ads", shown);
            // The third video removes ads: the flag is set, saved as 1, and the achievement
            // reaches 100.
            shown = Do("call RemoveAds RemoveAds", "call RemoveAds RemoveAds", "screen");
            Assert.Contains("DialogText: You have successfully removes all ads", shown);
            Assert.True(AdsManager.Instance.AdsPurchased);
            Assert.Equal(1, PlayerPrefs.GetInt("AdsPurchased"));
            Assert.Equal(100.0, PlayGamesPlatform.AchievementProgress[GPGSIds.achievement_remove_ads]);
            Do("wait 0.02");
            Assert.Null(GameObject.Find("RemoveAds"));
            Host.Logs.Clear();
            // With ads removed, opening menus shows no ad and the last banner message is a hide.
            Do("call UIHandler OpenMenu Levels", "call UIHandler OpenMenu GunSelection");
            Assert.Equal(0, AdsShown());
            Assert.Equal("[AdMob] Banner hidden: admob-banner", Host.Logs.Last(l => l.StartsWith("[AdMob] Banner")));
        }

        [Fact]
        public void AdsManagerShowsOneAdPerPlacementReportsRewardsAndNoneOnceRemoved()
        {
            Start();
            Host.Logs.Clear();
            // Each placement shows one interstitial from its own network: AdMob on the home
            // screen, Chartboost on the menu screen.
            Do("call AdsManager OnHome");
            Assert.Equal(1, AdsShown());
            Assert.Contains(Host.Logs, l => l.StartsWith("[AdMob] Interstitial shown"));
            Do("call AdsManager OnMenuScreen");
            Assert.Equal(2, AdsShown());
            Assert.Contains(Host.Logs, l => l.StartsWith("[Chartboost] Interstitial shown"));

            string reported = null;
            // The listener records each rewarded result as "type result value".
            AdsManager.OnRewardedVideo listener = (type, result, value) => reported = type + " " + result + " " + value;
            AdsManager.rewardedVideoCallBack += listener;
            Do("call AdsManager ShowRewardedManual");
            Assert.Equal("Cash Completed 100", reported);
            // The outcome set by an "ad" step applies to the next rewarded video.
            Do("ad Skipped", "call AdsManager ShowRewardedManual");
            Assert.Equal("Cash Skipped 100", reported);
            string shown = Do("ad Failed", "call AdsManager ShowRewardedManual", "screen");
            // rewardedVideoCallBack is static, so the listener is removed before the asserts can
            // fail, keeping it from reaching later tests.
            AdsManager.rewardedVideoCallBack -= listener;
            Assert.Equal("Cash Failed 100", reported);
            // Each of the three outcomes also leaves its own dialog, all seen in one screen dump.
            Assert.Contains("DialogText: Great! You have rewarded 100 Cash Successfully.", shown);
            Assert.Contains("DialogText: Sorry! Your rewarded of 100 Cash has been skipped.", shown);
            Assert.Contains("DialogText: Sorry! Your rewarded 100 Cash has been failed.", shown);

            Do("call AdsManager UpdateAnalytics Menu");
            Assert.Contains("Analytics event: Menu", Host.Logs);

            // After removeAdsPurchased no placement shows an ad and the banner is never shown.
            AdsManager.Instance.removeAdsPurchased();
            Host.Logs.Clear();
            foreach (string placement in new[] { "OnLoadingScreen", "OnHome", "OnMenuScreen", "OnLevelCompleted", "OnLevelPaused", "OnLevelFailed" })
            {
                Do("call AdsManager " + placement);
            }
            Do("call UIHandler OpenMenu Clear");
            Assert.Equal(0, AdsShown());
            Assert.DoesNotContain(Host.Logs, l => l.StartsWith("[AdMob] Banner shown"));
        }

        [Fact]
        public void SavedProgressSurvivesARestart()
        {
            // A unique file in the temp folder keeps this test's saved prefs apart from other
            // runs.
            string file = Path.Combine(Path.GetTempPath(), "zombie-test-" + System.Guid.NewGuid() + ".prefs");
            Host.UsePrefsFile(file);
            PlayerPrefs.SetInt("WatchVideo1", 1);
            Start();
            // With WatchVideo1 at 1, one confirm unlocks weapon 1, and one remove-ads video lowers
            // the count to 2.
            Do("call UIHandler ShowGunData 1", "click GunPurchase", "click GunConfirm", "call RemoveAds RemoveAds");
            // Reset and reloading the same file act as a restart; the file is deleted only after
            // Start has read it.
            Host.Reset();
            Host.UsePrefsFile(file);
            Start();
            File.Delete(file);
            Assert.Contains("RemoveAdsCount: 2", Do("screen"));
            Assert.Equal("UnLocked", PlayerPrefs.GetString("Weapon_1"));
        }

        [Fact]
        public void TestDataPanelShowsTheStoresFirstEntry()
        {
            Start();
            // getData shows the store's first entry with one field per line: name, description, 0
            // and True.
            Assert.Contains("TestData: Glock\nA light pistol with a quick reload.\n0\nTrue", Do("call UIHandler getData", "screen"));
            // UpdatePlayerData shows a different entry, with 1 and False in the last two lines.
            Assert.Contains("TestData: Alex Sample\nThis is my name\n1\nFalse", Do("call UIHandler UpdatePlayerData", "screen"));
        }
    }
}
