/// <summary>
/// Collects sixteen Play Games identifiers as compile-time string constants: fifteen achievements
/// and one high-score leaderboard. Each is named after the goal it tracks, such as kill counts,
/// weapon purchases or ad removal. Because they are const, each value is copied into the calling
/// code at compile time, so changing one means rebuilding every user. Each value is an upper-case
/// label that begins with ACHIEVEMENT_ID_ or LEADERBOARD_ID_.
/// </summary>
public static class GPGSIds
{
    public const string achievement_kill_10_enemies = "ACHIEVEMENT_ID_KILL_10_ENEMIES";
    public const string achievement_purchase_rpg = "ACHIEVEMENT_ID_PURCHASE_RPG";
    public const string achievement_kill_50_enemies_with_headshots = "ACHIEVEMENT_ID_KILL_50_ENEMIES_WITH_HEADSHOTS";
    public const string achievement_kill_20_enemies_with_sniper = "ACHIEVEMENT_ID_KILL_20_ENEMIES_WITH_SNIPER";
    public const string achievement_kill_5_enemies_with_headshots = "ACHIEVEMENT_ID_KILL_5_ENEMIES_WITH_HEADSHOTS";
    public const string achievement_purchase_double_glock = "ACHIEVEMENT_ID_PURCHASE_DOUBLE_GLOCK";
    public const string leaderboard_high_score = "LEADERBOARD_ID_HIGH_SCORE";
    public const string achievement_kill_100_enemies_with_machine_gun = "ACHIEVEMENT_ID_KILL_100_ENEMIES_WITH_MACHINE_GUN";
    public const string achievement_purchase_machine_gun = "ACHIEVEMENT_ID_PURCHASE_MACHINE_GUN";
    public const string achievement_remove_ads = "ACHIEVEMENT_ID_REMOVE_ADS";
    public const string achievement_purchase_hmg = "ACHIEVEMENT_ID_PURCHASE_HMG";
    public const string achievement_kill_50_enemies = "ACHIEVEMENT_ID_KILL_50_ENEMIES";
    public const string achievement_kill_2_enemy = "ACHIEVEMENT_ID_KILL_2_ENEMY";
    public const string achievement_purchase_sniper = "ACHIEVEMENT_ID_PURCHASE_SNIPER";
    public const string achievement_purchase_am_rifle = "ACHIEVEMENT_ID_PURCHASE_AM_RIFLE";
    public const string achievement_purhchase_sc_rifle = "ACHIEVEMENT_ID_PURCHASE_SC_RIFLE";
}
