/*
 * Drives the game scene through whole play situations: each test starts a level, steps time and
 * input through scripted Do commands, then checks scene objects, component fields, saved
 * PlayerPrefs and the games service stub. A "screen" step returns the visible text as "Name:
 * value" entries, so most checks are substring matches on it. Waits are given as Do steps, so
 * where a wait falls decides which state the next assertion sees.
 */
using System.Linq;
using Greyman;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;
using ZombieGame;

namespace Tests
{
    /// <summary>
    /// What the player does in the game scene.
    /// </summary>
    public class GameTests : GameTest
    {
        [Fact]
        public void LevelStartShowsOnlyTheSelectedLevelPlacesThePlayerAndGivesItsGear()
        {
            // Level 2 is chosen so the checks can tell the selected level apart from Level0, which
            // must be absent.
            StartLevel(2);
            Assert.Null(GameObject.Find("Level0"));
            Assert.NotNull(GameObject.Find("Level2"));
            Assert.Equal(new Vector3(100, 1, 0), GameObject.Find("playerController").transform.position);
            string shown = Do("screen");
            // Level 2 starts with no targets done out of two, three grenades and the pistol named
            // in the HUD.
            Assert.Contains("TargetDone: 0", shown);
            Assert.Contains("TargetTotal: 2", shown);
            Assert.Contains("Grenades: 3", shown);
            Assert.Contains("GunNameHud: Glock", shown);
        }

        [Fact]
        public void KillsAreReportedToTheGamesService()
        {
            StartLevel(1);
            // Level 1 starts with the sniper, which the sniper kill achievement depends on.
            Assert.Contains("GunNameHud: Sniper", Do("screen"));
            Shoot("Zombie4Head", 0.1f);
            // A single head-shot kill adds one step each to the general, head shot and sniper kill
            // achievements.
            Assert.Equal(1, PlayGamesPlatform.AchievementSteps[GPGSIds.achievement_kill_2_enemy]);
            Assert.Equal(1, PlayGamesPlatform.AchievementSteps[GPGSIds.achievement_kill_50_enemies]);
            Assert.Equal(1, PlayGamesPlatform.AchievementSteps[GPGSIds.achievement_kill_5_enemies_with_headshots]);
            Assert.Equal(1, PlayGamesPlatform.AchievementSteps[GPGSIds.achievement_kill_20_enemies_with_sniper]);
            // The machine gun achievement must have no entry at all, since the kill used another
            // weapon.
            Assert.False(PlayGamesPlatform.AchievementSteps.ContainsKey(GPGSIds.achievement_kill_100_enemies_with_machine_gun));
        }

        [Fact]
        public void WaveShowsItsEnemiesWhenThePlayerReachesItAndMovesTheMarkOn()
        {
            StartLevel(0);
            OffScreenIndicator marks = Object.FindObjectOfType<OffScreenIndicator>();
            // A wave's enemies and the next wave marker stay out of the scene until the player
            // enters the current wave's trigger.
            Assert.Null(GameObject.Find("Zombie2"));
            Assert.Null(GameObject.Find("Wave2"));
            Assert.Contains(GameObject.Find("Wave1").transform, marks.targets);
            // The short wait gives the trigger time to spawn the wave and swap the marker.
            Do("enter Wave1", "wait 0.1");
            Assert.NotNull(GameObject.Find("Zombie2"));
            Assert.Null(GameObject.Find("Wave1"));
            Assert.Contains(GameObject.Find("Wave2").transform, marks.targets);
            // Counting by name catches the next marker being added twice to the indicator's
            // targets.
            Assert.Equal(1, marks.targets.Count(t => t.name == "Wave2"));
        }

        [Fact]
        public void ZombiePatrolsIsAlertedChasesHurtsScoresAndDies()
        {
            StartLevel(0);
            Transform zombie = GameObject.Find("Zombie1").transform;
            // Exactly one of the three head mesh variants is active.
            Assert.Equal(1, Enumerable.Range(0, 3).Count(i => GameObject.Find("Zombie1HeadMesh" + i) != null));
            Do("wait 1");
            Assert.True(zombie.position.x > 0.5f);
            Do("wait 2.5");
            // After 3.5 seconds of patrol the animator has settled in state 0.
            Assert.Equal(0, Find<Animator>("Zombie1").GetInteger("GeneralState"));
            Vector3 player = GameObject.Find("playerController").transform.position;
            // The distance before alerting is kept so the chase can be measured against it.
            float far = Vector3.Distance(zombie.position, player);
            Do("enter Zombie1Finder", "wait 1");
            // Entering the finder trigger alerts the zombie, which must close in by more than one
            // unit within a second.
            Assert.True(Vector3.Distance(zombie.position, player) < far - 1);
            Do("wait 3");
            Assert.Equal(3, Find<Animator>("Zombie1").GetInteger("GeneralState"));
            // giveDamage is called directly, without waiting for an attack animation to fire it.
            Do("call Zombie1Body giveDamage");
            float health = Find<playercontroller>("playerController").health;
            // The range accepts any single hit that leaves health between 90 and 95.
            Assert.InRange(health, 90f, 95f);
            Shoot("Zombie1Head", 1.2f);
            // A head shot kills: isDead is set, the animator goes to state 5, a head shot is
            // counted and at least 50 points are scored.
            Assert.True(zombie.GetComponent<MadZombie>().isDead);
            Assert.Equal(5, Find<Animator>("Zombie1").GetInteger("GeneralState"));
            Assert.True(GameController.Instance.headShots > 0);
            Assert.True(GameController.Instance.scorePoints >= 50);
            Assert.Contains("TargetDone: 1", Do("screen"));
            Do("wait 3");
            // Unity's overloaded equality makes a destroyed object equal null, so this shows the
            // body was removed within three seconds.
            Assert.True(zombie == null);
            GameObject.Find("playerController").transform.position = new Vector3(player.x, 0, player.z);
            Do("enter Zombie3Finder", "wait 6");
            Assert.Equal(3, Find<Animator>("Zombie3").GetInteger("GeneralState"));
            Shoot("Zombie3Head", 1.2f);
            Assert.Null(GameObject.Find("Zombie3"));
            // Zombie3 is replaced by a ragdoll clone rather than kept and animated like Zombie1.
            Assert.NotNull(GameObject.Find("ZombieRagdoll(Clone)"));
        }

        [Fact]
        public void TerroristWalksIsAlertedByDamageShootsThePlayerAndDiesWithADeadBody()
        {
            StartLevel(0);
            TerroristAI terrorist = Find<TerroristAI>("Terrorist");
            // The furthest z is tracked because the walk may turn back, so the last position alone
            // could miss the far point.
            float farthest = 0;
            // 22 waits of half a second give eleven seconds of walking.
            for (int i = 0; i < 22; i++)
            {
                Do("wait 0.5");
                farthest = System.Math.Max(farthest, terrorist.transform.position.z);
            }
            Assert.True(farthest > 14f);
            Assert.False(terrorist.isAlerted);
            // Any hit on the hit box alerts the terrorist.
            Shoot("TerroristHitBox", 0.1f);
            Assert.True(terrorist.isAlerted);
            Do("wait 3");
            Assert.True(Find<playercontroller>("playerController").health < 100);
            // A copy with RagdollDeaTh off checks the animated death path without disturbing the
            // original.
            TerroristAI animated = Object.Instantiate(terrorist);
            animated.RagdollDeaTh = false;
            animated.GetComponentInChildren<Damage>().ApplyDamage(100, Vector3.forward);
            Assert.True(animated.animator.GetBool("Dead"));
            // A killing hit must set Dead without raising any of the Hitted_1 to Hitted_3
            // reactions.
            Assert.DoesNotContain(Enumerable.Range(1, 3), i => animated.animator.GetBool("Hitted_" + i));
            Shoot("TerroristHitBox", 1f);
            // The original, killed with ragdoll death on, is destroyed and replaced by a dead body
            // clone.
            Assert.True(terrorist == null);
            Assert.NotNull(GameObject.Find("TerroristDeadBody(Clone)"));
        }

        [Fact]
        public void PlayerFiresReloadsAimsAndPicksUpAmmoAndWeapons()
        {
            StartLevel(0);
            string shown = Do("screen");
            Assert.Contains("AmmoClip: 10", shown);
            Assert.Contains("AmmoReserve: 120", shown);
            Assert.NotNull(Find<Image>("GunIcon").overrideSprite);
            Shoot("Zombie1Body", 0.1f);
            // One body shot leaves 75 health, so Zombie1 is still alive for the held fire that
            // follows.
            Assert.Equal(75, Find<MadZombie>("Zombie1").health);
            Do("look Zombie1Finder", "press Fire", "wait 2", "release Fire");
            shown = Do("screen");
            // The reserve falls from 120 to 110, exactly one clip of 10, so a reload ran during
            // the two-second hold.
            Assert.Contains("AmmoClip: 9", shown);
            Assert.Contains("AmmoReserve: 110", shown);
            Do("click AimToggle", "wait 0.1");
            Assert.NotNull(GameObject.Find("Sight"));
            Do("click AimToggle", "wait 0.1");
            Assert.Null(GameObject.Find("Sight"));
            // Each weapon switch is given 0.6 seconds to finish before the next step.
            Do("call WeaponSelection SwitchWeapon", "wait 0.6", "enter AmmoBox", "call WeaponSelection SwitchWeapon", "wait 0.6");
            // The reserve reads 140 after the ammo box, up from the 110 seen earlier.
            Assert.Contains("AmmoReserve: 140", Do("press Fire", "wait 0.02", "release Fire", "screen"));
            Do("enter WeaponPickup", "wait 0.1");
            Assert.True(Find<weaponselector>("playerController").HaveWeapons[2]);
            Assert.Null(GameObject.Find("AmmoBox"));
        }

        [Fact]
        public void WeaponMenuSwitchesOwnedWeaponsAndUnlocksOthersWithAVideo()
        {
            StartLevel(0);
            WeaponSelection selection = Find<WeaponSelection>("WeaponSelection");
            string shown = Do("click InventoryToggle", "screen");
            // Opening the inventory pauses time with timeScale 0.
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("Weapon0Label: Glock 120", shown);
            Assert.False(Find<WeaponItem>("Weapon1").isUnlocked);
            // Picking an owned weapon equips it, resumes time and hides the menu through its
            // CanvasGroup alpha.
            shown = Do("click Weapon4", "screen");
            Assert.Contains("GunNameHud: Shotgun", shown);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(0f, Find<CanvasGroup>("WeaponMenu").alpha);
            // A locked weapon opens a purchase offer instead of equipping.
            Assert.Contains("WeaponOfferText: Do you want to purchase Double Glock?", Do("click Weapon1", "screen"));
            // Watching the video unlocks the weapon, equips it at once and closes the offer.
            Assert.Contains("GunNameHud: Double Glock", Do("click WeaponOfferWatch", "screen"));
            Assert.Null(GameObject.Find("WeaponOffer"));
            // Switching from Double Glock goes to weapon 0, then 4, then back to 0.
            Do("call WeaponSelection SwitchWeapon");
            Assert.Equal(0, selection.CurrentWeapon);
            Do("call WeaponSelection SwitchWeapon");
            Assert.Equal(4, selection.CurrentWeapon);
            Do("call WeaponSelection SwitchWeapon");
            Assert.Equal(0, selection.CurrentWeapon);
            Do("click AimToggle", "wait 0.1");
            // The aim toggle drives the cross-platform Aim button, so input code sees it held.
            Assert.True(CrossPlatformInputManager.GetButton("Aim"));
        }

        [Fact]
        public void LastTargetCompletesTheLevelSavesUnlocksPostsAndMovesOn()
        {
            StartLevel(1);
            Shoot("Zombie4Body", 0.1f);
            // This score is the one the tally, saved prefs and leaderboard must all show.
            int score = GameController.Instance.scorePoints;
            string shown = Do("wait 5", "screen");
            // Tally values are padded to three digits: 60 cash shows as 060 and no head shots as
            // 000.
            Assert.Contains("CompleteCash: $ 060", shown);
            Assert.Contains("CompleteHeadShots: 000", shown);
            Assert.Contains("CompleteScore: " + score.ToString("000"), shown);
            Assert.Equal(score, PlayerPrefs.GetInt("ScorePoints_1"));
            // Clearing level 1 unlocks up to three levels and selects level 2 as the next.
            Assert.Equal(3, PlayerPrefs.GetInt("UnLockedLevels"));
            Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
            Assert.Equal(score, PlayGamesPlatform.BestScores[GPGSIds.leaderboard_high_score]);
            Do("call LevelCompletePanel MoveOn", "wait 0.5");
            Assert.NotNull(GameObject.Find("Level2"));
        }

        [Fact]
        public void PlayersDeathOpensTheFailedTallyAndSavesTheScore()
        {
            StartLevel(0);
            Shoot("Zombie1Body", 0.1f);
            int score = GameController.Instance.scorePoints;
            // 25 hits, each worth at least 5 by the earlier range, total 125 or more, yet health
            // must read exactly 0.
            for (int i = 0; i < 25; i++)
            {
                Do("call Zombie1Body giveDamage");
            }
            Assert.Equal(0, Find<playercontroller>("playerController").health);
            Assert.Contains("FailedScore: " + score.ToString("000"), Do("wait 4", "screen"));
            Assert.Equal(score, PlayerPrefs.GetInt("ScorePoints_0"));
            // TakeRest leaves the level and returns to the main menu scene.
            Do("call LevelFailedPanel TakeRest", "wait 0.5");
            Assert.Equal("ZombieMain", Host.SceneName);
        }

        [Fact]
        public void PauseStopsTimeOffersAWeaponSavesSensitivityAndResumes()
        {
            StartLevel(0);
            string shown = Do("call GameController LevelPause", "screen");
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("Sensitivity: 0.5", shown);
            LevelPause pause = Find<LevelPause>("LevelPausePanel");
            // The offered weapon is the one at randOfferIndex, so the check reads that index
            // instead of fixing a name.
            Assert.Contains("OfferName: " + pause._playerInventory._weapons[pause.randOfferIndex].weaponName, shown);
            // Moving the slider updates its label and saves sensitivityValue, compared to three
            // decimal places.
            Assert.Contains("SensitivityText: 0.8", Do("slide Sensitivity 0.8", "screen"));
            Assert.Equal(0.8f, PlayerPrefs.GetFloat("sensitivityValue"), 3);
            Do("click OfferButton");
            Assert.Equal(pause.randOfferIndex, Find<WeaponSelection>("WeaponSelection").CurrentWeapon);
            // MoveOn resumes time and removes the pause panel.
            Do("call LevelPausePanel MoveOn");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(GameObject.Find("LevelPausePanel"));
            Do("call GameController LevelPause", "call LevelPausePanel TakeRest", "wait 0.5");
            Assert.Equal("ZombieMain", Host.SceneName);
        }
    }
}
