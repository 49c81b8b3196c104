/// <summary>
/// Constants hold the Google Play Games achievement and leaderboard ID strings, so calls use a name
/// instead of literal text. The five Zombie Hunter tiers are declared out of tier order, so nothing
/// should depend on declaration order.
/// </summary>
public static class GPGSIds {
   public const string achievement_zombie_hunter_ii = "YOUR_ACHIEVEMENT_ZOMBIE_HUNTER_II_ID"; // Unlocked Zombie Hunter II
   public const string achievement_zombie_hunter_iv = "YOUR_ACHIEVEMENT_ZOMBIE_HUNTER_IV_ID"; // Unlocked Zombie Hunter IV
   public const string achievement_zombie_hunter_i = "YOUR_ACHIEVEMENT_ZOMBIE_HUNTER_I_ID"; // Unlocked Zombie Hunter I
   public const string achievement_zombie_hunter_v = "YOUR_ACHIEVEMENT_ZOMBIE_HUNTER_V_ID"; // Unlocked Zombie Hunter V
   public const string achievement_zombie_hunter_iii = "YOUR_ACHIEVEMENT_ZOMBIE_HUNTER_III_ID"; // Unlocked Zombie Hunter III
   public const string leaderboard_combo = "YOUR_LEADERBOARD_COMBO_ID"; // Longest combo
   public const string leaderboard_survive_time = "YOUR_LEADERBOARD_SURVIVE_TIME_ID"; // Survive time
}
