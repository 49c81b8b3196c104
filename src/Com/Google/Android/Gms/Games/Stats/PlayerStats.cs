using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
    /*
     * An interface that provides access to metrics describing a player's
     * activity in a game.
     */
    public interface PlayerStats {
        // Number of minutes per session for this player
        float getAverageSessionLength();
        
        // How likely this player is to stop playing
        float getChurnProbability();
        
        // Last time this player played, relative to now, in days
        int getDaysSinceLastPlayed();
        
        // Number of in-app purchases
        int getNumberOfPurchases();
        
        // Count of distinct sessions (multiple events in a short time period = 1 session)
        int getNumberOfSessions();
        
        // Percentile for the avg session length (1-100).
        float getSessionPercentile();
        
        // Percentile for how much this player spends relative to all other players (1-100)
        float getSpendPercentile();
        
        // How likely this player is to spend any money at all
        float getSpendProbability();
        
        // How likely this player is to be in the highest-spending group of all players
        float getHighSpenderProbability();
        
        // The amount of expenditures predicted over the 28 day period after now
        float getTotalSpendNext28Days();
    }
}
