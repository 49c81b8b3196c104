/*
 * Stats.loadPlayerStats takes a GoogleApiClient and a bool flag and returns a PendingResult. The
 * loaded result combines Result's getStatus with getPlayerStats for the player's values.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
    public interface Stats {
        /*
         * Asynchronously retrieves the player stats for the current player ID
         * that matches that on the game client.
         */
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
    
    /*
     * Result delivered when loading the player stats for the current app and player
     */
    public interface Stats_LoadPlayerStatsResult : Result {
        PlayerStats getPlayerStats();
    }
}
