using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

/// <summary>
/// What the handler records about the signed-in player.
/// </summary>
[System.Serializable]
public class GPGSDataRecorder
{
    public string PlayerName;
}

/// <summary>
/// Singleton for the Play Games service: sign-in, the total score and its leaderboard, and the
/// achievements. It survives scene loads; a second copy destroys itself. Nothing is reported
/// while the user is not signed in, but the total score is still kept in PlayerPrefs.
/// </summary>
public class GPGSHandler : MonoBehaviour
{
    //Singleton
    #region Singleton
    protected static GPGSHandler _instance = null;
    public static GPGSHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                // Lazy lookup for callers that run before OnEnable; null when no GPGSHandler is
                // in the scene.
                _instance = FindObjectOfType(typeof(GPGSHandler)) as GPGSHandler;
            }
            return _instance;
        }
    }
    #endregion

    public GPGSDataRecorder gpgsDataRecorder = new GPGSDataRecorder();

    //Delegate
    public delegate void OnConnectionStatus(bool isSuccess);
    public static event OnConnectionStatus connectionStatus;

    /// <summary>
    /// PlayerPrefs key of the total score, so the offline score survives a restart.
    /// </summary>
    const string totalScoreKey = "TotalScorePoints";

    void OnEnable()
    {
        //Singleton
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);

            // The service is started once, by the copy that becomes the instance.
            PlayGamesPlatform.InitializeInstance(PlayGamesClientConfiguration.DefaultConfiguration);
            PlayGamesPlatform.Activate();
        }
        else
        {
            // A second copy, for example from reloading the first scene, removes itself.
            if (_instance != this)
                Destroy(gameObject);
        }
    }

    /// <summary>
    /// Signs the local user in. On success the user's name is recorded; connectionStatus is
    /// raised with the result either way.
    /// </summary>
    public void Connect()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                gpgsDataRecorder.PlayerName = Social.localUser.userName;
            }

            if (connectionStatus != null)
            {
                connectionStatus(success);
            }
        });
    }

    public int getTotalScorePoints()
    {
        return PlayerPrefs.GetInt(totalScoreKey);
    }

    /// <summary>
    /// Adds the points to the total and posts the new total to the high-score board.
    /// </summary>
    public void addScorePoints(int points)
    {
        PlayerPrefs.SetInt(totalScoreKey, getTotalScorePoints() + points);
        updateEventData();
    }

    /// <summary>
    /// Takes a level's score as the total only when it is higher, so the total never drops.
    /// </summary>
    public void setTotalScore(int score)
    {
        if (score > getTotalScorePoints())
        {
            PlayerPrefs.SetInt(totalScoreKey, score);
        }
    }

    /// <summary>
    /// Posts the total score to the high-score board.
    /// </summary>
    public void updateEventData()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(getTotalScorePoints(), GPGSIds.leaderboard_high_score, (bool success) => { });
        }
    }

    /// <summary>
    /// Increments the kill achievements by kills, plus the head-shot ones for a head shot and the
    /// weapon's own one for the sniper and the machine gun. The first argument is not used; its
    /// only caller passes false.
    /// </summary>
    public void AddEnemyKilledAchievement(bool flag, bool isHeadShot, string weaponName, int kills)
    {
        if (!Social.localUser.authenticated)
        {
            return;
        }

        incrementAchievement(GPGSIds.achievement_kill_2_enemy, kills);
        incrementAchievement(GPGSIds.achievement_kill_10_enemies, kills);
        incrementAchievement(GPGSIds.achievement_kill_50_enemies, kills);

        if (isHeadShot)
        {
            incrementAchievement(GPGSIds.achievement_kill_5_enemies_with_headshots, kills);
            incrementAchievement(GPGSIds.achievement_kill_50_enemies_with_headshots, kills);
        }

        if (weaponName == "Sniper")
        {
            incrementAchievement(GPGSIds.achievement_kill_20_enemies_with_sniper, kills);
        }
        else if (weaponName == "Machine Gun")
        {
            incrementAchievement(GPGSIds.achievement_kill_100_enemies_with_machine_gun, kills);
        }
    }

    void incrementAchievement(string achievementID, int steps)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(achievementID, steps, (bool success) => { });
    }

    /// <summary>
    /// Unlocks the purchase achievement of the gun with this name, or the remove-ads one for
    /// "Remove Ads". Any other name does nothing.
    /// </summary>
    public void addSimpleAchievement(string name)
    {
        string achievementID = string.Empty;
        switch (name)
        {
            case "RPG":
                achievementID = GPGSIds.achievement_purchase_rpg;
                break;
            case "Double Glock":
                achievementID = GPGSIds.achievement_purchase_double_glock;
                break;
            case "Machine Gun":
                achievementID = GPGSIds.achievement_purchase_machine_gun;
                break;
            case "HMG":
                achievementID = GPGSIds.achievement_purchase_hmg;
                break;
            case "Sniper":
                achievementID = GPGSIds.achievement_purchase_sniper;
                break;
            case "AM Rifle":
                achievementID = GPGSIds.achievement_purchase_am_rifle;
                break;
            case "SC Rifle":
                achievementID = GPGSIds.achievement_purhchase_sc_rifle;
                break;
            case "Remove Ads":
                achievementID = GPGSIds.achievement_remove_ads;
                break;
        }

        if (achievementID != string.Empty && Social.localUser.authenticated)
        {
            Social.ReportProgress(achievementID, 100.0, (bool success) => { });
        }
    }

    public void ShowLeaderBoardUi()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievementsUi()
    {
        Social.ShowAchievementsUI();
    }
}
